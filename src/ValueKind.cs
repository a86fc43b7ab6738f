/// <summary>
/// The kinds of value.
/// </summary>
internal enum ValueKind
{
    Bool, Byte, SByte, Short, UShort, Int, UInt, Long, ULong, Float, Double, Decimal, Char, IntPtr, UIntPtr, Method,
    String, Object, Null, Array, ByteArray, Collection, ArrayCollection, ArrayArray
}
