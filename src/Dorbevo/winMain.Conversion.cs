namespace Dorbevo
{
    using System;
    using System.ComponentModel;
    using System.Threading.Tasks;
    using Avalonia.Controls;
    using Avalonia.Input;
    using Avalonia.Interactivity;

    /// <summary>
    /// Snippet conversion, its cancel, and the samples menu.
    /// </summary>
    internal partial class winMain
    {
        private void tbConvert_Click(object sender, RoutedEventArgs e)
        {
            if (tabMain.SelectedIndex == (int)TheTabPages.Aggregate)
                cmdConvert_Click(sender, e);
            else
                cmdConvertSnippet_Click(sender, e);
        }

        private void tbCancel_Click(object sender, RoutedEventArgs e)
        {
            if (tabMain.SelectedIndex == (int)TheTabPages.Aggregate)
                cmdCancel_Click(sender, e);
            else
                ctxCancelConversion_Click(sender, e);
        }

        private async void mnuConvertSnippet_Click(object sender, RoutedEventArgs e) => await ConvertSnippet();

        private async void cmdConvertSnippet_Click(object sender, RoutedEventArgs e) => await ConvertSnippet();

        private async void ctxConvertSnippet_Click(object sender, RoutedEventArgs e) => await ConvertSnippet();

        /// <summary>
        /// Converts the Java in the source pane into the output pane. Convert is disabled and
        /// Cancel enabled while it runs; a cancelled conversion leaves the output as it was and
        /// does not count for the nag.
        /// </summary>
        internal async Task ConvertSnippet()
        {
            // The conversion waits in a nested frame; it starts once the click that asked for it
            // has ended, so the clicked control lets go of the pointer and a click on Cancel
            // reaches Cancel.
            await Task.Yield();
            if (await MainWindowHost.WarnIfConverting())
                return;
            SnippetConversionAllowed = cmdConvertSnippet.IsEnabled = false;
            string converted;
            try
            {
                converted = JavaToCSharpConverter.SampleConverter.Convert(txtSnippetSource.Text ?? "", true, "");
            }
            finally
            {
                SnippetConversionAllowed = cmdConvertSnippet.IsEnabled = true;
            }
            if (AppCore.EmergencyBreakActive)
                return;
            ShowConvertedCode(converted);
            await MainWindowHost.NagScreenDoDialog();
        }

        private void ctxCancelConversion_Click(object sender, RoutedEventArgs e)
        {
            if (MainWindowHost.IsConverting)
                AppCore.EmergencyBreakActive = true;
        }

        private void AddSnippetConverterSamples()
        {
            JavaToCSharpConverter.SampleLoader.AddSamples();
        }

        /// <summary>
        /// The source pane's text, set when a sample is loaded.
        /// </summary>
        internal string SourceText
        {
            set => txtSnippetSource.Text = value;
        }

        /// <summary>
        /// Shows converted code in the output pane of the Snippet tab.
        /// </summary>
        internal void ShowConvertedCode(string converted)
        {
            tabMain.SelectedIndex = (int)TheTabPages.Snippet;
            txtSnippetOutput.Text = converted;
            EnableOutputCodeActions();
        }

        /// <summary>
        /// Adds an item to the Samples submenu that loads and converts the named sample.
        /// </summary>
        internal void AddSampleMenuItem(string caption, string sampleName)
        {
            MenuItem item = new MenuItem { Header = caption };
            item.Click += async (s, e) =>
            {
                // As in ConvertSnippet, the item's click ends before the conversion starts, and
                // Cancel is enabled while it runs.
                await Task.Yield();
                SnippetConversionAllowed = false;
                try
                {
                    JavaToCSharpConverter.SampleLoader.LoadSample(true, sampleName);
                }
                finally
                {
                    SnippetConversionAllowed = true;
                }
                await MainWindowHost.NagScreenDoDialog();
            };
            ctxSamples.Items.Add(item);
        }
    }
}
