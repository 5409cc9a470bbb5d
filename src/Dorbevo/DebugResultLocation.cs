/*
 * Defines three debug result locations: sample, test and file.
 */
namespace Dorbevo
{
    internal enum DebugResultLocation
    {
        SampleLocation,
        TestLocation,
        FileLocation
    }
}
