using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Media.Imaging;

namespace Dorbevo
{
    /// <summary>
    /// A message with an information or error icon and an OK button.
    /// </summary>
    internal partial class winMessageBoxSimple : Window
    {
        public winMessageBoxSimple() => InitializeComponent();

        public winMessageBoxSimple(string message, Bitmap icon) : this()
        {
            txtMessage.Text = message;
            imgIcon.Source = icon;
            DialogHelper.GrowWindowForText(this, message);
        }

        private void cmdOK_Click(object sender, RoutedEventArgs e) => Close();
    }
}
