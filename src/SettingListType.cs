/// <summary>
/// Enumerates four setting list kinds: bypass types, struct targets, assumed namespaces and ignored
/// assemblies.
/// </summary>
internal enum SettingListType
{
    BypassTypes,
    CPlusToCSharpStructTargets,
    DotNetSourceAssumedNamespaces,
    DotNetSourceIgnoredAssemblies
}
