using Avalonia.Controls;
using Avalonia.Interactivity;

namespace Dorbevo
{
    /// <summary>
    /// Reminds the user of the Free Edition.
    /// </summary>
    internal partial class winFreeEditionNag : Window
    {
        public winFreeEditionNag() => InitializeComponent();

        public winFreeEditionNag(string nagMessage) : this()
        {
            txtNag.Text = nagMessage;
        }

        private void cmdClose_Click(object sender, RoutedEventArgs e) => Close();
    }
}
