namespace Dorbevo
{
    using System;
    using System.ComponentModel;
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

        private void mnuConvertSnippet_Click(object sender, RoutedEventArgs e)
        {
        }

        private void cmdConvertSnippet_Click(object sender, RoutedEventArgs e)
        {
        }

        private void ctxConvertSnippet_Click(object sender, RoutedEventArgs e)
        {
        }

        private void ctxCancelConversion_Click(object sender, RoutedEventArgs e)
        {
        }

        private void AddSnippetConverterSamples()
        {
        }
    }
}
