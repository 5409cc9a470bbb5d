using Avalonia.Controls;
using Avalonia.Interactivity;

namespace Dorbevo
{
    /// <summary>
    /// A question answered Yes or No; closing the window counts as No.
    /// </summary>
    internal partial class winMessageBoxYesNo : Window
    {
        public bool AnsweredYes;

        public winMessageBoxYesNo() => InitializeComponent();

        public winMessageBoxYesNo(string message) : this()
        {
            txtMessage.Text = message;
            DialogHelper.GrowWindowForText(this, message);
        }

        private void cmdYes_Click(object sender, RoutedEventArgs e)
        {
            AnsweredYes = true;
            Close();
        }

        private void cmdNo_Click(object sender, RoutedEventArgs e) => Close();
    }
}
