/*
 * Provides an Avalonia dialog for viewing and editing a group of converter settings kept in the
 * static Options groups. The constructor copies each current setting into a matching control,
 * unless the window is being rendered by the designer. OK checks the conflict renaming tag first,
 * then writes every control back into Options, sets Outcome to OK and closes. Cancel closes
 * without writing anything, so the caller sees Outcome still at Cancel and the Options unchanged.
 */
using System;
using Avalonia.Controls;
using Avalonia.Interactivity;

namespace Dorbevo;

internal partial class winMiscOptions : Window, IOutcomeDialog
{
    /// <summary>
    /// Starts as Cancel and only cmdOK_Click changes it, so any way of closing other than a
    /// successful OK reports Cancel.
    /// </summary>
    public DialogOutcome Outcome { get; set; } = DialogOutcome.Cancel;

    public winMiscOptions()
    {
        InitializeComponent();

        // In design mode the constructor stops here and does not read Options, so the previewer
        // shows the controls with their markup defaults.
        if (Design.IsDesignMode) {
            return;
        }

        Title = "Miscellaneous Options";

        txtConflictRenamingTag.Text = Options.MiscellaneousOptions.ConflictRenamingTag;
        // Moves the caret to the start of the loaded tag text.
        txtConflictRenamingTag.SelectionStart = 0;

        // Only the suffix button's state is read back on OK; an unchecked suffix button is saved
        // as prefix renaming.
        if (Options.MiscellaneousOptions.ConflictRenamingAsSuffix)
            optConflictRenamingSuffix.IsChecked = true;
        else
            optConflictRenamingPrefix.IsChecked = true;

        // Any style other than VerbatimString is shown as the raw string option, and saving then
        // writes RawStringLiteral back.
        if (Options.Converter.ConvertMultilineStringSetting == StringLiteralStyle.VerbatimString)
            optVerbatimStrings.IsChecked = true;
        else
            optRawStringLiterals.IsChecked = true;

        // Each assignment here has a mirror in cmdOK_Click, so a new setting has to be added in
        // both places to be loaded and saved.
        chkConvertComplexEnumsToClasses.IsChecked = Options.DeclarationsOptions.ConvertComplexEnumsToClasses;
        chkUseNullableEnumsForInstancesNotConvertedToClasses.IsChecked = Options.DeclarationsOptions.EnumTypesToNullableTypes;
        chkCopyNonCodeFiles.IsChecked = Options.MiscellaneousOptions.CopyNonCodeFiles;
        chkPromoteTypesToPublic.IsChecked = Options.DeclarationsOptions.PromoteTypesToPublic;
        chkPromoteNonPrivateInstanceMethodsToPublic.IsChecked = Options.DeclarationsOptions.PromoteMethodsToPublic;
        chkPromoteNestedClassPrivateMembersToInternal.IsChecked = Options.DeclarationsOptions.PromoteNestedClassFieldsMethodsToInternal;
        chkFunctionalInterfacesToDelegates.IsChecked = Options.DeclarationsOptions.FunctionalInterfacesToDelegates;
        chkAddUsingStatementsToMinimizeNamespaceReferences.IsChecked = Options.DeclarationsOptions.ShortenReferencesSameAsCSharpUsingStatements;
        chkConvertGenericTypeArgsToPrimitiveTypes.IsChecked = Options.MiscellaneousOptions.UsePrimitivesForGenericTypeArgs;
        chkStringsWithEscapedCharsToVerbatimStrings.IsChecked = Options.MethodOptions.UseVerbatimStringsInsteadOfEscapedChars;
        chkAssumeImportJavaUtilForSnippetConversions.IsChecked = Options.MiscellaneousOptions.AssumeImportJavaUtilForCode;
        chkAssumeImportJavaUtilConcurrentForSnippetConversions.IsChecked = Options.MiscellaneousOptions.AssumeImportJavaUtilConcurrentForCode;
        chkAssumeImportJavaUtilFunctionForSnippetConversions.IsChecked = Options.MiscellaneousOptions.AssumeImportJavaUtilFunctionForCode;
        chkAssumeImportJavaUtilStreamForSnippetConversions.IsChecked = Options.MiscellaneousOptions.AssumeImportJavaUtilStreamForCode;
        chkAllowExtendedInterfaceMethods.IsChecked = Options.MethodOptions.AllowExtendedInterfaces;
        chkCSharpInParams.IsChecked = Options.MethodOptions.ConvertFinalParamsToCSharpInParams;
        chkPlaceExistingUsingStatementsAtTop.IsChecked = Options.MethodOptions.PlaceExistingUsingStatementsAtTop;
        chkUseTargetTypedNew.IsChecked = Options.Converter.UseTargetTypedNew;
        chkUnsignedShift.IsChecked = Options.MiscellaneousOptions.UnsignedShift;

        // Text is loaded as stored; trimming happens only when saving.
        txtDefaultNamespaceIfPackageMissing.Text = Options.DeclarationsOptions.DefaultNamespaceIfPackageMissing;
        txtIgnoreImports.Text = Options.MiscellaneousOptions.IgnoreImports;
    }

    /// <summary>
    /// Closes without touching Options, leaving Outcome at its Cancel default.
    /// </summary>
    private void cmdCancel_Click(object? sender, RoutedEventArgs e)
    {
        Close();
    }

    /// <summary>
    /// The handler is async void so it can await the message box. Validation runs before any write,
    /// so a rejected tag leaves every setting unchanged.
    /// </summary>
    private async void cmdOK_Click(object? sender, RoutedEventArgs e)
    {
        // The trimmed text is validated, and that same trimmed text is stored below; for example "
        // _x " is checked and saved as "_x".
        if (!Options.MiscellaneousOptions.IsValidRenamingTag(txtConflictRenamingTag.Text.Trim()))
        {
            await DialogHelper.ShowInfoMessage(this, "Enter a conflict renaming tag.");
            // Focuses the tag box and returns without closing, so the user can correct the entry
            // and press OK again.
            txtConflictRenamingTag.Focus();
            return;
        }

        Options.MiscellaneousOptions.ConflictRenamingTag = txtConflictRenamingTag.Text.Trim();
        // IsChecked is a nullable bool and .Value reads it directly, so each control must be
        // checked or unchecked, not indeterminate, when OK is pressed.
        Options.MiscellaneousOptions.ConflictRenamingAsSuffix = optConflictRenamingSuffix.IsChecked!.Value;

        if (optVerbatimStrings.IsChecked!.Value)
            Options.Converter.ConvertMultilineStringSetting = StringLiteralStyle.VerbatimString;
        else
            Options.Converter.ConvertMultilineStringSetting = StringLiteralStyle.RawStringLiteral;

        Options.DeclarationsOptions.ConvertComplexEnumsToClasses = chkConvertComplexEnumsToClasses.IsChecked!.Value;
        Options.DeclarationsOptions.EnumTypesToNullableTypes = chkUseNullableEnumsForInstancesNotConvertedToClasses.IsChecked!.Value;
        Options.MiscellaneousOptions.CopyNonCodeFiles = chkCopyNonCodeFiles.IsChecked!.Value;
        Options.DeclarationsOptions.PromoteTypesToPublic = chkPromoteTypesToPublic.IsChecked!.Value;
        Options.DeclarationsOptions.PromoteMethodsToPublic = chkPromoteNonPrivateInstanceMethodsToPublic.IsChecked!.Value;
        Options.DeclarationsOptions.PromoteNestedClassFieldsMethodsToInternal = chkPromoteNestedClassPrivateMembersToInternal.IsChecked!.Value;
        Options.DeclarationsOptions.FunctionalInterfacesToDelegates = chkFunctionalInterfacesToDelegates.IsChecked!.Value;
        Options.DeclarationsOptions.ShortenReferencesSameAsCSharpUsingStatements = chkAddUsingStatementsToMinimizeNamespaceReferences.IsChecked!.Value;
        Options.MiscellaneousOptions.UsePrimitivesForGenericTypeArgs = chkConvertGenericTypeArgsToPrimitiveTypes.IsChecked!.Value;
        Options.MethodOptions.UseVerbatimStringsInsteadOfEscapedChars = chkStringsWithEscapedCharsToVerbatimStrings.IsChecked!.Value;
        Options.MiscellaneousOptions.AssumeImportJavaUtilForCode = chkAssumeImportJavaUtilForSnippetConversions.IsChecked!.Value;
        Options.MiscellaneousOptions.AssumeImportJavaUtilConcurrentForCode = chkAssumeImportJavaUtilConcurrentForSnippetConversions.IsChecked!.Value;
        Options.MiscellaneousOptions.AssumeImportJavaUtilFunctionForCode = chkAssumeImportJavaUtilFunctionForSnippetConversions.IsChecked!.Value;
        Options.MiscellaneousOptions.AssumeImportJavaUtilStreamForCode = chkAssumeImportJavaUtilStreamForSnippetConversions.IsChecked!.Value;
        Options.MethodOptions.AllowExtendedInterfaces = chkAllowExtendedInterfaceMethods.IsChecked!.Value;
        Options.MethodOptions.ConvertFinalParamsToCSharpInParams = chkCSharpInParams.IsChecked!.Value;
        Options.MethodOptions.PlaceExistingUsingStatementsAtTop = chkPlaceExistingUsingStatementsAtTop.IsChecked!.Value;
        Options.Converter.UseTargetTypedNew = chkUseTargetTypedNew.IsChecked!.Value;
        Options.MiscellaneousOptions.UnsignedShift = chkUnsignedShift.IsChecked!.Value;

        // Leading and trailing spaces are removed from both free-text settings before they are
        // stored.
        Options.DeclarationsOptions.DefaultNamespaceIfPackageMissing = txtDefaultNamespaceIfPackageMissing.Text.Trim();
        Options.MiscellaneousOptions.IgnoreImports = txtIgnoreImports.Text.Trim();

        // Set only after every setting has been written, so an OK outcome means Options already
        // hold the dialog's values.
        Outcome = DialogOutcome.OK;
        Close();
    }

    /// <summary>
    /// Opens the help topic for this dialog and marks the link as visited; no settings are read or
    /// changed.
    /// </summary>
    public void linkHelp_Click(object? sender, RoutedEventArgs e)
    {
        HelpLauncher.ShowTopic("misc-options");
        linkHelp.IsVisited = true;
    }
}
