// Stand-in: the edition and licence state of this build, which stands for the maker's registration
// service. It answers as the Free Edition and refuses every registration code.
using System;
using System.Diagnostics;

/// <summary>
/// Product facts and the edition of this build. The program runs as the Free Edition: no
/// registration code is ever accepted and none is stored.
/// </summary>
static class AppCore
{
    public const string ProductName = "Java to C# Converter";
    public const string CompanyName = "Dorbevo Software Solutions";
    public const string VersionDate = "Version date: September 26, 2024";
    public const string Copyright_Dorbevo_Software_Solutions = "Dorbevo Software Solutions, Inc.";
    public const string ProductName_Java_To_CS_Converter = "Java to C# Converter";
    public const string CS_FileExt = ".cs";
    public const string JavaFileExtension = ".java";
    public const string TargetLanguage = "C#";

    public const bool IsCoreEngine = false;
    public const bool IsVsProEdition = false;
    public const bool IsProjectEdition = false;
    public const bool IsFullEdition = false;
    public const bool ConvertingFromCpp = false;
    public const bool ConvertingJavaCodeToVB = false;
    public const bool ConvertingCPPCodeToVB = false;
    public const bool ComparesFileWithFolder = false;
    public const bool ComparesFileWithFolderToo = false;
    public const bool TargetUsesIncludes = false;
    public const bool TargetUsesUsingDirectives = true;
    public const bool TargetUsesImports = false;
    public const bool TargetIsVB = false;
    public const bool TargetIsPython = false;
    public const bool NoLineEndingOptions = false;
    public const bool SupportsPointers = false;
    public const bool SourceSupportsLinq = false;
    public const bool TargetSupportsLinq = true;

    public const string NagMessage = "You are using the Free Edition of " + ProductName + ". The Premium Edition converts without the limits of the Free Edition - choose Help > Purchase License to buy it.";

    /// <summary>
    /// Set when the user asks to stop: long loops return what they have so far.
    /// </summary>
    public static volatile bool EmergencyBreakActive;

    public static string OrderNumber => "";
    public static string RegistrationCode => "";
    public static string TrialOrSupportExpiry => "";
    public static bool IsRegistered => false;

    /// <summary>
    /// The Free Edition accepts no registration code.
    /// </summary>
    public static bool IsValidRegistration(string regCode, string orderNumber) => false;

    /// <summary>
    /// Never reached, since no registration is valid; nothing is stored.
    /// </summary>
    public static void SaveRegistration(string regCode, string orderNumber)
    {
        TraceLog.Write("registration not stored: the Free Edition accepts none");
    }

    public static void InitializeBannedRegistrationCode(ref string bannedRegCode)
    {
        bannedRegCode = "-";
    }

    /// <summary>
    /// Time of the last progress report of a running conversion.
    /// </summary>
    public static DateTime LastConversionActivity = DateTime.Now;

    /// <summary>
    /// A running conversion that has reported nothing for a minute counts as not responding.
    /// </summary>
    public static void CheckNotResponding(ref bool notResponding)
    {
        notResponding = MainWindowHost.IsConverting && DateTime.Now - LastConversionActivity > TimeSpan.FromMinutes(1);
    }
}

static class LicenseDetails
{
    public static bool IsNonCommercial => false;

    /// <summary>
    /// The Free Edition has no stored licence to read.
    /// </summary>
    public static void Load()
    {
        TraceLog.Write("licence: Free Edition");
    }

    /// <summary>
    /// Leaves the free state, with the nag shown once per run.
    /// </summary>
    public static void Validate()
    {
        LicenseState.NagScreenNeeded = LicenseState.IsFree;
    }
}

static class LicenseState
{
    public static bool IsFree => !AppCore.IsRegistered;

    public static bool NagScreenNeeded { get; set; }
}

static class TraceLog
{
    public static void Write(string line) => Trace.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + line);
}

/// <summary>
/// Values of the program's state that are kept between runs.
/// </summary>
static class AppState
{
    /// <summary>
    /// The folder last used for an options file.
    /// </summary>
    public static string OptionsFileFolder
    {
        get => DorbevoSettings.GetSetting("options_file_folder", "");
        set => DorbevoSettings.SaveSetting("options_file_folder", value);
    }
}

static class CopyrightInfo
{
    public static string CopyrightYearRange(string productName) => "2007 - " + DateTime.Now.Year;
}
