using System.Collections.Generic;
using Avalonia.Controls;

namespace Dorbevo
{
    internal class winCompareSynced : Window
    {
        public winCompareSynced(List<string> originalFiles, List<string> convertedFiles)
        {
        }
    }
}
