internal class frmMiscOptions : BaseForm
{
	public frmMiscOptions()
	{
		InitializeComponent();
		this.Text = "Miscellaneous Options";

		txtConflictRenamingTag.Text = Options.General.ConflictRenamingTag;
		txtConflictRenamingTag.SelectionStart = 0;
		if (Options.General.ConflictRenamingAsSuffix)
		{
			optConflictRenamingSuffix.Checked = true;
		}
		else
		{
			optConflictRenamingPrefix.Checked = true;
		}

		chkConvertComplexEnumsToClasses.Checked = Options.Declarations.ConvertComplexEnumsToClasses;
		chkUseNullableEnumsForInstancesNotConvertedToClasses.Checked = Options.Declarations.UseNullableEnums;
		chkCopyNonCodeFilesInFolderConversions.Checked = Options.General.CopyNonCodeFiles;
		chkPromoteTypesToPublic.Checked = Options.Declarations.PromoteTypesToPublic;
		chkPromoteNonPrivateInstanceMethodsToPublic.Checked = Options.Declarations.PromoteNonPrivateInstanceMethodsToPublic;
		chkPromoteNestedClassPrivateMembersToInternal.Checked = Options.Declarations.PromoteNestedClassPrivateMembersToInternal;
		chkFunctionalInterfacesToDelegates.Checked = Options.Declarations.FunctionalInterfacesToDelegates;
		chkAddUsingStatementsToMinimizeNamespaceReferences.Checked = Options.Declarations.AddUsingStatementsToMinimizeNamespaceReferences;
		chkConvertGenericTypeArgsToPrimitiveTypes.Checked = Options.Conversion.ConvertGenericTypeArgsToPrimitiveTypes;
		chkVerbatimStrings.Checked = Options.CSharp.VerbatimStrings;
		chkAssumeImportJavaUtilForSnippetConversions.Checked = Options.Conversion.AssumeImportJavaUtil;
		chkAssumeImportJavaUtilConcurrentForSnippetConversions.Checked = Options.Conversion.AssumeImportJavaUtilConcurrent;
		chkAssumeImportJavaUtilFunctionForSnippetConversions.Checked = Options.Conversion.AssumeImportJavaUtilFunction;
		chkAssumeImportJavaUtilStreamForSnippetConversions.Checked = Options.Conversion.AssumeImportJavaUtilStream;
		chkAllowExtendedInterfaceMethods.Checked = Options.CSharp.AllowExtendedInterfaceMethods;
		chkCSharpInParams.Checked = Options.CSharp.InParams;
		chkPlaceExistingUsingStatementsAtTop.Checked = Options.CSharp.PlaceExistingUsingStatementsAtTop;
		chkUseTargetTypedNew.Checked = Options.Language.UseTargetTypedNew;
		txtDefaultNamespaceIfPackageMissing.Text = Options.Declarations.DefaultNamespaceIfPackageMissing;
		txtIgnoreImports.Text = Options.Conversion.IgnoreImports;
	}

	protected override void OnHelpButtonClicked(System.ComponentModel.CancelEventArgs e)
	{
		base.OnHelpButtonClicked(e);
		HelpViewer.ShowTopic("misc-options");
		e.Cancel = true;
	}

	private void cmdOK_Click(object sender, System.EventArgs e)
	{
		if (Options.General.IsValidConflictRenamingTag(txtConflictRenamingTag.Text.Trim()))
		{
			Options.General.ConflictRenamingTag = txtConflictRenamingTag.Text.Trim();
			Options.General.ConflictRenamingAsSuffix = optConflictRenamingSuffix.Checked;
		}
		else
		{
			Messages.Show(this, "Enter a conflict renaming tag.");
			txtConflictRenamingTag.Focus();
			return;
		}

		Options.Declarations.ConvertComplexEnumsToClasses = chkConvertComplexEnumsToClasses.Checked;
		Options.Declarations.UseNullableEnums = chkUseNullableEnumsForInstancesNotConvertedToClasses.Checked;
		Options.General.CopyNonCodeFiles = chkCopyNonCodeFilesInFolderConversions.Checked;
		Options.Declarations.PromoteTypesToPublic = chkPromoteTypesToPublic.Checked;
		Options.Declarations.PromoteNonPrivateInstanceMethodsToPublic = chkPromoteNonPrivateInstanceMethodsToPublic.Checked;
		Options.Declarations.PromoteNestedClassPrivateMembersToInternal = chkPromoteNestedClassPrivateMembersToInternal.Checked;
		Options.Declarations.FunctionalInterfacesToDelegates = chkFunctionalInterfacesToDelegates.Checked;
		Options.Declarations.AddUsingStatementsToMinimizeNamespaceReferences = chkAddUsingStatementsToMinimizeNamespaceReferences.Checked;
		Options.Conversion.ConvertGenericTypeArgsToPrimitiveTypes = chkConvertGenericTypeArgsToPrimitiveTypes.Checked;
		Options.CSharp.VerbatimStrings = chkVerbatimStrings.Checked;
		Options.Conversion.AssumeImportJavaUtil = chkAssumeImportJavaUtilForSnippetConversions.Checked;
		Options.Conversion.AssumeImportJavaUtilConcurrent = chkAssumeImportJavaUtilConcurrentForSnippetConversions.Checked;
		Options.Conversion.AssumeImportJavaUtilFunction = chkAssumeImportJavaUtilFunctionForSnippetConversions.Checked;
		Options.Conversion.AssumeImportJavaUtilStream = chkAssumeImportJavaUtilStreamForSnippetConversions.Checked;
		Options.CSharp.AllowExtendedInterfaceMethods = chkAllowExtendedInterfaceMethods.Checked;
		Options.CSharp.InParams = chkCSharpInParams.Checked;
		Options.CSharp.PlaceExistingUsingStatementsAtTop = chkPlaceExistingUsingStatementsAtTop.Checked;
		Options.Language.UseTargetTypedNew = chkUseTargetTypedNew.Checked;
		Options.Declarations.DefaultNamespaceIfPackageMissing = txtDefaultNamespaceIfPackageMissing.Text.Trim();
		Options.Conversion.IgnoreImports = txtIgnoreImports.Text.Trim();

		DialogResult = System.Windows.Forms.DialogResult.OK;
		Close();
	}

	private void cmdCancel_Click(object sender, System.EventArgs e)
	{
		Close();
	}

	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components;

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
        this.cmdCancel = new System.Windows.Forms.Button();
        this.cmdOK = new System.Windows.Forms.Button();
        this.panel1 = new System.Windows.Forms.Panel();
        this.chkAssumeImportJavaUtilStreamForSnippetConversions = new System.Windows.Forms.CheckBox();
        this.chkAssumeImportJavaUtilFunctionForSnippetConversions = new System.Windows.Forms.CheckBox();
        this.chkAssumeImportJavaUtilConcurrentForSnippetConversions = new System.Windows.Forms.CheckBox();
        this.chkUseTargetTypedNew = new System.Windows.Forms.CheckBox();
        this.chkPlaceExistingUsingStatementsAtTop = new System.Windows.Forms.CheckBox();
        this.chkCopyNonCodeFilesInFolderConversions = new System.Windows.Forms.CheckBox();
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
        this.chkVerbatimStrings = new System.Windows.Forms.CheckBox();
        this.label8 = new System.Windows.Forms.Label();
        this.chkConvertGenericTypeArgsToPrimitiveTypes = new System.Windows.Forms.CheckBox();
        this.chkAddUsingStatementsToMinimizeNamespaceReferences = new System.Windows.Forms.CheckBox();
        this.chkFunctionalInterfacesToDelegates = new System.Windows.Forms.CheckBox();
        this.chkPromoteNonPrivateInstanceMethodsToPublic = new System.Windows.Forms.CheckBox();
        this.chkPromoteTypesToPublic = new System.Windows.Forms.CheckBox();
        this.txtDefaultNamespaceIfPackageMissing = new System.Windows.Forms.TextBox();
        this.panel1.SuspendLayout();
        this.groupBox2.SuspendLayout();
        this.groupBox1.SuspendLayout();
        this.SuspendLayout();
        // 
        // cmdCancel
        // 
        this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cmdCancel.Location = new System.Drawing.Point(755, 626);
        this.cmdCancel.Name = "cmdCancel";
        this.cmdCancel.Size = new System.Drawing.Size(90, 32);
        this.cmdCancel.TabIndex = 30;
        this.cmdCancel.Text = "Cancel";
        this.cmdCancel.UseVisualStyleBackColor = true;
        this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
        // 
        // cmdOK
        // 
        this.cmdOK.Location = new System.Drawing.Point(660, 626);
        this.cmdOK.Name = "cmdOK";
        this.cmdOK.Size = new System.Drawing.Size(90, 32);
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
        this.panel1.Controls.Add(this.chkAssumeImportJavaUtilStreamForSnippetConversions);
        this.panel1.Controls.Add(this.chkAssumeImportJavaUtilFunctionForSnippetConversions);
        this.panel1.Controls.Add(this.chkAssumeImportJavaUtilConcurrentForSnippetConversions);
        this.panel1.Controls.Add(this.chkUseTargetTypedNew);
        this.panel1.Controls.Add(this.chkPlaceExistingUsingStatementsAtTop);
        this.panel1.Controls.Add(this.chkCopyNonCodeFilesInFolderConversions);
        this.panel1.Controls.Add(this.groupBox2);
        this.panel1.Controls.Add(this.chkPromoteNestedClassPrivateMembersToInternal);
        this.panel1.Controls.Add(this.txtIgnoreImports);
        this.panel1.Controls.Add(this.lblIgnoreImports);
        this.panel1.Controls.Add(this.groupBox1);
        this.panel1.Controls.Add(this.chkCSharpInParams);
        this.panel1.Controls.Add(this.chkAllowExtendedInterfaceMethods);
        this.panel1.Controls.Add(this.chkAssumeImportJavaUtilForSnippetConversions);
        this.panel1.Controls.Add(this.chkVerbatimStrings);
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
        // chkAssumeImportJavaUtilStreamForSnippetConversions
        // 
        this.chkAssumeImportJavaUtilStreamForSnippetConversions.Location = new System.Drawing.Point(12, 472);
        this.chkAssumeImportJavaUtilStreamForSnippetConversions.Name = "chkAssumeImportJavaUtilStreamForSnippetConversions";
        this.chkAssumeImportJavaUtilStreamForSnippetConversions.Size = new System.Drawing.Size(605, 24);
        this.chkAssumeImportJavaUtilStreamForSnippetConversions.TabIndex = 47;
        this.chkAssumeImportJavaUtilStreamForSnippetConversions.Text = "Assume \'import java.util.stream.*\' for snippet conversions";
        this.chkAssumeImportJavaUtilStreamForSnippetConversions.UseVisualStyleBackColor = true;
        // 
        // chkAssumeImportJavaUtilFunctionForSnippetConversions
        // 
        this.chkAssumeImportJavaUtilFunctionForSnippetConversions.Location = new System.Drawing.Point(12, 447);
        this.chkAssumeImportJavaUtilFunctionForSnippetConversions.Name = "chkAssumeImportJavaUtilFunctionForSnippetConversions";
        this.chkAssumeImportJavaUtilFunctionForSnippetConversions.Size = new System.Drawing.Size(605, 24);
        this.chkAssumeImportJavaUtilFunctionForSnippetConversions.TabIndex = 46;
        this.chkAssumeImportJavaUtilFunctionForSnippetConversions.Text = "Assume \'import java.util.function.*\' for snippet conversions";
        this.chkAssumeImportJavaUtilFunctionForSnippetConversions.UseVisualStyleBackColor = true;
        // 
        // chkAssumeImportJavaUtilConcurrentForSnippetConversions
        // 
        this.chkAssumeImportJavaUtilConcurrentForSnippetConversions.Location = new System.Drawing.Point(12, 422);
        this.chkAssumeImportJavaUtilConcurrentForSnippetConversions.Name = "chkAssumeImportJavaUtilConcurrentForSnippetConversions";
        this.chkAssumeImportJavaUtilConcurrentForSnippetConversions.Size = new System.Drawing.Size(605, 24);
        this.chkAssumeImportJavaUtilConcurrentForSnippetConversions.TabIndex = 45;
        this.chkAssumeImportJavaUtilConcurrentForSnippetConversions.Text = "Assume \'import java.util.concurrent.*\' for snippet conversions";
        this.chkAssumeImportJavaUtilConcurrentForSnippetConversions.UseVisualStyleBackColor = true;
        // 
        // chkUseTargetTypedNew
        // 
        this.chkUseTargetTypedNew.Location = new System.Drawing.Point(12, 572);
        this.chkUseTargetTypedNew.Name = "chkUseTargetTypedNew";
        this.chkUseTargetTypedNew.Size = new System.Drawing.Size(624, 24);
        this.chkUseTargetTypedNew.TabIndex = 51;
        this.chkUseTargetTypedNew.Text = "Use target-typed new in field and local variable declarations";
        this.chkUseTargetTypedNew.UseVisualStyleBackColor = true;
        // 
        // chkPlaceExistingUsingStatementsAtTop
        // 
        this.chkPlaceExistingUsingStatementsAtTop.Location = new System.Drawing.Point(12, 547);
        this.chkPlaceExistingUsingStatementsAtTop.Name = "chkPlaceExistingUsingStatementsAtTop";
        this.chkPlaceExistingUsingStatementsAtTop.Size = new System.Drawing.Size(763, 24);
        this.chkPlaceExistingUsingStatementsAtTop.TabIndex = 50;
        this.chkPlaceExistingUsingStatementsAtTop.Text = "Place \'using\' statements converted from existing \'import\' statements at the top o" +
        "f files";
        this.chkPlaceExistingUsingStatementsAtTop.UseVisualStyleBackColor = true;
        // 
        // chkCopyNonCodeFilesInFolderConversions
        // 
        this.chkCopyNonCodeFilesInFolderConversions.Location = new System.Drawing.Point(12, 197);
        this.chkCopyNonCodeFilesInFolderConversions.Name = "chkCopyNonCodeFilesInFolderConversions";
        this.chkCopyNonCodeFilesInFolderConversions.Size = new System.Drawing.Size(426, 24);
        this.chkCopyNonCodeFilesInFolderConversions.TabIndex = 2;
        this.chkCopyNonCodeFilesInFolderConversions.Text = "Copy non-code files in folder conversions";
        this.chkCopyNonCodeFilesInFolderConversions.UseVisualStyleBackColor = true;
        // 
        // groupBox2
        // 
        this.groupBox2.Controls.Add(this.chkConvertComplexEnumsToClasses);
        this.groupBox2.Controls.Add(this.chkUseNullableEnumsForInstancesNotConvertedToClasses);
        this.groupBox2.Location = new System.Drawing.Point(12, 89);
        this.groupBox2.Name = "groupBox2";
        this.groupBox2.Size = new System.Drawing.Size(654, 90);
        this.groupBox2.TabIndex = 1;
        this.groupBox2.TabStop = false;
        this.groupBox2.Text = "Enum conversion";
        // 
        // chkConvertComplexEnumsToClasses
        // 
        this.chkConvertComplexEnumsToClasses.Location = new System.Drawing.Point(30, 30);
        this.chkConvertComplexEnumsToClasses.Name = "chkConvertComplexEnumsToClasses";
        this.chkConvertComplexEnumsToClasses.Size = new System.Drawing.Size(396, 24);
        this.chkConvertComplexEnumsToClasses.TabIndex = 0;
        this.chkConvertComplexEnumsToClasses.Text = "Convert complex enums to classes";
        this.chkConvertComplexEnumsToClasses.UseMnemonic = false;
        this.chkConvertComplexEnumsToClasses.UseVisualStyleBackColor = true;
        // 
        // chkUseNullableEnumsForInstancesNotConvertedToClasses
        // 
        this.chkUseNullableEnumsForInstancesNotConvertedToClasses.Location = new System.Drawing.Point(30, 55);
        this.chkUseNullableEnumsForInstancesNotConvertedToClasses.Name = "chkUseNullableEnumsForInstancesNotConvertedToClasses";
        this.chkUseNullableEnumsForInstancesNotConvertedToClasses.Size = new System.Drawing.Size(616, 24);
        this.chkUseNullableEnumsForInstancesNotConvertedToClasses.TabIndex = 1;
        this.chkUseNullableEnumsForInstancesNotConvertedToClasses.Text = "Use nullable enums for instances of enums not converted to classes";
        this.chkUseNullableEnumsForInstancesNotConvertedToClasses.UseMnemonic = false;
        this.chkUseNullableEnumsForInstancesNotConvertedToClasses.UseVisualStyleBackColor = true;
        // 
        // chkPromoteNestedClassPrivateMembersToInternal
        // 
        this.chkPromoteNestedClassPrivateMembersToInternal.Location = new System.Drawing.Point(12, 272);
        this.chkPromoteNestedClassPrivateMembersToInternal.Name = "chkPromoteNestedClassPrivateMembersToInternal";
        this.chkPromoteNestedClassPrivateMembersToInternal.Size = new System.Drawing.Size(533, 24);
        this.chkPromoteNestedClassPrivateMembersToInternal.TabIndex = 39;
        this.chkPromoteNestedClassPrivateMembersToInternal.Text = "Promote nested class private members to internal access";
        this.chkPromoteNestedClassPrivateMembersToInternal.UseMnemonic = false;
        this.chkPromoteNestedClassPrivateMembersToInternal.UseVisualStyleBackColor = true;
        // 
        // txtIgnoreImports
        // 
        this.txtIgnoreImports.Location = new System.Drawing.Point(622, 639);
        this.txtIgnoreImports.Name = "txtIgnoreImports";
        this.txtIgnoreImports.Size = new System.Drawing.Size(175, 22);
        this.txtIgnoreImports.TabIndex = 56;
        // 
        // lblIgnoreImports
        // 
        this.lblIgnoreImports.Location = new System.Drawing.Point(12, 641);
        this.lblIgnoreImports.Name = "lblIgnoreImports";
        this.lblIgnoreImports.Size = new System.Drawing.Size(605, 35);
        this.lblIgnoreImports.TabIndex = 55;
        this.lblIgnoreImports.Text = "Omit conversion of \'import\' statements starting with (delimit with semi-colons):";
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
        this.chkCSharpInParams.Location = new System.Drawing.Point(12, 522);
        this.chkCSharpInParams.Name = "chkCSharpInParams";
        this.chkCSharpInParams.Size = new System.Drawing.Size(509, 24);
        this.chkCSharpInParams.TabIndex = 49;
        this.chkCSharpInParams.Text = "Convert Java \'final\' parameters to C# \'in\' parameters";
        this.chkCSharpInParams.UseVisualStyleBackColor = true;
        // 
        // chkAllowExtendedInterfaceMethods
        // 
        this.chkAllowExtendedInterfaceMethods.Location = new System.Drawing.Point(12, 497);
        this.chkAllowExtendedInterfaceMethods.Name = "chkAllowExtendedInterfaceMethods";
        this.chkAllowExtendedInterfaceMethods.Size = new System.Drawing.Size(734, 24);
        this.chkAllowExtendedInterfaceMethods.TabIndex = 48;
        this.chkAllowExtendedInterfaceMethods.Text = "Allow C# extended interfaces (fields and default, static, && private interface met" +
        "hods)";
        this.chkAllowExtendedInterfaceMethods.UseVisualStyleBackColor = true;
        // 
        // chkAssumeImportJavaUtilForSnippetConversions
        // 
        this.chkAssumeImportJavaUtilForSnippetConversions.Location = new System.Drawing.Point(12, 397);
        this.chkAssumeImportJavaUtilForSnippetConversions.Name = "chkAssumeImportJavaUtilForSnippetConversions";
        this.chkAssumeImportJavaUtilForSnippetConversions.Size = new System.Drawing.Size(493, 24);
        this.chkAssumeImportJavaUtilForSnippetConversions.TabIndex = 44;
        this.chkAssumeImportJavaUtilForSnippetConversions.Text = "Assume \'import java.util.*\' for snippet conversions";
        this.chkAssumeImportJavaUtilForSnippetConversions.UseVisualStyleBackColor = true;
        // 
        // chkVerbatimStrings
        // 
        this.chkVerbatimStrings.Location = new System.Drawing.Point(12, 372);
        this.chkVerbatimStrings.Name = "chkVerbatimStrings";
        this.chkVerbatimStrings.Size = new System.Drawing.Size(654, 24);
        this.chkVerbatimStrings.TabIndex = 43;
        this.chkVerbatimStrings.Text = "Convert strings with escaped characters to verbatim strings";
        this.chkVerbatimStrings.UseVisualStyleBackColor = true;
        // 
        // txtDefaultNamespaceIfPackageMissing
        // 
        this.txtDefaultNamespaceIfPackageMissing.Location = new System.Drawing.Point(622, 605);
        this.txtDefaultNamespaceIfPackageMissing.Name = "txtDefaultNamespaceIfPackageMissing";
        this.txtDefaultNamespaceIfPackageMissing.Size = new System.Drawing.Size(175, 22);
        this.txtDefaultNamespaceIfPackageMissing.TabIndex = 54;
        // 
        // label8
        // 
        this.label8.Location = new System.Drawing.Point(12, 607);
        this.label8.Name = "label8";
        this.label8.Size = new System.Drawing.Size(489, 20);
        this.label8.TabIndex = 53;
        this.label8.Text = "Default namespace if package statement is missing:";
        // 
        // chkConvertGenericTypeArgsToPrimitiveTypes
        // 
        this.chkConvertGenericTypeArgsToPrimitiveTypes.Location = new System.Drawing.Point(12, 347);
        this.chkConvertGenericTypeArgsToPrimitiveTypes.Name = "chkConvertGenericTypeArgsToPrimitiveTypes";
        this.chkConvertGenericTypeArgsToPrimitiveTypes.Size = new System.Drawing.Size(748, 24);
        this.chkConvertGenericTypeArgsToPrimitiveTypes.TabIndex = 42;
        this.chkConvertGenericTypeArgsToPrimitiveTypes.Text = "Convert generic type arguments of Java \'wrapper\' types (e.g., Integer) to primit" +
        "ive types";
        this.chkConvertGenericTypeArgsToPrimitiveTypes.UseMnemonic = false;
        this.chkConvertGenericTypeArgsToPrimitiveTypes.UseVisualStyleBackColor = true;
        // 
        // chkAddUsingStatementsToMinimizeNamespaceReferences
        // 
        this.chkAddUsingStatementsToMinimizeNamespaceReferences.Location = new System.Drawing.Point(12, 322);
        this.chkAddUsingStatementsToMinimizeNamespaceReferences.Name = "chkAddUsingStatementsToMinimizeNamespaceReferences";
        this.chkAddUsingStatementsToMinimizeNamespaceReferences.Size = new System.Drawing.Size(548, 24);
        this.chkAddUsingStatementsToMinimizeNamespaceReferences.TabIndex = 41;
        this.chkAddUsingStatementsToMinimizeNamespaceReferences.Text = "Add \'using\' statements to minimize namespace references";
        this.chkAddUsingStatementsToMinimizeNamespaceReferences.UseVisualStyleBackColor = true;
        // 
        // chkFunctionalInterfacesToDelegates
        // 
        this.chkFunctionalInterfacesToDelegates.Location = new System.Drawing.Point(12, 297);
        this.chkFunctionalInterfacesToDelegates.Name = "chkFunctionalInterfacesToDelegates";
        this.chkFunctionalInterfacesToDelegates.Size = new System.Drawing.Size(489, 24);
        this.chkFunctionalInterfacesToDelegates.TabIndex = 40;
        this.chkFunctionalInterfacesToDelegates.Text = "Convert Java functional interfaces to C# delegates";
        this.chkFunctionalInterfacesToDelegates.UseVisualStyleBackColor = true;
        // 
        // chkPromoteNonPrivateInstanceMethodsToPublic
        // 
        this.chkPromoteNonPrivateInstanceMethodsToPublic.Location = new System.Drawing.Point(12, 247);
        this.chkPromoteNonPrivateInstanceMethodsToPublic.Name = "chkPromoteNonPrivateInstanceMethodsToPublic";
        this.chkPromoteNonPrivateInstanceMethodsToPublic.Size = new System.Drawing.Size(521, 24);
        this.chkPromoteNonPrivateInstanceMethodsToPublic.TabIndex = 38;
        this.chkPromoteNonPrivateInstanceMethodsToPublic.Text = "Promote non-private instance methods to public access";
        this.chkPromoteNonPrivateInstanceMethodsToPublic.UseMnemonic = false;
        this.chkPromoteNonPrivateInstanceMethodsToPublic.UseVisualStyleBackColor = true;
        // 
        // chkPromoteTypesToPublic
        // 
        this.chkPromoteTypesToPublic.Location = new System.Drawing.Point(12, 222);
        this.chkPromoteTypesToPublic.Name = "chkPromoteTypesToPublic";
        this.chkPromoteTypesToPublic.Size = new System.Drawing.Size(396, 24);
        this.chkPromoteTypesToPublic.TabIndex = 37;
        this.chkPromoteTypesToPublic.Text = "Promote types to public access";
        this.chkPromoteTypesToPublic.UseMnemonic = false;
        this.chkPromoteTypesToPublic.UseVisualStyleBackColor = true;
        // 
        // frmMiscOptions
        // 
        this.AcceptButton = this.cmdOK;
        this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.BackColor = System.Drawing.SystemColors.Control;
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
        this.ResumeLayout(false);

	}

	#endregion

	private System.Windows.Forms.TextBox txtDefaultNamespaceIfPackageMissing;
	private System.Windows.Forms.Panel panel1;
	private System.Windows.Forms.CheckBox chkCSharpInParams;
	private System.Windows.Forms.CheckBox chkAllowExtendedInterfaceMethods;
	private System.Windows.Forms.CheckBox chkAssumeImportJavaUtilForSnippetConversions;
	private System.Windows.Forms.CheckBox chkVerbatimStrings;
	private System.Windows.Forms.Label label8;
	private System.Windows.Forms.CheckBox chkConvertGenericTypeArgsToPrimitiveTypes;
	private System.Windows.Forms.CheckBox chkAddUsingStatementsToMinimizeNamespaceReferences;
	private System.Windows.Forms.CheckBox chkFunctionalInterfacesToDelegates;
	private System.Windows.Forms.CheckBox chkPromoteNonPrivateInstanceMethodsToPublic;
	private System.Windows.Forms.CheckBox chkPromoteTypesToPublic;
	private System.Windows.Forms.GroupBox groupBox1;
	private System.Windows.Forms.RadioButton optConflictRenamingPrefix;
	private System.Windows.Forms.RadioButton optConflictRenamingSuffix;
	private System.Windows.Forms.TextBox txtConflictRenamingTag;
	private System.Windows.Forms.Button cmdCancel;
	private System.Windows.Forms.Button cmdOK;
	private System.Windows.Forms.TextBox txtIgnoreImports;
	private System.Windows.Forms.Label lblIgnoreImports;
	private System.Windows.Forms.CheckBox chkPromoteNestedClassPrivateMembersToInternal;
	private System.Windows.Forms.GroupBox groupBox2;
	private System.Windows.Forms.CheckBox chkConvertComplexEnumsToClasses;
	private System.Windows.Forms.CheckBox chkUseNullableEnumsForInstancesNotConvertedToClasses;
	private System.Windows.Forms.CheckBox chkPlaceExistingUsingStatementsAtTop;
	private System.Windows.Forms.CheckBox chkCopyNonCodeFilesInFolderConversions;
	private System.Windows.Forms.CheckBox chkUseTargetTypedNew;
	private System.Windows.Forms.CheckBox chkAssumeImportJavaUtilStreamForSnippetConversions;
	private System.Windows.Forms.CheckBox chkAssumeImportJavaUtilFunctionForSnippetConversions;
	private System.Windows.Forms.CheckBox chkAssumeImportJavaUtilConcurrentForSnippetConversions;
}
