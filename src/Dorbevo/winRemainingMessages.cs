using Avalonia.Controls;
using AvaloniaMVVM.ViewModels;

namespace Dorbevo
{
    internal class winRemainingMessages : Window
    {
        public winRemainingMessages(RemainingMessagesViewModel viewModel)
        {
            DataContext = viewModel;
        }
    }
}
