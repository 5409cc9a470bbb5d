/*
 * Edits conversion message options: the text boxes show the note, warning and task prefixes from
 * Options.MessageOptions, and a grid bound to a MessageActivationViewModel lists messages with a
 * selected flag. OK writes the prefixes back, turns each message on or off through MessageSettings
 * by its key, sets Outcome to OK and closes. Cancel only closes. Window geometry is restored on
 * open and saved on closing.
 */
using System;
using AvaloniaMVVM.ViewModels;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Dorbevo;
using Avalonia.Input;

namespace Dorbevo
{
    internal partial class winMessageActivation : Window, IOutcomeDialog
    {
        private readonly MessageActivationViewModel _viewModel;
        /// <summary>
        /// Starts as Cancel, so any close other than OK, including the title-bar button, reports
        /// Cancel.
        /// </summary>
        public DialogOutcome Outcome { get; set; } = DialogOutcome.Cancel;

        public winMessageActivation()
        {
            InitializeComponent();

            // In the designer the constructor stops here, so _viewModel stays null and Options is
            // never read.
            if (Avalonia.Controls.Design.IsDesignMode)
                return;

            this.Title = "Conversion Message Options";

            this.txtNotePrefix.Text = Options.MessageOptions.NotePrefix;
            this.txtNotePrefix.SelectionStart = 0;
            this.txtWarningPrefix.Text = Options.MessageOptions.WarningPrefix;
            this.txtTaskPrefix.Text = Options.MessageOptions.TaskPrefix;

            _viewModel = new MessageActivationViewModel();
            this.grdMessageList.DataContext = _viewModel;
        }

        protected override void OnOpened(EventArgs e)
        {
            base.OnOpened(e);

            if (Avalonia.Controls.Design.IsDesignMode)
                return;

            DialogPositionMemory.RestoreWindowGeometry(this);
        }

        protected override void OnClosing(WindowClosingEventArgs e)
        {
            base.OnClosing(e);
            // Runs on every close path, OK or Cancel, so the geometry is kept either way.
            DialogPositionMemory.SaveWindowGeometry(this);
        }

        public void cmdOK_Click(object sender, RoutedEventArgs e)
        {
            Options.MessageOptions.NotePrefix = this.txtNotePrefix.Text;
            Options.MessageOptions.WarningPrefix = this.txtWarningPrefix.Text;
            Options.MessageOptions.TaskPrefix = this.txtTaskPrefix.Text;

            // Every row is written, so a cleared row disables its message instead of keeping its
            // earlier setting.
            foreach (var messageRow in _viewModel._messages)
            {
                if (messageRow._selected)
                {
                    MessageSettings.SetMessageEnabled(MessageKeys.GetKey(messageRow._messageEnum), true);
                }
                else
                {
                    MessageSettings.SetMessageEnabled(MessageKeys.GetKey(messageRow._messageEnum), false);
                }
            }

            Outcome = DialogOutcome.OK;
            this.Close();
        }

        public void cmdCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        void cmdMessagesSelectAll_Click(object sender, RoutedEventArgs e)
        {
            foreach (var messageRow in _viewModel._messages)
            {
                messageRow._selected = true;
            }

            // Clearing and then resetting DataContext makes the grid bind again and show the
            // changed _selected flags.
            this.grdMessageList.DataContext = null;
            this.grdMessageList.DataContext = _viewModel;
        }

        void cmdMessagesSelectNone_Click(object sender, RoutedEventArgs e)
        {
            foreach (var messageRow in _viewModel._messages)
            {
                messageRow._selected = false;
            }

            this.grdMessageList.DataContext = null;
            this.grdMessageList.DataContext = _viewModel;
        }

        public void linkHelp_Click(object sender, RoutedEventArgs e)
        {
            HelpLauncher.ShowTopic("conversion-message-options");
            // Marks the link as visited once the help topic has been requested.
            this.linkHelp.IsVisited = true;
        }
    }
}
