using System;
using System.Collections.Generic;
using System.IO;

internal sealed class ValueRange : IEquatable<ValueRange>
{
    private string mark;
    private int minimum;
    private int maximum;
    private static List<ValueRange> ranges;

    public ValueRange(string mark, int minimum, int maximum)
    {
        Initialize(maximum, minimum, mark);
    }

    static ValueRange()
    {
        MethodInvoker invoker = ResourceLoader.atr();
        Stream stream = ResourceLoader.ats();
        invoker.azp(stream, "@[rp[T:_aJ", null);
    }

    public string Mark
    {
        get { return mark; }
    }

    public int Minimum
    {
        get { return minimum; }
    }

    public int Maximum
    {
        get { return maximum; }
    }

    public string Description
    {
        get
        {
            object[] parts = new object[] { minimum.ToString(), '-', maximum.ToString(), '(', mark, ')' };
            return string.Concat(parts);
        }
    }

    public static ValueRange RangeV
    {
        get { return new ValueRange(StringTable.adr(-576343579), 136, 174); }
    }

    public static ValueRange RangeM
    {
        get { return new ValueRange(StringTable.adr(-576343571), 350, 390); }
    }

    public static ValueRange RangeU
    {
        get { return new ValueRange(StringTable.adr(-576343563), 400, 480); }
    }

    public static ValueRange RangeUH
    {
        get { return new ValueRange(StringTable.adr(-576343555), 450, 520); }
    }

    public override string ToString()
    {
        object[] args = new object[] { this };
        return (string)ResourceLoader.atr().brs(ResourceLoader.ats(), "", args);
    }

    public string Serialize()
    {
        object[] args = new object[] { this };
        return (string)ResourceLoader.atr().brs(ResourceLoader.ats(), "", args);
    }

    public bool IsValid(decimal value)
    {
        object[] args = new object[] { this, value };
        return (bool)ResourceLoader.atr().brs(ResourceLoader.ats(), "", args);
    }

    public decimal Normalize(decimal value)
    {
        object[] args = new object[] { this, value };
        return (decimal)ResourceLoader.atr().brs(ResourceLoader.ats(), "", args);
    }

    public static ValueRange Create(int minimum, int maximum)
    {
        object[] args = new object[] { minimum, maximum };
        return (ValueRange)ResourceLoader.atr().brs(ResourceLoader.ats(), "", args);
    }

    public bool Equals(ValueRange other)
    {
        object[] args = new object[] { this, other };
        return (bool)ResourceLoader.atr().brs(ResourceLoader.ats(), "", args);
    }

    private void Initialize(int maximum, int minimum, string mark)
    {
        object[] args = new object[] { this, maximum, minimum, mark };
        MethodInvoker invoker = ResourceLoader.atr();
        Stream stream = ResourceLoader.ats();
        invoker.azp(stream, "bFG&oT:_aJ", args);
    }
}
