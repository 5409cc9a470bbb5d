using Avalonia.Controls;
using Avalonia.Interactivity;
using AvaloniaMVVM.ViewModels;

namespace Dorbevo
{
    /// <summary>
    /// The conversion notes left in the converted files, one row each.
    /// </summary>
    internal partial class winRemainingMessages : Window
    {
        public winRemainingMessages() => InitializeComponent();

        public winRemainingMessages(RemainingMessagesViewModel viewModel) : this()
        {
            DataContext = viewModel;
        }

        private void cmdClose_Click(object sender, RoutedEventArgs e) => Close();
    }
}
