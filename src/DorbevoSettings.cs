using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

/// <summary>
/// The one settings store: every option and window setting is kept as text under its key in one
/// file in the user's configuration folder. Bools are stored as "True"/"False" and enums by member
/// name, so old keys can still be read as text.
/// </summary>
public static class DorbevoSettings
{
    private static Dictionary<string, string> values;

    public static string SettingsFile =>
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "Dorbevo", "JavaToCSharpConverter", "settings.json");

    private static Dictionary<string, string> Values
    {
        get
        {
            if (values == null)
            {
                values = new Dictionary<string, string>();
                try
                {
                    if (File.Exists(SettingsFile))
                        values = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(SettingsFile)) ?? values;
                }
                catch (Exception ex) when (ex is JsonException || ex is IOException)
                {
                    TraceLog.Write("settings file unreadable: " + ex.Message);
                }
            }
            return values;
        }
    }

    private static void Save()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile));
        File.WriteAllText(SettingsFile, JsonSerializer.Serialize(Values, new JsonSerializerOptions { WriteIndented = true }));
    }

    public static string GetSetting(string key, string defaultValue) =>
        Values.TryGetValue(key, out var value) ? value : defaultValue;

    public static bool GetSetting(string key, bool defaultValue) =>
        Values.TryGetValue(key, out var value) && bool.TryParse(value, out var b) ? b : defaultValue;

    public static int GetSetting(string key, int defaultValue) =>
        Values.TryGetValue(key, out var value) && int.TryParse(value, out var i) ? i : defaultValue;

    public static void SaveSetting(string key, string value)
    {
        Values[key] = value ?? "";
        Save();
    }

    public static void SaveSetting(string key, bool value) => SaveSetting(key, value.ToString());

    public static void SaveSetting(string key, int value) => SaveSetting(key, value.ToString());

    public static void DeleteSetting(string key)
    {
        if (Values.Remove(key))
            Save();
    }

    public static bool GetBool(string key, bool defaultValue) => GetSetting(key, defaultValue);

    public static void SetBool(string key, bool value) => SaveSetting(key, value);

    /// <summary>
    /// The stored member name is looked up in the map; an absent or unknown name gives the
    /// default name's value.
    /// </summary>
    public static T GetEnum<T>(string key, string defaultName, IReadOnlyDictionary<string, T> map) where T : struct, Enum =>
        map.TryGetValue(GetSetting(key, defaultName), out var value) ? value : map[defaultName];

    public static void SetEnum<T>(string key, T value) where T : struct, Enum => SaveSetting(key, value.ToString());

    /// <summary>
    /// The first entry of an options file names the product it belongs to.
    /// </summary>
    private const string OptionsFileMarker = "options_file_of";

    /// <summary>
    /// Window places and sizes, the last tab, the options file folder, the conversion history and
    /// the file encoding confirmation are not options, so export, import and reset leave them alone.
    /// </summary>
    private static bool IsOption(string key) =>
        !key.Contains("_avalonia") && key is not ("main_window_state" or "maximized_before_minimized" or "last_main_tab" or "options_file_folder" or "conversion_history" or "file_encoding_confirmed");

    /// <summary>
    /// Writes every stored option to an options file; options never set keep their default.
    /// </summary>
    public static void ExportOptions(string fileName)
    {
        var options = new Dictionary<string, string> { [OptionsFileMarker] = AppCore.ProductName };
        foreach (var pair in Values.Where(pair => IsOption(pair.Key)))
            options[pair.Key] = pair.Value;
        File.WriteAllText(fileName, JsonSerializer.Serialize(options, new JsonSerializerOptions { WriteIndented = true }));
    }

    /// <summary>
    /// Replaces every option by those of the file, options not in it going back to their
    /// defaults; false, with nothing changed, when the file is not an options file.
    /// </summary>
    public static bool ImportOptions(string fileName)
    {
        Dictionary<string, string> options;
        try
        {
            options = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(fileName));
        }
        catch (Exception ex) when (ex is JsonException || ex is IOException || ex is UnauthorizedAccessException)
        {
            return false;
        }
        if (options == null || !options.Remove(OptionsFileMarker, out var product) || product != AppCore.ProductName)
            return false;
        RemoveOptions();
        foreach (var pair in options.Where(pair => IsOption(pair.Key)))
            Values[pair.Key] = pair.Value ?? "";
        Save();
        return true;
    }

    /// <summary>
    /// Sets every option back to its default by removing its stored value.
    /// </summary>
    public static void ResetOptions()
    {
        RemoveOptions();
        Save();
    }

    private static void RemoveOptions()
    {
        foreach (var key in Values.Keys.Where(IsOption).ToList())
            Values.Remove(key);
    }
}
