/*
 * Defines a window that serves as a dialog reporting an outcome through IOutcomeDialog;
 * construction only builds its components, and the outcome stays Cancel unless code sets it.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Layout;
using Avalonia.Media;

namespace Dorbevo
{
    internal partial class winWhiteSpaceFormatting : Window, IOutcomeDialog
    {
        private readonly bool _loadingBraceOptions;
        private readonly bool _loadingSpacingOptions;
        private readonly bool _loadingControlStructureOptions;
        private readonly bool _loadingMethodDeclarationsOptions;
        private readonly bool _loadingMethodCallsOptions;
        private readonly bool _loadingStringConcatenationOptions;
        private static Action<object> closeCallback;
        /// <summary>
        /// Starts as Cancel, so a caller reading it after the window closes without any choice gets
        /// a cancelled result.
        /// </summary>
        public DialogOutcome Outcome { get; set; } = DialogOutcome.Cancel;

        public winWhiteSpaceFormatting()
        {
            // Passing true loads the window's XAML markup.
            InitializeComponent(true);
        }
    }
}
