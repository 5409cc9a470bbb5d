using System;

class frmMiscOptions : System.Windows.Forms.Form
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TextBox txtDefaultNamespaceIfPackageMissing;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.CheckBox chkCSharpInParams;
    private System.Windows.Forms.CheckBox chkPromoteTypesToPublic;
    private System.Windows.Forms.CheckBox chkAllowExtendedInterfaceMethods;
    private System.Windows.Forms.CheckBox chkConvertComplexEnumsToClasses;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.CheckBox chkPlaceExistingUsingStatementsAtTop;
    private System.Windows.Forms.CheckBox chkCopyNonCodeFiles;
    private System.Windows.Forms.CheckBox chkConvertGenericTypeArgsToPrimitiveTypes;
    private System.Windows.Forms.CheckBox chkAddUsingStatementsToMinimizeNamespaceReferences;
    private System.Windows.Forms.CheckBox chkPromoteNestedClassPrivateMembersToInternal;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.RadioButton optConflictRenamingPrefix;
    private System.Windows.Forms.RadioButton optConflictRenamingSuffix;
    private System.Windows.Forms.TextBox txtConflictRenamingTag;
    private System.Windows.Forms.Button cmdCancel;
    private System.Windows.Forms.Button cmdOK;
    private System.Windows.Forms.TextBox txtIgnoreImports;
    private System.Windows.Forms.Label lblIgnoreImports;
    private System.Windows.Forms.CheckBox chkFunctionalInterfacesToDelegates;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.CheckBox chkPromoteNonPrivateInstanceMethodsToPublic;
    private System.Windows.Forms.CheckBox chkUseNullableEnumsForInstancesNotConvertedToClasses;
    private System.Windows.Forms.CheckBox chkUseTargetTypedNew;
    private System.Windows.Forms.CheckBox chkAssumeImportJavaUtilForSnippetConversions;
    private System.Windows.Forms.CheckBox chkAssumeImportJavaUtilConcurrentForSnippetConversions;
    private System.Windows.Forms.CheckBox chkStringsWithEscapedCharsToVerbatimStrings;
    private System.Windows.Forms.CheckBox chkAssumeImportJavaUtilStreamForSnippetConversions;
    private System.Windows.Forms.CheckBox chkAssumeImportJavaUtilFunctionForSnippetConversions;
    private System.Windows.Forms.CheckBox chkUnsignedShift;
    private System.Windows.Forms.GroupBox groupBox3;
    private System.Windows.Forms.RadioButton optRawStringLiterals;
    private System.Windows.Forms.RadioButton optVerbatimStrings;

    public frmMiscOptions()
    {
        InitializeComponent();
        Text = "Miscellaneous Options";

        txtConflictRenamingTag.Text = Options.Instance.ConflictClassNameTag;
        txtConflictRenamingTag.SelectionStart = 0;

        if (Options.Instance.IsConflictClassNameTagSuffix)
            optConflictRenamingSuffix.Checked = true;
        else
            optConflictRenamingPrefix.Checked = true;

        if (Options.ConvertStringOption.ConvertType == ConvertString.VerbatimString)
            optVerbatimStrings.Checked = true;
        else
            optRawStringLiterals.Checked = true;

        chkConvertComplexEnumsToClasses.Checked = Options.MiscOptions.ConvertComplexEnumsToClasses;
        chkUseNullableEnumsForInstancesNotConvertedToClasses.Checked = Options.MiscOptions.UseNullableEnumsForInstancesNotConvertedToClasses;
        chkCopyNonCodeFiles.Checked = Options.Instance.CopyNonCodeFiles;
        chkPromoteTypesToPublic.Checked = Options.MiscOptions.PromoteTypesToPublic;
        chkPromoteNonPrivateInstanceMethodsToPublic.Checked = Options.MiscOptions.PromoteNonPrivateInstanceMethodsToPublic;
        chkStringsWithEscapedCharsToVerbatimStrings.Checked = Options.MiscOptions.StringsWithEscapedCharsToVerbatimStrings;
        chkFunctionalInterfacesToDelegates.Checked = Options.MiscOptions.FunctionalInterfacesToDelegates;
        chkPromoteNestedClassPrivateMembersToInternal.Checked = Options.MiscOptions.PromoteNestedClassPrivateMembersToInternal;
        chkConvertGenericTypeArgsToPrimitiveTypes.Checked = Options.ConversionOptions.ConvertGenericTypeArgsToPrimitiveTypes;
        chkAddUsingStatementsToMinimizeNamespaceReferences.Checked = Options.MiscOptions.AddUsingStatementsToMinimizeNamespaceReferences;
        chkAssumeImportJavaUtilForSnippetConversions.Checked = Options.ConversionOptions.AssumeImportJavaUtilForSnippetConversions;
        chkAssumeImportJavaUtilConcurrentForSnippetConversions.Checked = Options.ConversionOptions.AssumeImportJavaUtilConcurrentForSnippetConversions;
        chkAssumeImportJavaUtilFunctionForSnippetConversions.Checked = Options.ConversionOptions.AssumeImportJavaUtilFunctionForSnippetConversions;
        chkAssumeImportJavaUtilStreamForSnippetConversions.Checked = Options.ConversionOptions.AssumeImportJavaUtilStreamForSnippetConversions;
        chkAllowExtendedInterfaceMethods.Checked = Options.MiscOptions.AllowExtendedInterfaceMethods;
        chkCSharpInParams.Checked = Options.MiscOptions.CSharpInParams;
        chkUseTargetTypedNew.Checked = Options.ConvertStringOption.UseTargetTypedNew;
        chkPlaceExistingUsingStatementsAtTop.Checked = Options.MiscOptions.PlaceExistingUsingStatementsAtTop;
        chkUnsignedShift.Checked = Options.MiscOptions.UnsignedShift;

        txtDefaultNamespaceIfPackageMissing.Text = Options.MiscOptions.DefaultNamespaceIfPackageMissing;
        txtIgnoreImports.Text = Options.ConversionOptions.IgnoreImportsForCSharp;
    }

    protected override void OnHelpButtonClicked(System.ComponentModel.CancelEventArgs e)
    {
        base.OnHelpButtonClicked(e);

        Program.ShowHelp("misc-options");

        e.Cancel = true;
    }

    private void cmdOK_Click(object sender, EventArgs e)
    {
        if (!Options.Instance.ValidIdentifier(txtConflictRenamingTag.Text.Trim()))
        {
            MyMessageBox.ShowDialog(this, "Enter a conflict renaming tag.");
            txtConflictRenamingTag.Focus();
            return;
        }

        Options.Instance.ConflictClassNameTag = txtConflictRenamingTag.Text.Trim();
        Options.Instance.IsConflictClassNameTagSuffix = optConflictRenamingSuffix.Checked;

        if (optVerbatimStrings.Checked)
            Options.ConvertStringOption.ConvertType = ConvertString.VerbatimString;
        else
            Options.ConvertStringOption.ConvertType = ConvertString.RawStringLiteral;

        Options.MiscOptions.ConvertComplexEnumsToClasses = chkConvertComplexEnumsToClasses.Checked;
        Options.MiscOptions.UseNullableEnumsForInstancesNotConvertedToClasses = chkUseNullableEnumsForInstancesNotConvertedToClasses.Checked;
        Options.Instance.CopyNonCodeFiles = chkCopyNonCodeFiles.Checked;
        Options.MiscOptions.PromoteTypesToPublic = chkPromoteTypesToPublic.Checked;
        Options.MiscOptions.PromoteNonPrivateInstanceMethodsToPublic = chkPromoteNonPrivateInstanceMethodsToPublic.Checked;
        Options.MiscOptions.StringsWithEscapedCharsToVerbatimStrings = chkStringsWithEscapedCharsToVerbatimStrings.Checked;
        Options.MiscOptions.FunctionalInterfacesToDelegates = chkFunctionalInterfacesToDelegates.Checked;
        Options.MiscOptions.PromoteNestedClassPrivateMembersToInternal = chkPromoteNestedClassPrivateMembersToInternal.Checked;
        Options.ConversionOptions.ConvertGenericTypeArgsToPrimitiveTypes = chkConvertGenericTypeArgsToPrimitiveTypes.Checked;
        Options.MiscOptions.AddUsingStatementsToMinimizeNamespaceReferences = chkAddUsingStatementsToMinimizeNamespaceReferences.Checked;
        Options.ConversionOptions.AssumeImportJavaUtilForSnippetConversions = chkAssumeImportJavaUtilForSnippetConversions.Checked;
        Options.ConversionOptions.AssumeImportJavaUtilConcurrentForSnippetConversions = chkAssumeImportJavaUtilConcurrentForSnippetConversions.Checked;
        Options.ConversionOptions.AssumeImportJavaUtilFunctionForSnippetConversions = chkAssumeImportJavaUtilFunctionForSnippetConversions.Checked;
        Options.ConversionOptions.AssumeImportJavaUtilStreamForSnippetConversions = chkAssumeImportJavaUtilStreamForSnippetConversions.Checked;
        Options.MiscOptions.AllowExtendedInterfaceMethods = chkAllowExtendedInterfaceMethods.Checked;
        Options.MiscOptions.CSharpInParams = chkCSharpInParams.Checked;
        Options.ConvertStringOption.UseTargetTypedNew = chkUseTargetTypedNew.Checked;
        Options.MiscOptions.PlaceExistingUsingStatementsAtTop = chkPlaceExistingUsingStatementsAtTop.Checked;
        Options.MiscOptions.UnsignedShift = chkUnsignedShift.Checked;

        Options.MiscOptions.DefaultNamespaceIfPackageMissing = txtDefaultNamespaceIfPackageMissing.Text.Trim();
        Options.ConversionOptions.IgnoreImportsForCSharp = txtIgnoreImports.Text.Trim();
        DialogResult = System.Windows.Forms.DialogResult.OK;
        Close();
    }

    private void cmdCancel_Click(object sender, EventArgs e)
    {
        Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkUnsignedShift = new System.Windows.Forms.CheckBox();
            this.chkAssumeImportJavaUtilStreamForSnippetConversions = new System.Windows.Forms.CheckBox();
            this.chkAssumeImportJavaUtilFunctionForSnippetConversions = new System.Windows.Forms.CheckBox();
            this.chkAssumeImportJavaUtilConcurrentForSnippetConversions = new System.Windows.Forms.CheckBox();
            this.chkUseTargetTypedNew = new System.Windows.Forms.CheckBox();
            this.chkPlaceExistingUsingStatementsAtTop = new System.Windows.Forms.CheckBox();
            this.chkCopyNonCodeFiles = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkConvertComplexEnumsToClasses = new System.Windows.Forms.CheckBox();
            this.chkUseNullableEnumsForInstancesNotConvertedToClasses = new System.Windows.Forms.CheckBox();
            this.chkPromoteNestedClassPrivateMembersToInternal = new System.Windows.Forms.CheckBox();
            this.txtIgnoreImports = new System.Windows.Forms.TextBox();
            this.lblIgnoreImports = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.optConflictRenamingPrefix = new System.Windows.Forms.RadioButton();
            this.optConflictRenamingSuffix = new System.Windows.Forms.RadioButton();
            this.txtConflictRenamingTag = new System.Windows.Forms.TextBox();
            this.chkCSharpInParams = new System.Windows.Forms.CheckBox();
            this.chkAllowExtendedInterfaceMethods = new System.Windows.Forms.CheckBox();
            this.chkAssumeImportJavaUtilForSnippetConversions = new System.Windows.Forms.CheckBox();
            this.chkStringsWithEscapedCharsToVerbatimStrings = new System.Windows.Forms.CheckBox();
            this.txtDefaultNamespaceIfPackageMissing = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.chkConvertGenericTypeArgsToPrimitiveTypes = new System.Windows.Forms.CheckBox();
            this.chkAddUsingStatementsToMinimizeNamespaceReferences = new System.Windows.Forms.CheckBox();
            this.chkFunctionalInterfacesToDelegates = new System.Windows.Forms.CheckBox();
            this.chkPromoteNonPrivateInstanceMethodsToPublic = new System.Windows.Forms.CheckBox();
            this.chkPromoteTypesToPublic = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.optRawStringLiterals = new System.Windows.Forms.RadioButton();
            this.optVerbatimStrings = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(745, 626);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(100, 32);
            this.cmdCancel.TabIndex = 30;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(640, 626);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(100, 32);
            this.cmdOK.TabIndex = 29;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.chkUnsignedShift);
            this.panel1.Controls.Add(this.chkAssumeImportJavaUtilStreamForSnippetConversions);
            this.panel1.Controls.Add(this.chkAssumeImportJavaUtilFunctionForSnippetConversions);
            this.panel1.Controls.Add(this.chkAssumeImportJavaUtilConcurrentForSnippetConversions);
            this.panel1.Controls.Add(this.chkUseTargetTypedNew);
            this.panel1.Controls.Add(this.chkPlaceExistingUsingStatementsAtTop);
            this.panel1.Controls.Add(this.chkCopyNonCodeFiles);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.chkPromoteNestedClassPrivateMembersToInternal);
            this.panel1.Controls.Add(this.txtIgnoreImports);
            this.panel1.Controls.Add(this.lblIgnoreImports);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.chkCSharpInParams);
            this.panel1.Controls.Add(this.chkAllowExtendedInterfaceMethods);
            this.panel1.Controls.Add(this.chkAssumeImportJavaUtilForSnippetConversions);
            this.panel1.Controls.Add(this.chkStringsWithEscapedCharsToVerbatimStrings);
            this.panel1.Controls.Add(this.txtDefaultNamespaceIfPackageMissing);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.chkConvertGenericTypeArgsToPrimitiveTypes);
            this.panel1.Controls.Add(this.chkAddUsingStatementsToMinimizeNamespaceReferences);
            this.panel1.Controls.Add(this.chkFunctionalInterfacesToDelegates);
            this.panel1.Controls.Add(this.chkPromoteNonPrivateInstanceMethodsToPublic);
            this.panel1.Controls.Add(this.chkPromoteTypesToPublic);
            this.panel1.Location = new System.Drawing.Point(15, 15);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(830, 600);
            this.panel1.TabIndex = 0;
            // 
            // chkUnsignedShift
            // 
            this.chkUnsignedShift.Location = new System.Drawing.Point(12, 672);
            this.chkUnsignedShift.Name = "chkUnsignedShift";
            this.chkUnsignedShift.Size = new System.Drawing.Size(624, 24);
            this.chkUnsignedShift.TabIndex = 52;
            this.chkUnsignedShift.Text = "Convert Java unsigned shift operator to C#11 unsigned shift operator";
            this.chkUnsignedShift.UseVisualStyleBackColor = true;
            // 
            // chkAssumeImportJavaUtilStreamForSnippetConversions
            // 
            this.chkAssumeImportJavaUtilStreamForSnippetConversions.Location = new System.Drawing.Point(12, 547);
            this.chkAssumeImportJavaUtilStreamForSnippetConversions.Name = "chkAssumeImportJavaUtilStreamForSnippetConversions";
            this.chkAssumeImportJavaUtilStreamForSnippetConversions.Size = new System.Drawing.Size(605, 24);
            this.chkAssumeImportJavaUtilStreamForSnippetConversions.TabIndex = 47;
            this.chkAssumeImportJavaUtilStreamForSnippetConversions.Text = "Assume \'import java.util.stream.*\' for snippet conversions";
            this.chkAssumeImportJavaUtilStreamForSnippetConversions.UseVisualStyleBackColor = true;
            // 
            // chkAssumeImportJavaUtilFunctionForSnippetConversions
            // 
            this.chkAssumeImportJavaUtilFunctionForSnippetConversions.Location = new System.Drawing.Point(12, 522);
            this.chkAssumeImportJavaUtilFunctionForSnippetConversions.Name = "chkAssumeImportJavaUtilFunctionForSnippetConversions";
            this.chkAssumeImportJavaUtilFunctionForSnippetConversions.Size = new System.Drawing.Size(605, 24);
            this.chkAssumeImportJavaUtilFunctionForSnippetConversions.TabIndex = 46;
            this.chkAssumeImportJavaUtilFunctionForSnippetConversions.Text = "Assume \'import java.util.function.*\' for snippet conversions";
            this.chkAssumeImportJavaUtilFunctionForSnippetConversions.UseVisualStyleBackColor = true;
            // 
            // chkAssumeImportJavaUtilConcurrentForSnippetConversions
            // 
            this.chkAssumeImportJavaUtilConcurrentForSnippetConversions.Location = new System.Drawing.Point(12, 497);
            this.chkAssumeImportJavaUtilConcurrentForSnippetConversions.Name = "chkAssumeImportJavaUtilConcurrentForSnippetConversions";
            this.chkAssumeImportJavaUtilConcurrentForSnippetConversions.Size = new System.Drawing.Size(605, 24);
            this.chkAssumeImportJavaUtilConcurrentForSnippetConversions.TabIndex = 45;
            this.chkAssumeImportJavaUtilConcurrentForSnippetConversions.Text = "Assume \'import java.util.concurrent.*\' for snippet conversions";
            this.chkAssumeImportJavaUtilConcurrentForSnippetConversions.UseVisualStyleBackColor = true;
            // 
            // chkUseTargetTypedNew
            // 
            this.chkUseTargetTypedNew.Location = new System.Drawing.Point(12, 647);
            this.chkUseTargetTypedNew.Name = "chkUseTargetTypedNew";
            this.chkUseTargetTypedNew.Size = new System.Drawing.Size(624, 24);
            this.chkUseTargetTypedNew.TabIndex = 51;
            this.chkUseTargetTypedNew.Text = "Use target-typed new in field and local variable declarations";
            this.chkUseTargetTypedNew.UseVisualStyleBackColor = true;
            // 
            // chkPlaceExistingUsingStatementsAtTop
            // 
            this.chkPlaceExistingUsingStatementsAtTop.Location = new System.Drawing.Point(12, 622);
            this.chkPlaceExistingUsingStatementsAtTop.Name = "chkPlaceExistingUsingStatementsAtTop";
            this.chkPlaceExistingUsingStatementsAtTop.Size = new System.Drawing.Size(763, 24);
            this.chkPlaceExistingUsingStatementsAtTop.TabIndex = 50;
            this.chkPlaceExistingUsingStatementsAtTop.Text = "Place \'using\' statements converted from existing \'import\' statements at the top of" +
    " files";
            this.chkPlaceExistingUsingStatementsAtTop.UseVisualStyleBackColor = true;
            // 
            // chkCopyNonCodeFiles
            // 
            this.chkCopyNonCodeFiles.Location = new System.Drawing.Point(12, 272);
            this.chkCopyNonCodeFiles.Name = "chkCopyNonCodeFiles";
            this.chkCopyNonCodeFiles.Size = new System.Drawing.Size(426, 24);
            this.chkCopyNonCodeFiles.TabIndex = 3;
            this.chkCopyNonCodeFiles.Text = "Copy non-code files in folder conversions";
            this.chkCopyNonCodeFiles.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkConvertComplexEnumsToClasses);
            this.groupBox2.Controls.Add(this.chkUseNullableEnumsForInstancesNotConvertedToClasses);
            this.groupBox2.Location = new System.Drawing.Point(12, 166);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(591, 90);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Enum conversion";
            // 
            // chkConvertComplexEnumsToClasses
            // 
            this.chkConvertComplexEnumsToClasses.Location = new System.Drawing.Point(30, 30);
            this.chkConvertComplexEnumsToClasses.Name = "chkConvertComplexEnumsToClasses";
            this.chkConvertComplexEnumsToClasses.Size = new System.Drawing.Size(349, 24);
            this.chkConvertComplexEnumsToClasses.TabIndex = 0;
            this.chkConvertComplexEnumsToClasses.Text = "Convert complex enums to classes";
            this.chkConvertComplexEnumsToClasses.UseMnemonic = false;
            this.chkConvertComplexEnumsToClasses.UseVisualStyleBackColor = true;
            // 
            // chkUseNullableEnumsForInstancesNotConvertedToClasses
            // 
            this.chkUseNullableEnumsForInstancesNotConvertedToClasses.Location = new System.Drawing.Point(30, 55);
            this.chkUseNullableEnumsForInstancesNotConvertedToClasses.Name = "chkUseNullableEnumsForInstancesNotConvertedToClasses";
            this.chkUseNullableEnumsForInstancesNotConvertedToClasses.Size = new System.Drawing.Size(555, 24);
            this.chkUseNullableEnumsForInstancesNotConvertedToClasses.TabIndex = 1;
            this.chkUseNullableEnumsForInstancesNotConvertedToClasses.Text = "Use nullable enums for instances of enums not converted to classes";
            this.chkUseNullableEnumsForInstancesNotConvertedToClasses.UseMnemonic = false;
            this.chkUseNullableEnumsForInstancesNotConvertedToClasses.UseVisualStyleBackColor = true;
            // 
            // chkPromoteNestedClassPrivateMembersToInternal
            // 
            this.chkPromoteNestedClassPrivateMembersToInternal.Location = new System.Drawing.Point(12, 347);
            this.chkPromoteNestedClassPrivateMembersToInternal.Name = "chkPromoteNestedClassPrivateMembersToInternal";
            this.chkPromoteNestedClassPrivateMembersToInternal.Size = new System.Drawing.Size(533, 24);
            this.chkPromoteNestedClassPrivateMembersToInternal.TabIndex = 39;
            this.chkPromoteNestedClassPrivateMembersToInternal.Text = "Promote nested class private members to internal access";
            this.chkPromoteNestedClassPrivateMembersToInternal.UseMnemonic = false;
            this.chkPromoteNestedClassPrivateMembersToInternal.UseVisualStyleBackColor = true;
            // 
            // txtIgnoreImports
            // 
            this.txtIgnoreImports.Location = new System.Drawing.Point(622, 739);
            this.txtIgnoreImports.Name = "txtIgnoreImports";
            this.txtIgnoreImports.Size = new System.Drawing.Size(175, 22);
            this.txtIgnoreImports.TabIndex = 56;
            // 
            // lblIgnoreImports
            // 
            this.lblIgnoreImports.Location = new System.Drawing.Point(12, 741);
            this.lblIgnoreImports.Name = "lblIgnoreImports";
            this.lblIgnoreImports.Size = new System.Drawing.Size(605, 35);
            this.lblIgnoreImports.TabIndex = 55;
            this.lblIgnoreImports.Text = "Omit conversion of \'import\' statements starting with (delimit with semi-colons)";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.optConflictRenamingPrefix);
            this.groupBox1.Controls.Add(this.optConflictRenamingSuffix);
            this.groupBox1.Controls.Add(this.txtConflictRenamingTag);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(342, 65);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Renaming tag for code element conflicts";
            // 
            // optConflictRenamingPrefix
            // 
            this.optConflictRenamingPrefix.Location = new System.Drawing.Point(239, 30);
            this.optConflictRenamingPrefix.Name = "optConflictRenamingPrefix";
            this.optConflictRenamingPrefix.Size = new System.Drawing.Size(97, 24);
            this.optConflictRenamingPrefix.TabIndex = 2;
            this.optConflictRenamingPrefix.Text = "Prefix";
            this.optConflictRenamingPrefix.UseVisualStyleBackColor = true;
            // 
            // optConflictRenamingSuffix
            // 
            this.optConflictRenamingSuffix.Checked = true;
            this.optConflictRenamingSuffix.Location = new System.Drawing.Point(144, 30);
            this.optConflictRenamingSuffix.Name = "optConflictRenamingSuffix";
            this.optConflictRenamingSuffix.Size = new System.Drawing.Size(87, 24);
            this.optConflictRenamingSuffix.TabIndex = 1;
            this.optConflictRenamingSuffix.TabStop = true;
            this.optConflictRenamingSuffix.Text = "Suffix";
            this.optConflictRenamingSuffix.UseVisualStyleBackColor = true;
            // 
            // txtConflictRenamingTag
            // 
            this.txtConflictRenamingTag.Location = new System.Drawing.Point(30, 30);
            this.txtConflictRenamingTag.Name = "txtConflictRenamingTag";
            this.txtConflictRenamingTag.Size = new System.Drawing.Size(86, 22);
            this.txtConflictRenamingTag.TabIndex = 0;
            // 
            // chkCSharpInParams
            // 
            this.chkCSharpInParams.Location = new System.Drawing.Point(12, 597);
            this.chkCSharpInParams.Name = "chkCSharpInParams";
            this.chkCSharpInParams.Size = new System.Drawing.Size(509, 24);
            this.chkCSharpInParams.TabIndex = 49;
            this.chkCSharpInParams.Text = "Convert Java \'final\' parameters to C# \'in\' parameters";
            this.chkCSharpInParams.UseVisualStyleBackColor = true;
            // 
            // chkAllowExtendedInterfaceMethods
            // 
            this.chkAllowExtendedInterfaceMethods.Location = new System.Drawing.Point(12, 572);
            this.chkAllowExtendedInterfaceMethods.Name = "chkAllowExtendedInterfaceMethods";
            this.chkAllowExtendedInterfaceMethods.Size = new System.Drawing.Size(734, 24);
            this.chkAllowExtendedInterfaceMethods.TabIndex = 48;
            this.chkAllowExtendedInterfaceMethods.Text = "Allow C# extended interfaces";
            this.chkAllowExtendedInterfaceMethods.UseVisualStyleBackColor = true;
            // 
            // chkAssumeImportJavaUtilForSnippetConversions
            // 
            this.chkAssumeImportJavaUtilForSnippetConversions.Location = new System.Drawing.Point(12, 472);
            this.chkAssumeImportJavaUtilForSnippetConversions.Name = "chkAssumeImportJavaUtilForSnippetConversions";
            this.chkAssumeImportJavaUtilForSnippetConversions.Size = new System.Drawing.Size(493, 24);
            this.chkAssumeImportJavaUtilForSnippetConversions.TabIndex = 44;
            this.chkAssumeImportJavaUtilForSnippetConversions.Text = "Assume \'import java.util.*\' for snippet conversions";
            this.chkAssumeImportJavaUtilForSnippetConversions.UseVisualStyleBackColor = true;
            // 
            // chkStringsWithEscapedCharsToVerbatimStrings
            // 
            this.chkStringsWithEscapedCharsToVerbatimStrings.Location = new System.Drawing.Point(12, 447);
            this.chkStringsWithEscapedCharsToVerbatimStrings.Name = "chkStringsWithEscapedCharsToVerbatimStrings";
            this.chkStringsWithEscapedCharsToVerbatimStrings.Size = new System.Drawing.Size(654, 24);
            this.chkStringsWithEscapedCharsToVerbatimStrings.TabIndex = 43;
            this.chkStringsWithEscapedCharsToVerbatimStrings.Text = "Convert strings with escaped characters to verbatim strings";
            this.chkStringsWithEscapedCharsToVerbatimStrings.UseVisualStyleBackColor = true;
            // 
            // txtDefaultNamespaceIfPackageMissing
            // 
            this.txtDefaultNamespaceIfPackageMissing.Location = new System.Drawing.Point(622, 705);
            this.txtDefaultNamespaceIfPackageMissing.Name = "txtDefaultNamespaceIfPackageMissing";
            this.txtDefaultNamespaceIfPackageMissing.Size = new System.Drawing.Size(175, 22);
            this.txtDefaultNamespaceIfPackageMissing.TabIndex = 54;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(12, 707);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(489, 20);
            this.label8.TabIndex = 53;
            this.label8.Text = "Default namespace if package statement is missing";
            // 
            // chkConvertGenericTypeArgsToPrimitiveTypes
            // 
            this.chkConvertGenericTypeArgsToPrimitiveTypes.Location = new System.Drawing.Point(12, 422);
            this.chkConvertGenericTypeArgsToPrimitiveTypes.Name = "chkConvertGenericTypeArgsToPrimitiveTypes";
            this.chkConvertGenericTypeArgsToPrimitiveTypes.Size = new System.Drawing.Size(748, 24);
            this.chkConvertGenericTypeArgsToPrimitiveTypes.TabIndex = 42;
            this.chkConvertGenericTypeArgsToPrimitiveTypes.Text = "Convert generic type arguments of Java \'wrapper\' types (e.g., Integer) to primitiv" +
    "e types";
            this.chkConvertGenericTypeArgsToPrimitiveTypes.UseMnemonic = false;
            this.chkConvertGenericTypeArgsToPrimitiveTypes.UseVisualStyleBackColor = true;
            // 
            // chkAddUsingStatementsToMinimizeNamespaceReferences
            // 
            this.chkAddUsingStatementsToMinimizeNamespaceReferences.Location = new System.Drawing.Point(12, 397);
            this.chkAddUsingStatementsToMinimizeNamespaceReferences.Name = "chkAddUsingStatementsToMinimizeNamespaceReferences";
            this.chkAddUsingStatementsToMinimizeNamespaceReferences.Size = new System.Drawing.Size(548, 24);
            this.chkAddUsingStatementsToMinimizeNamespaceReferences.TabIndex = 41;
            this.chkAddUsingStatementsToMinimizeNamespaceReferences.Text = "Add \'using\' statements to minimize namespace references";
            this.chkAddUsingStatementsToMinimizeNamespaceReferences.UseVisualStyleBackColor = true;
            // 
            // chkFunctionalInterfacesToDelegates
            // 
            this.chkFunctionalInterfacesToDelegates.Location = new System.Drawing.Point(12, 372);
            this.chkFunctionalInterfacesToDelegates.Name = "chkFunctionalInterfacesToDelegates";
            this.chkFunctionalInterfacesToDelegates.Size = new System.Drawing.Size(489, 24);
            this.chkFunctionalInterfacesToDelegates.TabIndex = 40;
            this.chkFunctionalInterfacesToDelegates.Text = "Convert Java functional interfaces to C# delegates";
            this.chkFunctionalInterfacesToDelegates.UseVisualStyleBackColor = true;
            // 
            // chkPromoteNonPrivateInstanceMethodsToPublic
            // 
            this.chkPromoteNonPrivateInstanceMethodsToPublic.Location = new System.Drawing.Point(12, 322);
            this.chkPromoteNonPrivateInstanceMethodsToPublic.Name = "chkPromoteNonPrivateInstanceMethodsToPublic";
            this.chkPromoteNonPrivateInstanceMethodsToPublic.Size = new System.Drawing.Size(521, 24);
            this.chkPromoteNonPrivateInstanceMethodsToPublic.TabIndex = 38;
            this.chkPromoteNonPrivateInstanceMethodsToPublic.Text = "Promote non-private instance methods to public access";
            this.chkPromoteNonPrivateInstanceMethodsToPublic.UseMnemonic = false;
            this.chkPromoteNonPrivateInstanceMethodsToPublic.UseVisualStyleBackColor = true;
            // 
            // chkPromoteTypesToPublic
            // 
            this.chkPromoteTypesToPublic.Location = new System.Drawing.Point(12, 297);
            this.chkPromoteTypesToPublic.Name = "chkPromoteTypesToPublic";
            this.chkPromoteTypesToPublic.Size = new System.Drawing.Size(396, 24);
            this.chkPromoteTypesToPublic.TabIndex = 4;
            this.chkPromoteTypesToPublic.Text = "Promote types to public access";
            this.chkPromoteTypesToPublic.UseMnemonic = false;
            this.chkPromoteTypesToPublic.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.optRawStringLiterals);
            this.groupBox3.Controls.Add(this.optVerbatimStrings);
            this.groupBox3.Location = new System.Drawing.Point(12, 89);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(461, 65);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Conversion of Java text blocks";
            // 
            // optRawStringLiterals
            // 
            this.optRawStringLiterals.Location = new System.Drawing.Point(230, 30);
            this.optRawStringLiterals.Name = "optRawStringLiterals";
            this.optRawStringLiterals.Size = new System.Drawing.Size(218, 24);
            this.optRawStringLiterals.TabIndex = 1;
            this.optRawStringLiterals.Text = "C#11 raw string literals";
            this.optRawStringLiterals.UseVisualStyleBackColor = true;
            // 
            // optVerbatimStrings
            // 
            this.optVerbatimStrings.Checked = true;
            this.optVerbatimStrings.Location = new System.Drawing.Point(30, 30);
            this.optVerbatimStrings.Name = "optVerbatimStrings";
            this.optVerbatimStrings.Size = new System.Drawing.Size(182, 24);
            this.optVerbatimStrings.TabIndex = 0;
            this.optVerbatimStrings.TabStop = true;
            this.optVerbatimStrings.Text = "Verbatim strings";
            this.optVerbatimStrings.UseVisualStyleBackColor = true;
            // 
            // frmMiscOptions
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(857, 669);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMiscOptions";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "<set at runtime>";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

    }
}
