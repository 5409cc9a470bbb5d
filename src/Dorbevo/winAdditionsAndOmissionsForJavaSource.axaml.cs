/*
 * Avalonia dialog for editing the text prepended to converted files and the tags that mark code to
 * comment, uncomment, convert-and-uncomment or omit. The constructor loads these from Options and
 * shapes the layout by target. Include-based targets get separate declaration and implementation
 * boxes. Other targets hide the second box and shrink the window. OK writes the values back and
 * records an OK outcome, while Cancel just closes.
 */
#pragma warning disable 108  // new keyword hiding
#pragma warning disable 114  // new keyword hiding
namespace Dorbevo
{
    internal partial class winAdditionsAndOmissions : Avalonia.Controls.Window, IOutcomeDialog
    {
        /// <summary>
        /// Starts as Cancel, so closing by any route other than OK (the Cancel button or the title
        /// bar) reports cancellation; only cmdOK_Click sets OK.
        /// </summary>
        public DialogOutcome Outcome {get; set;} = DialogOutcome.Cancel;
        
        public winAdditionsAndOmissions()
        {
            InitializeComponent();
            // In the designer previewer the constructor stops once the controls are built, so
            // Options and AppCore are not read there.
            if (Avalonia.Controls.Design.IsDesignMode) return;
            this.Title = "Additions and Omissions";
            
            this.txtCommentCode.Text = Options.MiscellaneousOptions.CommentCodeTag;
            this.txtUncommentAndConvertCodeInCommentsTag.Text = Options.MiscellaneousOptions.ConvertAndUncommentCodeInComments;
            this.txtUncommentCodeInCommentsTag.Text = Options.MiscellaneousOptions.UncommentCodeInComments;
            this.txtOmitCodeTag.Text = Options.MiscellaneousOptions.DeleteCodeTag;
            
            if (AppCore.TargetUsesIncludes)
            {
                this.txtAddToTopOfFiles.Text = Options.FileAdditions.DeclarationFilesTop;
                // Puts the caret at the start of the possibly multi-line loaded text.
                this.txtAddToTopOfFiles.SelectionStart = 0;
                this.lblAddToTopOfFiles.Content = "Add to the top of converted declaration files";
                this.lblAddToTopExample.Content = "(e.g., #include statements or comments)";
                this.txtAddToTopOfImplementationFiles.Text = Options.FileAdditions.ImplementationFilesTop;
                this.lblAddToTopOfImplementationFiles.Content = "Add to the top of converted implementation files";
                this.lblAddToTopOfImplementationFilesExample.Content =
                    "(e.g., #include statements or comments)";
            }
            else
            {
                this.txtAddToTopOfFiles.Text = Options.FileAdditions.FilesTop;
                this.txtAddToTopOfFiles.SelectionStart = 0;
                this.lblAddToTopOfFiles.Content = "Add to the top of converted files";
                // When the target uses neither using directives nor imports, the example label is
                // left unchanged.
                if (AppCore.TargetUsesUsingDirectives)
                    this.lblAddToTopExample.Content = "(e.g., 'using' directives or comments)";
                else if (AppCore.TargetUsesImports)
                    this.lblAddToTopExample.Content = "(e.g., 'import' statements or comments)";

                this.lblAddToTopOfImplementationFiles.IsVisible = false;
                this.lblAddToTopOfImplementationFilesExample.IsVisible = false;
                this.txtAddToTopOfImplementationFiles.IsVisible = false;
                // Reduces the window by the hidden box's height so no empty gap remains where it
                // was.
                this.Height -= this.txtAddToTopOfImplementationFiles.Height;
            }
        }

        protected override void OnOpened(System.EventArgs e)
        {
            base.OnOpened(e);
            // Done once the window is open, so typing goes straight into the first file-additions
            // box.
            this.txtAddToTopOfFiles.Focus();
        }

        // Event Handlers
        public void linkHelp_Click(object sender, Avalonia.Interactivity.RoutedEventArgs e)
        {
            HelpLauncher.ShowTopic("additions-and-omissions");
            // Marks the link as visited after the help topic is launched.
            this.linkHelp.IsVisited = true;
        }
        private void cmdCancel_Click(object sender, Avalonia.Interactivity.RoutedEventArgs e)
        {
            this.Close();
        }
        private void cmdOK_Click(object sender, Avalonia.Interactivity.RoutedEventArgs e)
        {
            // Same condition as the constructor, so each box's text returns to the option it was
            // loaded from.
            if (AppCore.TargetUsesIncludes)
            {
                Options.FileAdditions.DeclarationFilesTop = this.txtAddToTopOfFiles.Text;
                Options.FileAdditions.ImplementationFilesTop = this.txtAddToTopOfImplementationFiles.Text;
            }
            else
                Options.FileAdditions.FilesTop = this.txtAddToTopOfFiles.Text;
            
            // Tags are trimmed, so surrounding spaces never become part of a tag; top-of-file text
            // above is saved exactly as typed.
            Options.MiscellaneousOptions.CommentCodeTag = this.txtCommentCode.Text.Trim();
            Options.MiscellaneousOptions.ConvertAndUncommentCodeInComments = this.txtUncommentAndConvertCodeInCommentsTag.Text.Trim();
            Options.MiscellaneousOptions.UncommentCodeInComments = this.txtUncommentCodeInCommentsTag.Text.Trim();
            Options.MiscellaneousOptions.DeleteCodeTag = this.txtOmitCodeTag.Text.Trim();

            // Set before Close so a caller reading Outcome after the window closes sees OK.
            this.Outcome = DialogOutcome.OK;

            this.Close();
        }
    }
}
