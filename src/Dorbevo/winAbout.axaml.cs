using Avalonia.Controls;
using Avalonia.Interactivity;
using System.Diagnostics.CodeAnalysis;

namespace Dorbevo
{
    partial class winAbout : Window
    {
        public winAbout()
        {
            InitializeComponent();
            // In the designer, the setup below is skipped, so the preview shows only the markup
            // layout.
            if (Avalonia.Controls.Design.IsDesignMode)
                return; // the code below broke the design mode

            this.Title = "About " + AppCore.ProductName;
            lblCopyright.Content = "Copyright © " + CopyrightInfo.CopyrightYearRange(AppCore.ProductName) + " " + AppCore.CompanyName + ", Inc.";
            lblVersionDate.Content = AppCore.VersionDate;

            string orderNum = AppCore.OrderNumber;

            if (LicenseState.IsFree)
            {
                lblProductAndVersionNumber.Content = AppCore.ProductName + " - Free Edition (version 24.9.26)";
                lblRegCode.IsVisible = false;
                txtRegCode.IsVisible = false;
                lblLicenseExpiry.IsVisible = false;

                // A free license that still has an order number on file shows that number under an
                // "Expired order number" label.
                if (orderNum.Length > 0)
                {
                    lblOrderNumber.Content = "Expired order number";
                    txtOrderNumber.Text = orderNum;
                    txtOrderNumber.SelectionStart = 0;
                    // Only the expiry row is hidden here, so the height drops by that label plus a
                    // 20-unit margin; the else branch also takes off the order-number row.
                    this.Height -= lblLicenseExpiry.Height + 20;
                }
                else
                {
                    lblOrderNumber.IsVisible = false;
                    txtOrderNumber.IsVisible = false;
                    this.Height -= lblLicenseExpiry.Height + txtOrderNumber.Height + 20;
                }
            }
            else
            {
                lblProductAndVersionNumber.Content = AppCore.ProductName + " - Premium Edition (version 24.9.26)";
                txtRegCode.Text = AppCore.RegistrationCode;
                txtRegCode.SelectionStart = 0;

                if (orderNum.Length > 0)
                {
                    txtOrderNumber.Text = orderNum;
                    txtOrderNumber.SelectionStart = 0;
                }
                else
                {
                    lblOrderNumber.IsVisible = false;
                    txtOrderNumber.IsVisible = false;
                }

                // Non-commercial licenses hide the expiry line, and other premium licenses show
                // the trial or support expiry text.
                if (LicenseDetails.IsNonCommercial)
                    lblLicenseExpiry.IsVisible = false;
                else
                    lblLicenseExpiry.Content = AppCore.TrialOrSupportExpiry;
            }
        }

        public void cmdClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void linkIconCredit_LinkClicked(object sender, RoutedEventArgs e)
        {
            // Marks the link as visited before passing the address to HelpLauncher.
            linkIconCredit.IsVisited = true;
            HelpLauncher.OpenWebsite("https://icons8.com");
        }
    }
}
