/// <summary>
/// Java interfaces with special handling. None is the default.
/// </summary>
internal enum KnownInterface
{
    None,
    Iterable,
    Comparator,
    Comparable,
    Map,
    List,
    Collection,
    Closeable
}
