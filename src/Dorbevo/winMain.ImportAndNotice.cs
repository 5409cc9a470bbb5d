/*
 * Adds two window actions: importing options from a user-picked .opt file after a yes/no
 * confirmation, and showing a notice when the converter reports it is not responding.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using JavaToCSharpConverter;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using static AppState;
using static DialogHelper;

namespace Dorbevo
{
    internal partial class winMain : Window
    {
        enum TheTabPages { Aggregate, Snippet }

        async Task ImportOptions()
        {
            var listOfFilters = new List<FileFilter>();
            listOfFilters.Add(new FileFilter("Option Files", new List<string> { "*.opt" }));
            var fileName = await PickOpenFile(string.Concat("Import from ", AppCore.ProductName, " Options File"), listOfFilters, OptionsFileFolder, this);

            // Only a non-empty file name goes on to the import.
            if (fileName.Length > 0)
            {
                OptionsFileFolder = Path.GetDirectoryName(fileName);
                if (await ConfirmYesNo(this, "The existing options will be overwritten - continue?"))
                {
                    bool invalidFormat = false;
                    // The flag starts false and is only set by the call; a file that is not in
                    // the options format changes no option.
                    MessageSettings.ImportOptionsFile(fileName, ref invalidFormat);
                    if (invalidFormat)
                        await ShowInfoMessage(this, "The file selected is not in the format expected for " + AppCore.ProductName + " options.");
                }
            }
        }

        private async Task NotRespondingNotice()
        {
            bool notResponding = false;
            // The flag starts false and is passed by reference, so the notice appears only when
            // this call sets it.
            AppCore.CheckNotResponding(ref notResponding);
            if (notResponding)
                await ShowInfoMessage(this, "The converter is not responding - use the Task Manager to shut down the converter and contact " + AppCore.CompanyName);
        }
    }
}
