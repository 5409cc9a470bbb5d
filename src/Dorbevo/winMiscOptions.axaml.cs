using System;
using Avalonia.Controls;
using Avalonia.Interactivity;

namespace Dorbevo;

internal partial class winMiscOptions : Window, IOutcomeDialog
{
    /// <summary>
    /// Starts as Cancel so closing by Cancel, Escape or the title bar reports a cancel; only a
    /// successful OK sets it to OK.
    /// </summary>
    public DialogOutcome Outcome { get; set; } = DialogOutcome.Cancel;

    public winMiscOptions()
    {
        InitializeComponent();

        // The designer previewer has no loaded options, so reading them here would fail; the form
        // is left with its markup defaults.
        if (Design.IsDesignMode) {
            return;
        }

        Title = "Miscellaneous Options";

        txtConflictRenamingTag.Text = Options.Common.ConflictRenamingTag;
        // Puts the caret at the start of the loaded tag.
        txtConflictRenamingTag.SelectionStart = 0;

        // Exactly one radio button in each group is checked, so the IsChecked!.Value reads on OK
        // never see null.
        if (Options.Common.ConflictRenamingAsSuffix)
            optConflictRenamingSuffix.IsChecked = true;
        else
            optConflictRenamingPrefix.IsChecked = true;

        if (Options.CSharpFeatures.TextBlockConversion == StringLiteralStyle.Verbatim)
            optVerbatimStrings.IsChecked = true;
        else
            optRawStringLiterals.IsChecked = true;

        chkConvertComplexEnumsToClasses.IsChecked = Options.Conversion.ConvertComplexEnumsToClasses;
        chkUseNullableEnumsForInstancesNotConvertedToClasses.IsChecked = Options.Conversion.UseNullableEnumsForInstancesNotConvertedToClasses;
        chkCopyNonCodeFiles.IsChecked = Options.Common.CopyNonCodeFiles;
        chkPromoteTypesToPublic.IsChecked = Options.Conversion.PromoteTypesToPublic;
        chkPromoteNonPrivateInstanceMethodsToPublic.IsChecked = Options.Conversion.PromoteNonPrivateInstanceMethodsToPublic;
        chkPromoteNestedClassPrivateMembersToInternal.IsChecked = Options.Conversion.PromoteNestedClassPrivateMembersToInternal;
        chkFunctionalInterfacesToDelegates.IsChecked = Options.Conversion.FunctionalInterfacesToDelegates;
        chkAddUsingStatementsToMinimizeNamespaceReferences.IsChecked = Options.Conversion.AddUsingStatementsToMinimizeNamespaceReferences;
        chkConvertGenericTypeArgsToPrimitiveTypes.IsChecked = Options.Imports.ConvertGenericTypeArgsToPrimitiveTypes;
        chkStringsWithEscapedCharsToVerbatimStrings.IsChecked = Options.Conversion.StringsWithEscapedCharsToVerbatimStrings;
        chkAssumeImportJavaUtilForSnippetConversions.IsChecked = Options.Imports.AssumeImportJavaUtil;
        chkAssumeImportJavaUtilConcurrentForSnippetConversions.IsChecked = Options.Imports.AssumeImportJavaUtilConcurrent;
        chkAssumeImportJavaUtilFunctionForSnippetConversions.IsChecked = Options.Imports.AssumeImportJavaUtilFunction;
        chkAssumeImportJavaUtilStreamForSnippetConversions.IsChecked = Options.Imports.AssumeImportJavaUtilStream;
        chkAllowExtendedInterfaceMethods.IsChecked = Options.Conversion.AllowExtendedInterfaceMethods;
        chkCSharpInParams.IsChecked = Options.Conversion.FinalParamsToInParams;
        chkPlaceExistingUsingStatementsAtTop.IsChecked = Options.Conversion.PlaceExistingUsingStatementsAtTop;
        chkUseTargetTypedNew.IsChecked = Options.CSharpFeatures.UseTargetTypedNew;
        chkUnsignedShift.IsChecked = Options.Conversion.UnsignedShift;

        txtDefaultNamespaceIfPackageMissing.Text = Options.Conversion.DefaultNamespaceIfPackageMissing;
        txtIgnoreImports.Text = Options.Imports.IgnoreImports;
    }

    private void cmdCancel_Click(object? sender, RoutedEventArgs e)
    {
        Close();
    }

    /// <summary>
    /// async void because it is an event handler and awaits the message box; nothing is saved until
    /// the tag passes validation, so a rejected tag leaves every option unchanged.
    /// </summary>
    private async void cmdOK_Click(object? sender, RoutedEventArgs e)
    {
        // Checks the trimmed text, the same value stored below, so leading or trailing spaces
        // cannot make an otherwise invalid tag pass.
        if (!Options.Common.IsValidRenamingTag(txtConflictRenamingTag.Text.Trim()))
        {
            await DialogHelper.ShowInfoMessage(this, "Enter a conflict renaming tag.");
            // Returns focus to the tag box so the user can correct it; the dialog stays open and
            // Outcome stays Cancel.
            txtConflictRenamingTag.Focus();
            return;
        }

        Options.Common.ConflictRenamingTag = txtConflictRenamingTag.Text.Trim();
        // Prefix is stored as false, so this single flag covers both radio buttons.
        Options.Common.ConflictRenamingAsSuffix = optConflictRenamingSuffix.IsChecked!.Value;

        // Anything other than the verbatim choice is saved as raw string literals, matching how
        // the form loads the setting.
        if (optVerbatimStrings.IsChecked!.Value)
            Options.CSharpFeatures.TextBlockConversion = StringLiteralStyle.Verbatim;
        else
            Options.CSharpFeatures.TextBlockConversion = StringLiteralStyle.RawStringLiteral;

        // The check boxes have no three-state setting, so IsChecked is true or false here.
        Options.Conversion.ConvertComplexEnumsToClasses = chkConvertComplexEnumsToClasses.IsChecked!.Value;
        Options.Conversion.UseNullableEnumsForInstancesNotConvertedToClasses = chkUseNullableEnumsForInstancesNotConvertedToClasses.IsChecked!.Value;
        Options.Common.CopyNonCodeFiles = chkCopyNonCodeFiles.IsChecked!.Value;
        Options.Conversion.PromoteTypesToPublic = chkPromoteTypesToPublic.IsChecked!.Value;
        Options.Conversion.PromoteNonPrivateInstanceMethodsToPublic = chkPromoteNonPrivateInstanceMethodsToPublic.IsChecked!.Value;
        Options.Conversion.PromoteNestedClassPrivateMembersToInternal = chkPromoteNestedClassPrivateMembersToInternal.IsChecked!.Value;
        Options.Conversion.FunctionalInterfacesToDelegates = chkFunctionalInterfacesToDelegates.IsChecked!.Value;
        Options.Conversion.AddUsingStatementsToMinimizeNamespaceReferences = chkAddUsingStatementsToMinimizeNamespaceReferences.IsChecked!.Value;
        Options.Imports.ConvertGenericTypeArgsToPrimitiveTypes = chkConvertGenericTypeArgsToPrimitiveTypes.IsChecked!.Value;
        Options.Conversion.StringsWithEscapedCharsToVerbatimStrings = chkStringsWithEscapedCharsToVerbatimStrings.IsChecked!.Value;
        Options.Imports.AssumeImportJavaUtil = chkAssumeImportJavaUtilForSnippetConversions.IsChecked!.Value;
        Options.Imports.AssumeImportJavaUtilConcurrent = chkAssumeImportJavaUtilConcurrentForSnippetConversions.IsChecked!.Value;
        Options.Imports.AssumeImportJavaUtilFunction = chkAssumeImportJavaUtilFunctionForSnippetConversions.IsChecked!.Value;
        Options.Imports.AssumeImportJavaUtilStream = chkAssumeImportJavaUtilStreamForSnippetConversions.IsChecked!.Value;
        Options.Conversion.AllowExtendedInterfaceMethods = chkAllowExtendedInterfaceMethods.IsChecked!.Value;
        Options.Conversion.FinalParamsToInParams = chkCSharpInParams.IsChecked!.Value;
        Options.Conversion.PlaceExistingUsingStatementsAtTop = chkPlaceExistingUsingStatementsAtTop.IsChecked!.Value;
        Options.CSharpFeatures.UseTargetTypedNew = chkUseTargetTypedNew.IsChecked!.Value;
        Options.Conversion.UnsignedShift = chkUnsignedShift.IsChecked!.Value;

        // Trimmed like the tag; an empty box saves an empty string.
        Options.Conversion.DefaultNamespaceIfPackageMissing = txtDefaultNamespaceIfPackageMissing.Text.Trim();
        // Saved as one semicolon-delimited string, as the label asks; it is not split or checked
        // here.
        Options.Imports.IgnoreImports = txtIgnoreImports.Text.Trim();

        // Set before Close so the caller reads OK once the window has closed.
        Outcome = DialogOutcome.OK;
        Close();
    }

    public void linkHelp_Click(object? sender, RoutedEventArgs e)
    {
        HelpLauncher.ShowTopic("misc-options");
        // Marks the link as visited after the help topic is opened.
        linkHelp.IsVisited = true;
    }
}
