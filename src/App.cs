/// <summary>
/// State of the running conversion that the engine shares.
/// </summary>
internal static class App
{
	/// <summary>
	/// The Java text of the method header being converted.
	/// </summary>
	public static string JavaCode = "";

	/// <summary>
	/// When set, the types a conversion uses are recorded in TypeUsageTracker.
	/// </summary>
	public static bool TrackTypes;

	/// <summary>
	/// Set while a sample is loaded, so the programmatic change of the source text is known.
	/// </summary>
	public static bool LoadingSample;
}
