/// <summary>
/// Three-valued enum naming user, custom-assembly and system-assembly code origins.
/// </summary>
enum CodeOrigin
{
    UserCode,
    CustomAssemblyCode,
    SystemAssemblyCode
}
