using System.Windows.Forms;

/// <summary>
/// Naming styles. None is last, so it is not the default value.
/// </summary>
enum NamingConvention
{
    LowerCamelCase,
    UpperCamelCase,
    SnakeCase,
    AllCaps,
    None
}

/// <summary>
/// Scope levels ordered from narrowest to widest.
/// </summary>
enum ScopeLevel
{
    Local,
    ClassLevel,
    Global
}
