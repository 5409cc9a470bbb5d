using System.Linq;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Media;

namespace Dorbevo
{
    /// <summary>
    /// Chooses a font family from the installed fonts and a size.
    /// </summary>
    internal partial class winFont : Window, IOutcomeDialog
    {
        /// <summary>
        /// Stays Cancel unless OK is clicked.
        /// </summary>
        public DialogOutcome Outcome { get; set; } = DialogOutcome.Cancel;

        private readonly int _size;

        public winFont() => InitializeComponent();

        public winFont(FontFamily family, double size) : this()
        {
            _size = (int)size;
            lsbFamilies.ItemsSource = FontManager.Current.SystemFonts.Select(f => f.Name).OrderBy(n => n).ToList();
            lsbFamilies.SelectedItem = family.Name;
            numSize.Value = (decimal)size;
        }

        /// <summary>
        /// Null when no family is selected, e.g. the pane's font is not an installed one.
        /// </summary>
        public string FamilyName => lsbFamilies.SelectedItem as string;

        /// <summary>
        /// An emptied size box keeps the size the dialog was opened with.
        /// </summary>
        public int FontSizeChosen => (int)(numSize.Value ?? _size);

        protected override void OnOpened(System.EventArgs e)
        {
            base.OnOpened(e);
            lsbFamilies.Focus();
        }

        private void cmdOK_Click(object sender, RoutedEventArgs e)
        {
            Outcome = DialogOutcome.OK;
            Close();
        }

        private void cmdCancel_Click(object sender, RoutedEventArgs e) => Close();
    }
}
