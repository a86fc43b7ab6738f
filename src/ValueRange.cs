/*
 * A named inclusive integer range, with four fixed ranges and a lookup that returns a listed range
 * when the bounds match. The constructor and the static constructor pass their work, with a key,
 * to an invoker from ResourceLoader. The methods whose Body attribute carries that key set the
 * fields and build the list that Create searches. No member outside InitializeBody sets the
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

internal sealed class ValueRange : IEquatable<ValueRange>
{
    private string mark;
    private int minimum;
    private int maximum;
    /// <summary>
    /// Holds the fixed ranges that Create searches; InitializeRanges fills it.
    /// </summary>
    private static List<ValueRange> ranges;

    public ValueRange(string mark, int minimum, int maximum)
    {
        // Passes maximum first; InitializeBody takes its arguments in that same order and assigns
        // them by name.
        Initialize(maximum, minimum, mark);
    }

    static ValueRange()
    {
        MethodInvoker invoker = ResourceLoader.GetInvoker();
        Stream stream = ResourceLoader.GetStream();
        invoker.Invoke(stream, "@[rp[T:_aJ", null);
    }

    [Body("@[rp[T:_aJ")]
    private static void InitializeRanges()
    {
        ranges = new List<ValueRange> { RangeV, RangeM, RangeU, RangeUH };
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
            // Joins the parts with no spaces: a range from 136 to 174 reads 136-174, then the mark
            // in parentheses.
            object[] parts = new object[] { minimum.ToString(), '-', maximum.ToString(), '(', mark, ')' };
            return string.Concat(parts);
        }
    }

    public static ValueRange RangeV
    {
        // Each read builds a new instance, taking the mark from StringTable.
        get { return new ValueRange(StringTable.Get(-576343579), 136, 174); }
    }

    public static ValueRange RangeM
    {
        get { return new ValueRange(StringTable.Get(-576343571), 350, 390); }
    }

    public static ValueRange RangeU
    {
        get { return new ValueRange(StringTable.Get(-576343563), 400, 480); }
    }

    public static ValueRange RangeUH
    {
        get { return new ValueRange(StringTable.Get(-576343555), 450, 520); }
    }

    public override string ToString()
    {
        return Description;
    }

    public string Serialize()
    {
        // Uses the invariant culture, giving the mark, then 400, then 480, separated by commas,
        // for a range from 400 to 480.
        return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", mark, minimum, maximum);
    }

    public bool IsValid(decimal value)
    {
        // Both bounds are inclusive: for 400 to 480, both 400 and 480 pass and 480.5 fails.
        return minimum <= value && value <= maximum;
    }

    public decimal Normalize(decimal value)
    {
        // Clamps into the range: for 400 to 480, 500 becomes 480 and 390 becomes 400.
        return Math.Min(Math.Max(value, minimum), maximum);
    }

    public static ValueRange Create(int minimum, int maximum)
    {
        // Matches on bounds only, so Create(136, 174) returns the listed range with its mark; any
        // other bounds get a new range with string.Empty as its mark.
        ValueRange known = ranges.Find(range => range.minimum == minimum && range.maximum == maximum);
        return known ?? new ValueRange(string.Empty, minimum, maximum);
    }

    public bool Equals(ValueRange other)
    {
        // Unlike Create, equality also compares marks, so ranges with equal bounds but different
        // marks are not equal.
        return other != null && mark == other.mark && minimum == other.minimum && maximum == other.maximum;
    }

    private void Initialize(int maximum, int minimum, string mark)
    {
        object[] args = new object[] { this, maximum, minimum, mark };
        MethodInvoker invoker = ResourceLoader.GetInvoker();
        Stream stream = ResourceLoader.GetStream();
        invoker.Invoke(stream, "bFG&oT:_aJ", args);
    }

    [Body("bFG&oT:_aJ")]
    private void InitializeBody(int maximum, int minimum, string mark)
    {
        this.mark = mark;
        this.minimum = minimum;
        this.maximum = maximum;
    }
}
