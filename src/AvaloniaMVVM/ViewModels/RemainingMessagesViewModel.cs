using System.Collections.Generic;

namespace AvaloniaMVVM.ViewModels
{
    /// <summary>
    /// The conversion notes left in converted files.
    /// </summary>
    public class RemainingMessagesViewModel
    {
        public RemainingMessagesViewModel(List<string> files, out bool noErrors)
        {
            noErrors = true;
        }
    }
}
