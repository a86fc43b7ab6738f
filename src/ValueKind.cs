/// <summary>
/// The kinds of value. The names of the second spelling equal those of the first for the same kind.
/// </summary>
internal enum ValueKind
{
    Bool, Byte, SByte, Short, UShort, Int, UInt, Long, ULong, Float, Double, Decimal, Char, IntPtr, UIntPtr, Method,
    String, Object, Null, Array, ByteArray, Collection, ArrayCollection, ArrayArray,

    Boolean = Bool, Short2 = SByte, Int16 = Short, Integer = Int, Single = UInt, Int64 = Long, UInt64 = ULong,
    Double2 = Char, Pointer = IntPtr
}
