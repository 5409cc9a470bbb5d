using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using System.ComponentModel;


namespace Dorbevo
{
    internal partial class winEUA : Window
    {

        readonly bool _reviewMode;
        bool _accepted;


        public winEUA()
        {
            InitializeComponent();
        }
        public winEUA(bool reviewMode)
            : this()
        {
            _reviewMode = reviewMode;

            if (reviewMode)
            {
                optAcceptAgreement.IsVisible = false;
                optDeclineAgreement.IsVisible = false;

                // Enlarges the text box by 70% of the hidden options' combined height, truncated
                // to a whole number; with two 20-unit options it grows by 28.
                txtEUA.Height += (int)((optAcceptAgreement.Height + optDeclineAgreement.Height) * 0.7);
            }
            else
                optDeclineAgreement.IsChecked = true;

            // The text loads the same way in both modes, after the mode-specific layout is set.
            LoadTextBoxWithEULA(txtEUA, AppCore.Copyright_Dorbevo_Software_Solutions, AppCore.ProductName_Java_To_CS_Converter, AppCore.ProductName);
        }

        private static void LoadTextBoxWithEULA(TextBox txtEUA, string copyright, string productNameJavaToCs, string productName)
        {
            txtEUA.Text =
                EUAText.LicenseText(copyright, productNameJavaToCs, productName).Replace("\r\n", "\r");
        }

        public bool Accepted
        {
            get
            {
                return _accepted;
            }
        }

        public void cmdClose_Click(object sender, RoutedEventArgs e)
        {
            // In review mode the options were never shown, so _accepted keeps its default of
            // false.
            if (!_reviewMode)
                _accepted = optAcceptAgreement.IsChecked!.Value;

            Close();
        }

        private void ctxSelectAll_Click(object sender, RoutedEventArgs e)
        {
            txtEUA.Focus();
            txtEUA.SelectAll();
        }

        private void ctxCopy_Click(object sender, RoutedEventArgs e)
        {
            txtEUA.Copy();
        }

        private void ctxRightClick_Opening(object sender, CancelEventArgs e)
        {
            // Select All stays available unless the whole text is already selected.
            ctxSelectAll.IsEnabled = !(txtEUA.SelectedText.Length == txtEUA.Text.Length);
            ctxCopy.IsEnabled = txtEUA.SelectedText.Length > 0;
        }
    }
}
