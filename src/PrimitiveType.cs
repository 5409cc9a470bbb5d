using System;

using Java.Needs;

using Options;

/// <summary>
/// Simple types the converter maps directly. None, the default, means no primitive type applies.
/// </summary>
internal enum PrimitiveType // Converter_classes
{
    None,
    Int,
    Long,
    Short,
    Byte,
    SByte,
    Double,
    Float,
    Decimal,
    Char,
    String,
    Boolean,
    UnsignedInt,
    UnsignedLong,
    UnsignedShort,
    IntPtr,
    UIntPtr,
    Date,
    Object
}
