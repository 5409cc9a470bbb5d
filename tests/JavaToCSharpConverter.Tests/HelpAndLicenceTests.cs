/*
 * Checks the unlock checks of the registration dialog and the help menu's web links, reading each
 * result from the message box the action leaves owned by its window. MessageWithoutBrowser empties
 * PATH while the action runs, so no browser program can be started and the program shows a box
 * with the address instead.
 */
using System;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Interactivity;
using Dorbevo;
using Xunit;
using static JavaToCSharpConverter.Tests.MainWindowTests;

namespace JavaToCSharpConverter.Tests
{
    public class HelpAndLicenceTests
    {
        /// <summary>
        /// Runs the action with no program on the path that could open a browser, and returns the
        /// message the program shows instead.
        /// </summary>
        private static string MessageWithoutBrowser(winMain window, Action action)
        {
            // PATH is saved so the finally block can restore it even if the action throws.
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", "");
            try
            {
                action();
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
            // The box stays open after PATH is restored, so it is read afterwards.
            var box = OwnedDialog<winMessageBoxSimple>(window);
            box.Close();
            return box.txtMessage.Text;
        }

        private static string UnlockMessage(winRegDetails dialog, string orderNumber, string regCode)
        {
            // Each call fills both fields, presses Unlock and closes the resulting box, so the
            // next call finds a new one.
            dialog.mskOrderNumber.Text = orderNumber;
            dialog.txtRegCode.Text = regCode;
            dialog.cmdUnlock.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
            var box = OwnedDialog<winMessageBoxSimple>(dialog);
            box.Close();
            return box.txtMessage.Text;
        }

        [AvaloniaFact]
        public void UnlockChecksTheOrderNumberAndRefusesEveryRegistrationCode()
        {
            var window = OpenMainWindow();
            Click(window.mnuUnlockPremiumEdition);
            var dialog = OwnedDialog<winRegDetails>(window);

            // An empty order number is reported before the registration code is looked at.
            Assert.Equal("Enter your order number.", UnlockMessage(dialog, "", "ABC"));
            // Five zeros have the right length but still fail the order number check.
            Assert.Equal("The order number should be 5 digits.", UnlockMessage(dialog, "00000", "ABC"));
            Assert.Equal("Please check the order number you received after purchasing.", UnlockMessage(dialog, "80001", "ABC"));
            // A code made only of dashes and spaces counts as empty.
            Assert.Equal("Enter your registration code.", UnlockMessage(dialog, "12345", "-- --"));
            // A well-formed code is quoted back with its dashes removed.
            Assert.StartsWith("The original or new registration code and order number doesn't match (ABCD1234EFGH5678)",
                UnlockMessage(dialog, "12345", "ABCD-1234-EFGH-5678"));

            // None of the attempts unlocks, so the dialog's outcome is not OK.
            Assert.NotEqual(DialogOutcome.OK, dialog.Outcome);
            dialog.Close();
            window.Close();
        }

        [AvaloniaFact]
        public void WebPagesOpenFromTheHelpMenuOrTheirAddressIsShown()
        {
            var window = OpenMainWindow();
            Assert.Contains(HelpLauncher.PurchaseAddress, MessageWithoutBrowser(window, () => Click(window.mnuPurchase)));
            window.Close();
        }

        [AvaloniaFact]
        public void HelpOpensTheTopicOfTheCurrentTab()
        {
            var window = OpenMainWindow();
            window.tabMain.SelectedIndex = 0;
            // The selected tab picks the help topic appended to the help address.
            Assert.Contains(HelpLauncher.HelpAddress + "project-and-folder-converter",
                MessageWithoutBrowser(window, () => window.tbHelp.RaiseEvent(new RoutedEventArgs(Button.ClickEvent))));
            window.tabMain.SelectedIndex = 1;
            Assert.Contains(HelpLauncher.HelpAddress + "snippet-converter",
                MessageWithoutBrowser(window, () => window.tbHelp.RaiseEvent(new RoutedEventArgs(Button.ClickEvent))));
            window.Close();
        }
    }
}
