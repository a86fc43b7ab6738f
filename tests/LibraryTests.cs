/*
 * Tests the library types without a form: range checks and clamping, combining and cloning values,
 * the value-type holder, the XOR stream, and port keys.
 */
using System;
using System.Drawing;
using System.IO;
using Xunit;

public class LibraryTests
{
    [Fact]
    public void ValueRangeChecksClampsAndKnowsItsBands()
    {
        // Both bounds count as valid, and Normalize clamps, so 100 becomes 136, 200 becomes 174
        // and 150 stays; Create(400, 480) equals RangeU, while Create(1, 2) has an empty Mark.
        ValueRange v = ValueRange.RangeV;
        Assert.True(v.IsValid(136) && v.IsValid(174));
        Assert.False(v.IsValid(135.9m) || v.IsValid(174.1m));
        Assert.Equal(136, v.Normalize(100));
        Assert.Equal(174, v.Normalize(200));
        Assert.Equal(150, v.Normalize(150));
        Assert.True(ValueRange.Create(400, 480).Equals(ValueRange.RangeU));
        Assert.Equal("", ValueRange.Create(1, 2).Mark);
        Assert.False(ValueRange.Create(1, 2).Equals(null));
        Assert.False(ValueRange.RangeM.Equals(ValueRange.RangeU));
        Assert.Equal(v.Mark + ",136,174", v.Serialize());
        Assert.Equal(v.Description, v.ToString());
    }

    [Fact]
    public void CombineConvertsEachKindAndCloneKeepsTheTimestamp()
    {
        DateTime time = new DateTime(2020, 1, 2);
        IntegerValue number = new IntegerValue();
        // Combine converts into the receiver's type and takes the other's timestamp: true gives 1,
        // 'A' gives 65 and a pointer of 7 gives 7.
        Assert.Equal(65000, ((IntegerValue)number.Combine(new ShortValue { Value = 65000, Timestamp = time })).Value);
        Assert.Equal(time, number.Timestamp);
        Assert.Equal(1, ((IntegerValue)number.Combine(new BooleanValue { Value = true })).Value);
        Assert.Equal(65, ((IntegerValue)number.Combine(new DoubleValue2 { Value = 'A' })).Value);
        Assert.Equal(7, ((IntegerValue)number.Combine(new PointerValue { Pointer = (IntPtr)7 })).Value);
        Assert.Equal((IntPtr)1, ((PointerValue)new PointerValue().Combine(new BooleanValue { Value = true })).Pointer);
        // Compares the combined value's hash code with 70000 & 0xFFFF, which is 4464.
        Assert.Equal(70000 & 0xFFFF, new ShortValue().Combine(new IntegerValue { Value = 70000 }).GetValue().GetHashCode());
        // A null held object, or an IntValueHolder receiving a ShortValue, is expected to throw
        // ArgumentOutOfRangeException.
        Assert.Throws<ArgumentOutOfRangeException>(() => number.Combine(new ObjectValueHolder(null)));
        Assert.Throws<ArgumentOutOfRangeException>(() => new IntValueHolder().Combine(new ShortValue()));

        number.Value = 12;
        number.Timestamp = time;
        IntegerValue copy = (IntegerValue)number.Clone();
        Assert.Equal(12, copy.Value);
        Assert.Equal(time, copy.Timestamp);
    }

    [Fact]
    public void ObjectValueHolderTakesValueTypesOnlyAndCopiesStructFields()
    {
        // A reference value such as a string is refused; Combine writes the new fields into the
        // same box, so Value stays the same instance and reads (3, 4).
        Assert.Throws<ArgumentException>(() => new ObjectValueHolder("text"));
        ObjectValueHolder holder = new ObjectValueHolder(new Point(1, 2));
        object box = holder.Value;
        holder.Combine(new ObjectValueHolder(new Point(3, 4)));
        Assert.Same(box, holder.Value);
        Assert.Equal(new Point(3, 4), holder.Value);
    }

    [Fact]
    public void XorStreamReadsBackWhatWasWrittenAndHidesIt()
    {
        byte[] data = new byte[300];
        new Random(3).NextBytes(data);
        MemoryStream under = new MemoryStream();
        new XorStream(under, 0x5A).Write(data, 0, data.Length);
        byte[] raw = under.ToArray();
        // Each stored byte must differ from its input; the underlying stream is rewound so that a
        // second XorStream with the same key reads all 300 bytes back.
        for (int i = 0; i < data.Length; i++)
            Assert.NotEqual(data[i], raw[i]);
        under.Position = 0;
        byte[] back = new byte[300];
        Assert.Equal(300, new XorStream(under, 0x5A).Read(back, 0, 300));
        Assert.Equal(data, back);
    }

    [Fact]
    public void PortIndexKeysAreEqualByIndex()
    {
        PortIndexKey a = new PortIndexKey(3, new Node());
        PortIndexKey b = new PortIndexKey(3, null);
        // Keys compare by index alone and ignore the node, and == with null on either side gives
        // false without throwing.
        Assert.True(a == b && a.Equals(b) && a.GetHashCode() == b.GetHashCode());
        Assert.True(a != new PortIndexKey(4, null));
        Assert.False(a == null || null == a);
        Assert.True(a != null);
        Assert.True((PortIndexKey)null == null);
    }
}
