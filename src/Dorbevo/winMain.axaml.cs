namespace Dorbevo
{
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using Avalonia.Controls;
    using Avalonia.LogicalTree;

    internal partial class winMain : Window
    {
        [GeneratedCode("Avalonia.Generators.NameGenerator.InitializeComponentCodeGenerator", "11.1.2.0")]
        [ExcludeFromCodeCoverage]
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
            {
                LoadXaml(this);
            }
            INameScope nameScope = this.FindNameScope();
            this.mnuFileMenuInsertFile = (nameScope != null) ? nameScope.Find<MenuItem>("mnuFileMenuInsertFile") : null;
            this.mnuSave = (nameScope != null) ? nameScope.Find<MenuItem>("mnuSave") : null;
            this.mnuFileMenuExportOptions = (nameScope != null) ? nameScope.Find<MenuItem>("mnuFileMenuExportOptions") : null;
            this.mnuFileMenuImportOptions = (nameScope != null) ? nameScope.Find<MenuItem>("mnuFileMenuImportOptions") : null;
            this.mnuFileMenuBackupAndResetOptionsToDefault = (nameScope != null) ? nameScope.Find<MenuItem>("mnuFileMenuBackupAndResetOptionsToDefault") : null;
            this.mnuCut = (nameScope != null) ? nameScope.Find<MenuItem>("mnuCut") : null;
            this.mnuCopy = (nameScope != null) ? nameScope.Find<MenuItem>("mnuCopy") : null;
            this.mnuPaste = (nameScope != null) ? nameScope.Find<MenuItem>("mnuPaste") : null;
            this.mnuUndo = (nameScope != null) ? nameScope.Find<MenuItem>("mnuUndo") : null;
            this.mnuEditMenuInsertFile = (nameScope != null) ? nameScope.Find<MenuItem>("mnuEditMenuInsertFile") : null;
            this.mnuClear = (nameScope != null) ? nameScope.Find<MenuItem>("mnuClear") : null;
            this.mnuCopyAllConvertedCodeViaMainMenu = (nameScope != null) ? nameScope.Find<MenuItem>("mnuCopyAllConvertedCodeViaMainMenu") : null;
            this.mnuSearchMenuFindInOptionDialogs = (nameScope != null) ? nameScope.Find<MenuItem>("mnuSearchMenuFindInOptionDialogs") : null;
            this.mnuFind = (nameScope != null) ? nameScope.Find<MenuItem>("mnuFind") : null;
            this.mnuFindAgain = (nameScope != null) ? nameScope.Find<MenuItem>("mnuFindAgain") : null;
            this.mnuSourceFont = (nameScope != null) ? nameScope.Find<MenuItem>("mnuSourceFont") : null;
            this.mnuOutputFont = (nameScope != null) ? nameScope.Find<MenuItem>("mnuOutputFont") : null;
            this.chkSyncScrolling = (nameScope != null) ? nameScope.Find<ToggleSwitch>("chkSyncScrolling") : null;
            this.mnuOptions = (nameScope != null) ? nameScope.Find<MenuItem>("mnuOptions") : null;
            this.mnuConvertProject = (nameScope != null) ? nameScope.Find<MenuItem>("mnuConvertProject") : null;
            this.mnuConvertFolder = (nameScope != null) ? nameScope.Find<MenuItem>("mnuConvertFolder") : null;
            this.mnuConvertSnippet = (nameScope != null) ? nameScope.Find<MenuItem>("mnuConvertSnippet") : null;
            this.mnuConvertGroup = (nameScope != null) ? nameScope.Find<MenuItem>("mnuConvertGroup") : null;
            this.mnuMainMenuTests = (nameScope != null) ? nameScope.Find<MenuItem>("mnuMainMenuTests") : null;
            this.mnuPurchase = (nameScope != null) ? nameScope.Find<MenuItem>("mnuPurchase") : null;
            this.mnuUnlockPremiumEdition = (nameScope != null) ? nameScope.Find<MenuItem>("mnuUnlockPremiumEdition") : null;
            this.mnuUpdates = (nameScope != null) ? nameScope.Find<MenuItem>("mnuUpdates") : null;
            this.mnuEULA = (nameScope != null) ? nameScope.Find<MenuItem>("mnuEULA") : null;
            this.mnuWebsite = (nameScope != null) ? nameScope.Find<MenuItem>("mnuWebsite") : null;
            this.mnuContactSupport = (nameScope != null) ? nameScope.Find<MenuItem>("mnuContactSupport") : null;
            this.mnuAbout = (nameScope != null) ? nameScope.Find<MenuItem>("mnuAbout") : null;
            this.tbConvert = (nameScope != null) ? nameScope.Find<Button>("tbConvert") : null;
            this.tbCancel = (nameScope != null) ? nameScope.Find<Button>("tbCancel") : null;
            this.tbPaste = (nameScope != null) ? nameScope.Find<Button>("tbPaste") : null;
            this.tbInsertFile = (nameScope != null) ? nameScope.Find<Button>("tbInsertFile") : null;
            this.tbCopyAllConvertedCode = (nameScope != null) ? nameScope.Find<Button>("tbCopyAllConvertedCode") : null;
            this.tbErase = (nameScope != null) ? nameScope.Find<Button>("tbErase") : null;
            this.tbSave = (nameScope != null) ? nameScope.Find<Button>("tbSave") : null;
            this.tbFind = (nameScope != null) ? nameScope.Find<Button>("tbFind") : null;
            this.tbHelp = (nameScope != null) ? nameScope.Find<Button>("tbHelp") : null;
            this.tbNewBuild = (nameScope != null) ? nameScope.Find<Button>("tbNewBuild") : null;
            this.tbOutputLabel = (nameScope != null) ? nameScope.Find<Label>("tbOutputLabel") : null;
            this.cboOutputStructure = (nameScope != null) ? nameScope.Find<ComboBox>("cboOutputStructure") : null;
            this.tbPurchase = (nameScope != null) ? nameScope.Find<Button>("tbPurchase") : null;
            this.tabMain = (nameScope != null) ? nameScope.Find<TabControl>("tabMain") : null;
            this.optProject = (nameScope != null) ? nameScope.Find<RadioButton>("optProject") : null;
            this.optFolder = (nameScope != null) ? nameScope.Find<RadioButton>("optFolder") : null;
            this.lblSource = (nameScope != null) ? nameScope.Find<Label>("lblSource") : null;
            this.lblTarget = (nameScope != null) ? nameScope.Find<Label>("lblTarget") : null;
            this.lblProgress = (nameScope != null) ? nameScope.Find<Label>("lblProgress") : null;
            this.lblPass = (nameScope != null) ? nameScope.Find<Label>("lblPass") : null;
            this.cmdProjectBrowse = (nameScope != null) ? nameScope.Find<Button>("cmdProjectBrowse") : null;
            this.cmdFolderBrowse = (nameScope != null) ? nameScope.Find<Button>("cmdFolderBrowse") : null;
            this.cmdOutputFolderBrowse = (nameScope != null) ? nameScope.Find<Button>("cmdOutputFolderBrowse") : null;
            this.cmdConvert = (nameScope != null) ? nameScope.Find<Button>("cmdConvert") : null;
            this.cmdCancel = (nameScope != null) ? nameScope.Find<Button>("cmdCancel") : null;
            this.txtProjectSource = (nameScope != null) ? nameScope.Find<TextBox>("txtProjectSource") : null;
            this.txtFolderSource = (nameScope != null) ? nameScope.Find<TextBox>("txtFolderSource") : null;
            this.txtTarget = (nameScope != null) ? nameScope.Find<TextBox>("txtTarget") : null;
            this.prgProgress = (nameScope != null) ? nameScope.Find<ProgressBar>("prgProgress") : null;
            this.lblFile = (nameScope != null) ? nameScope.Find<Label>("lblFile") : null;
            this.linkViewOutputFolder = (nameScope != null) ? nameScope.Find<HyperlinkButton>("linkViewOutputFolder") : null;
            this.linkConversionMessages = (nameScope != null) ? nameScope.Find<HyperlinkButton>("linkConversionMessages") : null;
            this.linkCompare = (nameScope != null) ? nameScope.Find<HyperlinkButton>("linkCompare") : null;
            this.lblConversionHistory = (nameScope != null) ? nameScope.Find<Label>("lblConversionHistory") : null;
            this.grdHistory = (nameScope != null) ? nameScope.Find<DataGrid>("grdHistory") : null;
            this.ctxLaunchProject = (nameScope != null) ? nameScope.Find<MenuItem>("ctxLaunchProject") : null;
            this.ctxViewDestinationFolder = (nameScope != null) ? nameScope.Find<MenuItem>("ctxViewDestinationFolder") : null;
            this.ctxRepeatConversion = (nameScope != null) ? nameScope.Find<MenuItem>("ctxRepeatConversion") : null;
            this.ctxCompareConvertedCodeToOriginalCode = (nameScope != null) ? nameScope.Find<MenuItem>("ctxCompareConvertedCodeToOriginalCode") : null;
            this.ctxConversionMessages = (nameScope != null) ? nameScope.Find<MenuItem>("ctxConversionMessages") : null;
            this.ctxDeleteFromList = (nameScope != null) ? nameScope.Find<MenuItem>("ctxDeleteFromList") : null;
            this.ctxClearEntireList = (nameScope != null) ? nameScope.Find<MenuItem>("ctxClearEntireList") : null;
            this.cmdInsertFile = (nameScope != null) ? nameScope.Find<Button>("cmdInsertFile") : null;
            this.cmdConvertSnippet = (nameScope != null) ? nameScope.Find<Button>("cmdConvertSnippet") : null;
            this.cmdOutputCopyAll = (nameScope != null) ? nameScope.Find<Button>("cmdOutputCopyAll") : null;
            this.cmdSaveSnippet = (nameScope != null) ? nameScope.Find<Button>("cmdSaveSnippet") : null;
            this.txtSnippetSource = (nameScope != null) ? nameScope.Find<TextBox>("txtSnippetSource") : null;
            this.ctxConvertSnippet = (nameScope != null) ? nameScope.Find<MenuItem>("ctxConvertSnippet") : null;
            this.ctxInsertFile = (nameScope != null) ? nameScope.Find<MenuItem>("ctxInsertFile") : null;
            this.ctxCancelConversion = (nameScope != null) ? nameScope.Find<MenuItem>("ctxCancelConversion") : null;
            this.ctxSourceSelectAll = (nameScope != null) ? nameScope.Find<MenuItem>("ctxSourceSelectAll") : null;
            this.ctxSourceClear = (nameScope != null) ? nameScope.Find<MenuItem>("ctxSourceClear") : null;
            this.ctxTests1 = (nameScope != null) ? nameScope.Find<MenuItem>("ctxTests1") : null;
            this.ctxTests2 = (nameScope != null) ? nameScope.Find<MenuItem>("ctxTests2") : null;
            this.ctxTests3 = (nameScope != null) ? nameScope.Find<MenuItem>("ctxTests3") : null;
            this.ctxSamples = (nameScope != null) ? nameScope.Find<MenuItem>("ctxSamples") : null;
            this.ctxSourceFont = (nameScope != null) ? nameScope.Find<MenuItem>("ctxSourceFont") : null;
            this.ctxSourceCut = (nameScope != null) ? nameScope.Find<MenuItem>("ctxSourceCut") : null;
            this.ctxSourceCopy = (nameScope != null) ? nameScope.Find<MenuItem>("ctxSourceCopy") : null;
            this.ctxSourcePaste = (nameScope != null) ? nameScope.Find<MenuItem>("ctxSourcePaste") : null;
            this.ctxSourceUndo = (nameScope != null) ? nameScope.Find<MenuItem>("ctxSourceUndo") : null;
            this.txtSnippetOutput = (nameScope != null) ? nameScope.Find<TextBox>("txtSnippetOutput") : null;
            this.ctxOutputSelectAll = (nameScope != null) ? nameScope.Find<MenuItem>("ctxOutputSelectAll") : null;
            this.ctxOutputCopyAll = (nameScope != null) ? nameScope.Find<MenuItem>("ctxOutputCopyAll") : null;
            this.ctxOutputClear = (nameScope != null) ? nameScope.Find<MenuItem>("ctxOutputClear") : null;
            this.ctxOutputCopySelected = (nameScope != null) ? nameScope.Find<MenuItem>("ctxOutputCopySelected") : null;
            this.ctxOutputSave = (nameScope != null) ? nameScope.Find<MenuItem>("ctxOutputSave") : null;
            this.ctxOutputFont = (nameScope != null) ? nameScope.Find<MenuItem>("ctxOutputFont") : null;
        }
    }
}
