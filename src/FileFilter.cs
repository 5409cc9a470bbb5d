/*
 * Holds a display name and its filename patterns; DialogHelper's file pickers turn each into a
 * picker file type.
 */
#pragma warning disable CS1573

using System.Numerics;
using System.Collections.Generic;

class FileFilter
{
    public string Name { get; }
    public List<string> Patterns { get; }

    public FileFilter(string name, List<string> patterns)
    {
        this.Name = name;
        this.Patterns = patterns;
    }
}
