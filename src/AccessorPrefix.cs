/// <summary>
/// The accessor name prefix that was found. None means the method has no get, set or is prefix.
/// </summary>
internal enum AccessorPrefix
{
    None,
    Get,
    Set,
    Is
}
