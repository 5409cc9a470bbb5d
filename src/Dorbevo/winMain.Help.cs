namespace Dorbevo
{
    using Avalonia.Interactivity;

    /// <summary>
    /// Help menu and toolbar: help topics, the maker's pages and the unlock dialog.
    /// </summary>
    internal partial class winMain
    {
        private void mnuHelp_Click(object sender, RoutedEventArgs e) => ShowHelpForCurrentTab();

        private void tbHelp_Click(object sender, RoutedEventArgs e) => ShowHelpForCurrentTab();

        private void ShowHelpForCurrentTab() =>
            HelpLauncher.ShowTopic(tabMain.SelectedIndex == (int)TheTabPages.Snippet ? "snippet-converter" : "project-and-folder-converter");

        private void mnuPurchase_Click(object sender, RoutedEventArgs e) => HelpLauncher.OpenWebsite(HelpLauncher.PurchaseAddress);

        private void tbPurchase_Click(object sender, RoutedEventArgs e) => HelpLauncher.OpenWebsite(HelpLauncher.PurchaseAddress);

        private void mnuUpdates_Click(object sender, RoutedEventArgs e) => HelpLauncher.OpenWebsite(HelpLauncher.DownloadAddress);

        private void tbNewBuild_Click(object sender, RoutedEventArgs e) => HelpLauncher.OpenWebsite(HelpLauncher.DownloadAddress);

        private void mnuWebSite_Click(object sender, RoutedEventArgs e) => HelpLauncher.OpenWebsite(HelpLauncher.Website);

        private void mnuContactSupport_Click(object sender, RoutedEventArgs e) => HelpLauncher.OpenWebsite(HelpLauncher.SupportAddress);

        /// <summary>
        /// The dialog refuses every registration code, so the caption and edition stay as they are
        /// unless it reports success.
        /// </summary>
        private async void mnuUnlockPremiumEdition_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new winRegDetails();
            await dialog.ShowDialog(this);
            if (dialog.Outcome == DialogOutcome.OK)
                SetMainCaption();
        }
    }
}
