/*
 * A modal dialog for viewing and editing conversion settings held in the static groups
 * Options.General, Options.Conversion, Options.Imports and Options.LanguageFeatures. The
 * constructor builds the controls and then copies each setting into its checkbox, radio pair or
 * text box. cmdOK_Click checks the renaming tag, copies every control back into Options, trims the
 * text fields and closes with DialogResult.OK. Cancel, Escape or the close box leave Options as
 * they were, because values are written back only in cmdOK_Click.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

internal class MiscOptionsForm : BaseDialog
{
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.TextBox txtDefaultNamespaceIfPackageMissing;
	private System.Windows.Forms.Panel panel1;
	private System.Windows.Forms.CheckBox chkCSharpInParams;
	private System.Windows.Forms.CheckBox chkAllowExtendedInterfaceMethods;
	private System.Windows.Forms.CheckBox chkAssumeImportJavaUtilForSnippetConversions;
	private System.Windows.Forms.CheckBox chkStringsWithEscapedCharsToVerbatimStrings;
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
	private System.Windows.Forms.CheckBox chkCopyNonCodeFiles;
	private System.Windows.Forms.CheckBox chkUseTargetTypedNew;
	private System.Windows.Forms.CheckBox chkAssumeImportJavaUtilStreamForSnippetConversions;
	private System.Windows.Forms.CheckBox chkAssumeImportJavaUtilFunctionForSnippetConversions;
	private System.Windows.Forms.CheckBox chkAssumeImportJavaUtilConcurrentForSnippetConversions;
	private System.Windows.Forms.CheckBox chkUnsignedShift;
	private System.Windows.Forms.GroupBox groupBox3;
	private System.Windows.Forms.RadioButton optRawStringLiterals;
	private System.Windows.Forms.RadioButton optVerbatimStrings;

	/// <summary>
	/// InitializeComponent must run first because it creates every control that the following lines
	/// assign to; reordering them would throw NullReferenceException.
	/// </summary>
	public MiscOptionsForm() : base()
	{
		InitializeComponent();

		// Replaces the "<set at runtime>" placeholder caption that InitializeComponent sets.
		Text = "Miscellaneous Options";

		this.txtConflictRenamingTag.Text = Options.General.ConflictRenamingTag;
		// Puts the caret at the start of the loaded tag.
		this.txtConflictRenamingTag.SelectionStart = 0;

		// The designer checks Suffix by default, so this branch is what makes Prefix appear when
		// the stored flag is false. The two buttons share groupBox1, so checking one clears the
		// other.
		if (Options.General.ConflictRenamingAsSuffix)
		{
			this.optConflictRenamingSuffix.Checked = true;
		}
		else
		{
			this.optConflictRenamingPrefix.Checked = true;
		}

		// Any stored value other than VerbatimString shows as raw string literals. Saving then
		// writes RawStringLiteral, so a third enum value would not survive an OK.
		if (Options.LanguageFeatures.TextBlockConversion == TextBlockConversionStyle.VerbatimString)
		{
			this.optVerbatimStrings.Checked = true;
		}
		else
		{
			this.optRawStringLiterals.Checked = true;
		}

		this.chkConvertComplexEnumsToClasses.Checked = Options.Conversion.ConvertComplexEnumsToClasses;
		this.chkUseNullableEnumsForInstancesNotConvertedToClasses.Checked = Options.Conversion.UseNullableEnumsForInstancesNotConvertedToClasses;
		this.chkCopyNonCodeFiles.Checked = Options.General.CopyNonCodeFiles;
		this.chkPromoteTypesToPublic.Checked = Options.Conversion.PromoteTypesToPublic;
		this.chkPromoteNonPrivateInstanceMethodsToPublic.Checked = Options.Conversion.PromoteNonPrivateInstanceMethodsToPublic;
		this.chkPromoteNestedClassPrivateMembersToInternal.Checked = Options.Conversion.PromoteNestedClassPrivateMembersToInternal;
		this.chkFunctionalInterfacesToDelegates.Checked = Options.Conversion.FunctionalInterfacesToDelegates;
		this.chkAddUsingStatementsToMinimizeNamespaceReferences.Checked = Options.Conversion.AddUsingStatementsToMinimizeNamespaceReferences;
		this.chkConvertGenericTypeArgsToPrimitiveTypes.Checked = Options.Imports.ConvertGenericTypeArgsToPrimitiveTypes;
		this.chkStringsWithEscapedCharsToVerbatimStrings.Checked = Options.Conversion.StringsWithEscapedCharsToVerbatimStrings;
		this.chkAssumeImportJavaUtilForSnippetConversions.Checked = Options.Imports.AssumeImportJavaUtil;
		this.chkAssumeImportJavaUtilConcurrentForSnippetConversions.Checked = Options.Imports.AssumeImportJavaUtilConcurrent;
		this.chkAssumeImportJavaUtilFunctionForSnippetConversions.Checked = Options.Imports.AssumeImportJavaUtilFunction;
		this.chkAssumeImportJavaUtilStreamForSnippetConversions.Checked = Options.Imports.AssumeImportJavaUtilStream;
		this.chkAllowExtendedInterfaceMethods.Checked = Options.Conversion.AllowExtendedInterfaceMethods;
		this.chkCSharpInParams.Checked = Options.Conversion.CSharpInParams;
		this.chkPlaceExistingUsingStatementsAtTop.Checked = Options.Conversion.PlaceExistingUsingStatementsAtTop;
		this.chkUseTargetTypedNew.Checked = Options.LanguageFeatures.UseTargetTypedNew;
		this.chkUnsignedShift.Checked = Options.Conversion.ConvertUnsignedShift;
		// Text values load untrimmed; trimming happens only on save.
		this.txtDefaultNamespaceIfPackageMissing.Text = Options.Conversion.DefaultNamespaceIfPackageMissing;
		this.txtIgnoreImports.Text = Options.Imports.IgnoreImports;
	}

	/// <summary>
	/// After the base call raises HelpButtonClicked to any handlers, the help topic opens. Setting
	/// Cancel stops the form from entering the usual "?" cursor context-help mode.
	/// </summary>
	protected override void OnHelpButtonClicked(System.ComponentModel.CancelEventArgs e)
	{
		base.OnHelpButtonClicked(e);

		HelpLauncher.ShowTopic("misc-options");

		e.Cancel = true;
	}

	/// <summary>
	/// Validation runs before any assignment, so a rejected tag leaves every option unchanged and
	/// the dialog open. Because cmdOK is the AcceptButton, pressing Enter also runs this check.
	/// </summary>
	private void cmdOK_Click(object sender, EventArgs e)
	{
		if (!Options.General.IsValidConflictRenamingTag(this.txtConflictRenamingTag.Text.Trim()))
		{
			// Called with this form as the owner, so the message appears over the dialog. Focus
			// then returns to the faulty field.
			MessageHelper.ShowError(this, "Enter a conflict renaming tag.");

			this.txtConflictRenamingTag.Focus();

			return;
		}

		// Trims again so that the stored string is exactly the one that was validated; for
		// example, " _x " is checked and saved as "_x".
		Options.General.ConflictRenamingTag = this.txtConflictRenamingTag.Text.Trim();
		Options.General.ConflictRenamingAsSuffix = this.optConflictRenamingSuffix.Checked;

		// There are only two choices. Anything other than Verbatim checked is saved as
		// RawStringLiteral.
		if (this.optVerbatimStrings.Checked)
		{
			Options.LanguageFeatures.TextBlockConversion = TextBlockConversionStyle.VerbatimString;
		}
		else
		{
			Options.LanguageFeatures.TextBlockConversion = TextBlockConversionStyle.RawStringLiteral;
		}

		Options.Conversion.ConvertComplexEnumsToClasses = this.chkConvertComplexEnumsToClasses.Checked;
		Options.Conversion.UseNullableEnumsForInstancesNotConvertedToClasses = this.chkUseNullableEnumsForInstancesNotConvertedToClasses.Checked;
		Options.General.CopyNonCodeFiles = this.chkCopyNonCodeFiles.Checked;
		Options.Conversion.PromoteTypesToPublic = this.chkPromoteTypesToPublic.Checked;
		Options.Conversion.PromoteNonPrivateInstanceMethodsToPublic = this.chkPromoteNonPrivateInstanceMethodsToPublic.Checked;
		Options.Conversion.PromoteNestedClassPrivateMembersToInternal = this.chkPromoteNestedClassPrivateMembersToInternal.Checked;
		Options.Conversion.FunctionalInterfacesToDelegates = this.chkFunctionalInterfacesToDelegates.Checked;
		Options.Conversion.AddUsingStatementsToMinimizeNamespaceReferences = this.chkAddUsingStatementsToMinimizeNamespaceReferences.Checked;
		Options.Imports.ConvertGenericTypeArgsToPrimitiveTypes = this.chkConvertGenericTypeArgsToPrimitiveTypes.Checked;
		Options.Conversion.StringsWithEscapedCharsToVerbatimStrings = this.chkStringsWithEscapedCharsToVerbatimStrings.Checked;
		Options.Imports.AssumeImportJavaUtil = this.chkAssumeImportJavaUtilForSnippetConversions.Checked;
		Options.Imports.AssumeImportJavaUtilConcurrent = this.chkAssumeImportJavaUtilConcurrentForSnippetConversions.Checked;
		Options.Imports.AssumeImportJavaUtilFunction = this.chkAssumeImportJavaUtilFunctionForSnippetConversions.Checked;
		Options.Imports.AssumeImportJavaUtilStream = this.chkAssumeImportJavaUtilStreamForSnippetConversions.Checked;
		Options.Conversion.AllowExtendedInterfaceMethods = this.chkAllowExtendedInterfaceMethods.Checked;
		Options.Conversion.CSharpInParams = this.chkCSharpInParams.Checked;
		Options.Conversion.PlaceExistingUsingStatementsAtTop = this.chkPlaceExistingUsingStatementsAtTop.Checked;
		Options.LanguageFeatures.UseTargetTypedNew = this.chkUseTargetTypedNew.Checked;
		Options.Conversion.ConvertUnsignedShift = this.chkUnsignedShift.Checked;
		// Trim removes only outer whitespace, so "  MyNs  " is saved as "MyNs".
		Options.Conversion.DefaultNamespaceIfPackageMissing = this.txtDefaultNamespaceIfPackageMissing.Text.Trim();
		// The label asks for semicolon-separated prefixes, but only the ends are trimmed. " a; b "
		// is saved as "a; b", with the inner space kept.
		Options.Imports.IgnoreImports = this.txtIgnoreImports.Text.Trim();

		// cmdOK has no designer DialogResult, so OK is reported to the ShowDialog caller only
		// here, after validation has passed.
		this.DialogResult = DialogResult.OK;
		Close();
	}

	/// <summary>
	/// The designer gives cmdCancel DialogResult.Cancel and makes it the CancelButton, so Escape
	/// ends up here too. It closes without touching Options.
	/// </summary>
	private void cmdCancel_Click(object sender, EventArgs e)
	{
		Close();
	}

	/// <summary>
	/// Releases the component container when disposing explicitly, then lets the base form dispose
	/// its controls.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}

		base.Dispose(disposing);
	}

	/// <summary>
	/// Lays out all settings inside panel1, which is 600 pixels high with AutoScroll. Controls at y
	/// positions up to 743 therefore scroll into view instead of being clipped. Layout is suspended
	/// on the form, the panel and each group box while they are filled, then resumed so the layout
	/// pass runs once. The default checked states set here are overwritten by the constructor.
	/// </summary>
	private void InitializeComponent()
	{

		cmdCancel = new System.Windows.Forms.Button();
		cmdOK = new System.Windows.Forms.Button();
		panel1 = new System.Windows.Forms.Panel();
		groupBox3 = new System.Windows.Forms.GroupBox();
		optRawStringLiterals = new System.Windows.Forms.RadioButton();
		optVerbatimStrings = new System.Windows.Forms.RadioButton();
		chkUnsignedShift = new System.Windows.Forms.CheckBox();
		chkAssumeImportJavaUtilStreamForSnippetConversions = new System.Windows.Forms.CheckBox();
		chkAssumeImportJavaUtilFunctionForSnippetConversions = new System.Windows.Forms.CheckBox();
		chkAssumeImportJavaUtilConcurrentForSnippetConversions = new System.Windows.Forms.CheckBox();
		chkUseTargetTypedNew = new System.Windows.Forms.CheckBox();
		chkPlaceExistingUsingStatementsAtTop = new System.Windows.Forms.CheckBox();
		chkCopyNonCodeFiles = new System.Windows.Forms.CheckBox();
		groupBox2 = new System.Windows.Forms.GroupBox();
		chkConvertComplexEnumsToClasses = new System.Windows.Forms.CheckBox();
		chkUseNullableEnumsForInstancesNotConvertedToClasses = new System.Windows.Forms.CheckBox();
		chkPromoteNestedClassPrivateMembersToInternal = new System.Windows.Forms.CheckBox();
		txtIgnoreImports = new System.Windows.Forms.TextBox();
		lblIgnoreImports = new System.Windows.Forms.Label();
		groupBox1 = new System.Windows.Forms.GroupBox();
		optConflictRenamingPrefix = new System.Windows.Forms.RadioButton();
		optConflictRenamingSuffix = new System.Windows.Forms.RadioButton();
		txtConflictRenamingTag = new System.Windows.Forms.TextBox();
		chkCSharpInParams = new System.Windows.Forms.CheckBox();
		chkAllowExtendedInterfaceMethods = new System.Windows.Forms.CheckBox();
		chkAssumeImportJavaUtilForSnippetConversions = new System.Windows.Forms.CheckBox();
		chkStringsWithEscapedCharsToVerbatimStrings = new System.Windows.Forms.CheckBox();
		txtDefaultNamespaceIfPackageMissing = new System.Windows.Forms.TextBox();
		label8 = new System.Windows.Forms.Label();
		chkConvertGenericTypeArgsToPrimitiveTypes = new System.Windows.Forms.CheckBox();
		chkAddUsingStatementsToMinimizeNamespaceReferences = new System.Windows.Forms.CheckBox();
		chkFunctionalInterfacesToDelegates = new System.Windows.Forms.CheckBox();
		chkPromoteNonPrivateInstanceMethodsToPublic = new System.Windows.Forms.CheckBox();
		chkPromoteTypesToPublic = new System.Windows.Forms.CheckBox();
		panel1.SuspendLayout();

		groupBox3.SuspendLayout();

		groupBox2.SuspendLayout();

		groupBox1.SuspendLayout();

		SuspendLayout();
		//
		// cmdCancel
		//
		cmdCancel.DialogResult = DialogResult.Cancel;
		cmdCancel.Location = new System.Drawing.Point(745, 626);
		cmdCancel.Name = "cmdCancel";
		cmdCancel.Size = new System.Drawing.Size(100, 32);
		cmdCancel.TabIndex = 30;
		cmdCancel.Text = "Cancel";
		cmdCancel.UseVisualStyleBackColor = true;
		cmdCancel.Click += new System.EventHandler(cmdCancel_Click);
		//
		// cmdOK
		//
		cmdOK.Location = new System.Drawing.Point(640, 626);
		cmdOK.Name = "cmdOK";
		cmdOK.Size = new System.Drawing.Size(100, 32);
		cmdOK.TabIndex = 29;
		cmdOK.Text = "OK";
		cmdOK.UseVisualStyleBackColor = true;
		cmdOK.Click += new System.EventHandler(cmdOK_Click);
		//
		// panel1
		//
		panel1.AutoScroll = true;
		panel1.BackColor = SystemColors.Window;
		panel1.BorderStyle = BorderStyle.FixedSingle;
		panel1.Controls.Add(this.groupBox3);
		panel1.Controls.Add(this.chkUnsignedShift);
		panel1.Controls.Add(this.chkAssumeImportJavaUtilStreamForSnippetConversions);
		panel1.Controls.Add(this.chkAssumeImportJavaUtilFunctionForSnippetConversions);
		panel1.Controls.Add(this.chkAssumeImportJavaUtilConcurrentForSnippetConversions);
		panel1.Controls.Add(this.chkUseTargetTypedNew);
		panel1.Controls.Add(this.chkPlaceExistingUsingStatementsAtTop);
		panel1.Controls.Add(this.chkCopyNonCodeFiles);
		panel1.Controls.Add(this.groupBox2);
		panel1.Controls.Add(this.chkPromoteNestedClassPrivateMembersToInternal);
		panel1.Controls.Add(this.txtIgnoreImports);
		panel1.Controls.Add(this.lblIgnoreImports);
		panel1.Controls.Add(this.groupBox1);
		panel1.Controls.Add(this.chkCSharpInParams);
		panel1.Controls.Add(this.chkAllowExtendedInterfaceMethods);
		panel1.Controls.Add(this.chkAssumeImportJavaUtilForSnippetConversions);
		panel1.Controls.Add(this.chkStringsWithEscapedCharsToVerbatimStrings);
		panel1.Controls.Add(this.txtDefaultNamespaceIfPackageMissing);
		panel1.Controls.Add(this.label8);
		panel1.Controls.Add(this.chkConvertGenericTypeArgsToPrimitiveTypes);
		panel1.Controls.Add(this.chkAddUsingStatementsToMinimizeNamespaceReferences);
		panel1.Controls.Add(this.chkFunctionalInterfacesToDelegates);
		panel1.Controls.Add(this.chkPromoteNonPrivateInstanceMethodsToPublic);
		panel1.Controls.Add(this.chkPromoteTypesToPublic);
		panel1.Location = new System.Drawing.Point(15, 15);
		panel1.Name = "panel1";
		panel1.Size = new System.Drawing.Size(830, 600);
		panel1.TabIndex = 0;
		//
		// groupBox3
		//
		groupBox3.Controls.Add(this.optRawStringLiterals);
		groupBox3.Controls.Add(this.optVerbatimStrings);
		groupBox3.Location = new System.Drawing.Point(12, 89);
		groupBox3.Name = "groupBox3";
		groupBox3.Size = new System.Drawing.Size(461, 65);
		groupBox3.TabIndex = 1;
		groupBox3.TabStop = false;
		groupBox3.Text = "Conversion of Java text blocks";
		//
		// optRawStringLiterals
		//
		optRawStringLiterals.Location = new System.Drawing.Point(230, 30);
		optRawStringLiterals.Name = "optRawStringLiterals";
		optRawStringLiterals.Size = new System.Drawing.Size(218, 24);
		optRawStringLiterals.TabIndex = 1;
		optRawStringLiterals.Text = "C#11 raw string literals";
		optRawStringLiterals.UseVisualStyleBackColor = true;
		//
		// optVerbatimStrings
		//
		optVerbatimStrings.Checked = true;
		optVerbatimStrings.Location = new System.Drawing.Point(30, 30);
		optVerbatimStrings.Name = "optVerbatimStrings";
		optVerbatimStrings.Size = new System.Drawing.Size(182, 24);
		optVerbatimStrings.TabIndex = 0;
		optVerbatimStrings.TabStop = true;
		optVerbatimStrings.Text = "Verbatim strings";
		optVerbatimStrings.UseVisualStyleBackColor = true;
		//
		// chkUnsignedShift
		//
		chkUnsignedShift.Location = new System.Drawing.Point(12, 674);
		chkUnsignedShift.Name = "chkUnsignedShift";
		chkUnsignedShift.Size = new System.Drawing.Size(624, 24);
		chkUnsignedShift.TabIndex = 52;
		chkUnsignedShift.Text = "Convert Java unsigned shift operator to C#11 unsigned shift operator";
		chkUnsignedShift.UseVisualStyleBackColor = true;
		//
		// chkAssumeImportJavaUtilStreamForSnippetConversions
		//
		chkAssumeImportJavaUtilStreamForSnippetConversions.Location = new System.Drawing.Point(12, 549);
		chkAssumeImportJavaUtilStreamForSnippetConversions.Name = "chkAssumeImportJavaUtilStreamForSnippetConversions";
		chkAssumeImportJavaUtilStreamForSnippetConversions.Size = new System.Drawing.Size(605, 24);
		chkAssumeImportJavaUtilStreamForSnippetConversions.TabIndex = 47;
		chkAssumeImportJavaUtilStreamForSnippetConversions.Text = "Assume 'import java.util.stream.*' for snippet conversions";
		chkAssumeImportJavaUtilStreamForSnippetConversions.UseVisualStyleBackColor = true;
		//
		// chkAssumeImportJavaUtilFunctionForSnippetConversions
		//
		chkAssumeImportJavaUtilFunctionForSnippetConversions.Location = new System.Drawing.Point(12, 524);
		chkAssumeImportJavaUtilFunctionForSnippetConversions.Name = "chkAssumeImportJavaUtilFunctionForSnippetConversions";
		chkAssumeImportJavaUtilFunctionForSnippetConversions.Size = new System.Drawing.Size(605, 24);
		chkAssumeImportJavaUtilFunctionForSnippetConversions.TabIndex = 46;
		chkAssumeImportJavaUtilFunctionForSnippetConversions.Text = "Assume 'import java.util.function.*' for snippet conversions";
		chkAssumeImportJavaUtilFunctionForSnippetConversions.UseVisualStyleBackColor = true;
		//
		// chkAssumeImportJavaUtilConcurrentForSnippetConversions
		//
		chkAssumeImportJavaUtilConcurrentForSnippetConversions.Location = new System.Drawing.Point(12, 499);
		chkAssumeImportJavaUtilConcurrentForSnippetConversions.Name = "chkAssumeImportJavaUtilConcurrentForSnippetConversions";
		chkAssumeImportJavaUtilConcurrentForSnippetConversions.Size = new System.Drawing.Size(605, 24);
		chkAssumeImportJavaUtilConcurrentForSnippetConversions.TabIndex = 45;
		chkAssumeImportJavaUtilConcurrentForSnippetConversions.Text = "Assume 'import java.util.concurrent.*' for snippet conversions";
		chkAssumeImportJavaUtilConcurrentForSnippetConversions.UseVisualStyleBackColor = true;
		//
		// chkUseTargetTypedNew
		//
		chkUseTargetTypedNew.Location = new System.Drawing.Point(12, 649);
		chkUseTargetTypedNew.Name = "chkUseTargetTypedNew";
		chkUseTargetTypedNew.Size = new System.Drawing.Size(624, 24);
		chkUseTargetTypedNew.TabIndex = 51;
		chkUseTargetTypedNew.Text = "Use target-typed new in field and local variable declarations";
		chkUseTargetTypedNew.UseVisualStyleBackColor = true;
		//
		// chkPlaceExistingUsingStatementsAtTop
		//
		chkPlaceExistingUsingStatementsAtTop.Location = new System.Drawing.Point(12, 624);
		chkPlaceExistingUsingStatementsAtTop.Name = "chkPlaceExistingUsingStatementsAtTop";
		chkPlaceExistingUsingStatementsAtTop.Size = new System.Drawing.Size(763, 24);
		chkPlaceExistingUsingStatementsAtTop.TabIndex = 50;
		chkPlaceExistingUsingStatementsAtTop.Text = "Place 'using' statements converted from existing 'import' statements at the top of files";
		chkPlaceExistingUsingStatementsAtTop.UseVisualStyleBackColor = true;
		//
		// chkCopyNonCodeFiles
		//
		chkCopyNonCodeFiles.Location = new System.Drawing.Point(12, 274);
		chkCopyNonCodeFiles.Name = "chkCopyNonCodeFiles";
		chkCopyNonCodeFiles.Size = new System.Drawing.Size(426, 24);
		chkCopyNonCodeFiles.TabIndex = 4;
		chkCopyNonCodeFiles.Text = "Copy non-code files in folder conversions";
		chkCopyNonCodeFiles.UseVisualStyleBackColor = true;
		//
		// groupBox2
		//
		groupBox2.Controls.Add(this.chkConvertComplexEnumsToClasses);
		groupBox2.Controls.Add(this.chkUseNullableEnumsForInstancesNotConvertedToClasses);
		groupBox2.Location = new System.Drawing.Point(12, 166);
		groupBox2.Name = "groupBox2";
		groupBox2.Size = new System.Drawing.Size(591, 90);
		groupBox2.TabIndex = 2;
		groupBox2.TabStop = false;
		groupBox2.Text = "Enum conversion";
		//
		// chkConvertComplexEnumsToClasses
		//
		chkConvertComplexEnumsToClasses.Location = new System.Drawing.Point(30, 30);
		chkConvertComplexEnumsToClasses.Name = "chkConvertComplexEnumsToClasses";
		chkConvertComplexEnumsToClasses.Size = new System.Drawing.Size(349, 24);
		chkConvertComplexEnumsToClasses.TabIndex = 0;
		chkConvertComplexEnumsToClasses.Text = "Convert complex enums to classes";
		chkConvertComplexEnumsToClasses.UseMnemonic = false;
		chkConvertComplexEnumsToClasses.UseVisualStyleBackColor = true;
		//
		// chkUseNullableEnumsForInstancesNotConvertedToClasses
		//
		chkUseNullableEnumsForInstancesNotConvertedToClasses.Location = new System.Drawing.Point(30, 55);
		chkUseNullableEnumsForInstancesNotConvertedToClasses.Name = "chkUseNullableEnumsForInstancesNotConvertedToClasses";
		chkUseNullableEnumsForInstancesNotConvertedToClasses.Size = new System.Drawing.Size(555, 24);
		chkUseNullableEnumsForInstancesNotConvertedToClasses.TabIndex = 1;
		chkUseNullableEnumsForInstancesNotConvertedToClasses.Text = "Use nullable enums for instances of enums not converted to classes";
		chkUseNullableEnumsForInstancesNotConvertedToClasses.UseMnemonic = false;
		chkUseNullableEnumsForInstancesNotConvertedToClasses.UseVisualStyleBackColor = true;
		//
		// chkPromoteNestedClassPrivateMembersToInternal
		//
		chkPromoteNestedClassPrivateMembersToInternal.Location = new System.Drawing.Point(12, 349);
		chkPromoteNestedClassPrivateMembersToInternal.Name = "chkPromoteNestedClassPrivateMembersToInternal";
		chkPromoteNestedClassPrivateMembersToInternal.Size = new System.Drawing.Size(533, 24);
		chkPromoteNestedClassPrivateMembersToInternal.TabIndex = 39;
		chkPromoteNestedClassPrivateMembersToInternal.Text = "Promote nested class private members to internal access";
		chkPromoteNestedClassPrivateMembersToInternal.UseMnemonic = false;
		chkPromoteNestedClassPrivateMembersToInternal.UseVisualStyleBackColor = true;
		//
		// txtIgnoreImports
		//
		txtIgnoreImports.Location = new System.Drawing.Point(622, 741);
		txtIgnoreImports.Name = "txtIgnoreImports";
		txtIgnoreImports.Size = new System.Drawing.Size(175, 22);
		txtIgnoreImports.TabIndex = 56;
		//
		// lblIgnoreImports
		//
		lblIgnoreImports.Location = new System.Drawing.Point(12, 743);
		lblIgnoreImports.Name = "lblIgnoreImports";
		lblIgnoreImports.Size = new System.Drawing.Size(605, 35);
		lblIgnoreImports.TabIndex = 55;
		lblIgnoreImports.Text = "Omit conversion of 'import' statements starting with (delimit with semi-colons)";
		//
		// groupBox1
		//
		groupBox1.Controls.Add(this.optConflictRenamingPrefix);
		groupBox1.Controls.Add(this.optConflictRenamingSuffix);
		groupBox1.Controls.Add(this.txtConflictRenamingTag);
		groupBox1.Location = new System.Drawing.Point(12, 12);
		groupBox1.Name = "groupBox1";
		groupBox1.Size = new System.Drawing.Size(342, 65);
		groupBox1.TabIndex = 0;
		groupBox1.TabStop = false;
		groupBox1.Text = "Renaming tag for code element conflicts";
		//
		// optConflictRenamingPrefix
		//
		optConflictRenamingPrefix.Location = new System.Drawing.Point(239, 30);
		optConflictRenamingPrefix.Name = "optConflictRenamingPrefix";
		optConflictRenamingPrefix.Size = new System.Drawing.Size(97, 24);
		optConflictRenamingPrefix.TabIndex = 2;
		optConflictRenamingPrefix.Text = "Prefix";
		optConflictRenamingPrefix.UseVisualStyleBackColor = true;
		//
		// optConflictRenamingSuffix
		//
		optConflictRenamingSuffix.Checked = true;
		optConflictRenamingSuffix.Location = new System.Drawing.Point(144, 30);
		optConflictRenamingSuffix.Name = "optConflictRenamingSuffix";
		optConflictRenamingSuffix.Size = new System.Drawing.Size(87, 24);
		optConflictRenamingSuffix.TabIndex = 1;
		optConflictRenamingSuffix.TabStop = true;
		optConflictRenamingSuffix.Text = "Suffix";
		optConflictRenamingSuffix.UseVisualStyleBackColor = true;
		//
		// txtConflictRenamingTag
		//
		txtConflictRenamingTag.Location = new System.Drawing.Point(30, 30);
		txtConflictRenamingTag.Name = "txtConflictRenamingTag";
		txtConflictRenamingTag.Size = new System.Drawing.Size(86, 22);
		txtConflictRenamingTag.TabIndex = 0;
		//
		// chkCSharpInParams
		//
		chkCSharpInParams.Location = new System.Drawing.Point(12, 599);
		chkCSharpInParams.Name = "chkCSharpInParams";
		chkCSharpInParams.Size = new System.Drawing.Size(509, 24);
		chkCSharpInParams.TabIndex = 49;
		chkCSharpInParams.Text = "Convert Java 'final' parameters to C# 'in' parameters";
		chkCSharpInParams.UseVisualStyleBackColor = true;
		//
		// chkAllowExtendedInterfaceMethods
		//
		chkAllowExtendedInterfaceMethods.Location = new System.Drawing.Point(12, 574);
		chkAllowExtendedInterfaceMethods.Name = "chkAllowExtendedInterfaceMethods";
		chkAllowExtendedInterfaceMethods.Size = new System.Drawing.Size(734, 24);
		chkAllowExtendedInterfaceMethods.TabIndex = 48;
		chkAllowExtendedInterfaceMethods.Text = "Allow C# extended interfaces";
		chkAllowExtendedInterfaceMethods.UseVisualStyleBackColor = true;
		//
		// chkAssumeImportJavaUtilForSnippetConversions
		//
		chkAssumeImportJavaUtilForSnippetConversions.Location = new System.Drawing.Point(12, 474);
		chkAssumeImportJavaUtilForSnippetConversions.Name = "chkAssumeImportJavaUtilForSnippetConversions";
		chkAssumeImportJavaUtilForSnippetConversions.Size = new System.Drawing.Size(493, 24);
		chkAssumeImportJavaUtilForSnippetConversions.TabIndex = 44;
		chkAssumeImportJavaUtilForSnippetConversions.Text = "Assume 'import java.util.*' for snippet conversions";
		chkAssumeImportJavaUtilForSnippetConversions.UseVisualStyleBackColor = true;
		//
		// chkStringsWithEscapedCharsToVerbatimStrings
		//
		chkStringsWithEscapedCharsToVerbatimStrings.Location = new System.Drawing.Point(12, 449);
		chkStringsWithEscapedCharsToVerbatimStrings.Name = "chkStringsWithEscapedCharsToVerbatimStrings";
		chkStringsWithEscapedCharsToVerbatimStrings.Size = new System.Drawing.Size(654, 24);
		chkStringsWithEscapedCharsToVerbatimStrings.TabIndex = 43;
		chkStringsWithEscapedCharsToVerbatimStrings.Text = "Convert strings with escaped characters to verbatim strings";
		chkStringsWithEscapedCharsToVerbatimStrings.UseVisualStyleBackColor = true;
		//
		// txtDefaultNamespaceIfPackageMissing
		//
		txtDefaultNamespaceIfPackageMissing.Location = new System.Drawing.Point(622, 707);
		txtDefaultNamespaceIfPackageMissing.Name = "txtDefaultNamespaceIfPackageMissing";
		txtDefaultNamespaceIfPackageMissing.Size = new System.Drawing.Size(175, 22);
		txtDefaultNamespaceIfPackageMissing.TabIndex = 54;
		//
		// label8
		//
		label8.Location = new System.Drawing.Point(12, 709);
		label8.Name = "label8";
		label8.Size = new System.Drawing.Size(489, 20);
		label8.TabIndex = 53;
		label8.Text = "Default namespace if package statement is missing";
		//
		// chkConvertGenericTypeArgsToPrimitiveTypes
		//
		chkConvertGenericTypeArgsToPrimitiveTypes.Location = new System.Drawing.Point(12, 424);
		chkConvertGenericTypeArgsToPrimitiveTypes.Name = "chkConvertGenericTypeArgsToPrimitiveTypes";
		chkConvertGenericTypeArgsToPrimitiveTypes.Size = new System.Drawing.Size(748, 24);
		chkConvertGenericTypeArgsToPrimitiveTypes.TabIndex = 42;
		chkConvertGenericTypeArgsToPrimitiveTypes.Text = "Convert generic type arguments of Java \'wrapper\' types (e.g., Integer) to primitive types";
		chkConvertGenericTypeArgsToPrimitiveTypes.UseMnemonic = false;
		chkConvertGenericTypeArgsToPrimitiveTypes.UseVisualStyleBackColor = true;
		//
		// chkAddUsingStatementsToMinimizeNamespaceReferences
		//
		chkAddUsingStatementsToMinimizeNamespaceReferences.Location = new System.Drawing.Point(12, 399);
		chkAddUsingStatementsToMinimizeNamespaceReferences.Name = "chkAddUsingStatementsToMinimizeNamespaceReferences";
		chkAddUsingStatementsToMinimizeNamespaceReferences.Size = new System.Drawing.Size(548, 24);
		chkAddUsingStatementsToMinimizeNamespaceReferences.TabIndex = 41;
		chkAddUsingStatementsToMinimizeNamespaceReferences.Text = "Add 'using' statements to minimize namespace references";
		chkAddUsingStatementsToMinimizeNamespaceReferences.UseVisualStyleBackColor = true;
		//
		// chkFunctionalInterfacesToDelegates
		//
		chkFunctionalInterfacesToDelegates.Location = new System.Drawing.Point(12, 374);
		chkFunctionalInterfacesToDelegates.Name = "chkFunctionalInterfacesToDelegates";
		chkFunctionalInterfacesToDelegates.Size = new System.Drawing.Size(489, 24);
		chkFunctionalInterfacesToDelegates.TabIndex = 40;
		chkFunctionalInterfacesToDelegates.Text = "Convert Java functional interfaces to C# delegates";
		chkFunctionalInterfacesToDelegates.UseVisualStyleBackColor = true;
		//
		// chkPromoteNonPrivateInstanceMethodsToPublic
		//
		chkPromoteNonPrivateInstanceMethodsToPublic.Location = new System.Drawing.Point(12, 324);
		chkPromoteNonPrivateInstanceMethodsToPublic.Name = "chkPromoteNonPrivateInstanceMethodsToPublic";
		chkPromoteNonPrivateInstanceMethodsToPublic.Size = new System.Drawing.Size(521, 24);
		chkPromoteNonPrivateInstanceMethodsToPublic.TabIndex = 38;
		chkPromoteNonPrivateInstanceMethodsToPublic.Text = "Promote non-private instance methods to public access";
		chkPromoteNonPrivateInstanceMethodsToPublic.UseMnemonic = false;
		chkPromoteNonPrivateInstanceMethodsToPublic.UseVisualStyleBackColor = true;
		//
		// chkPromoteTypesToPublic
		//
		chkPromoteTypesToPublic.Location = new System.Drawing.Point(12, 299);
		chkPromoteTypesToPublic.Name = "chkPromoteTypesToPublic";
		chkPromoteTypesToPublic.Size = new System.Drawing.Size(396, 24);
		chkPromoteTypesToPublic.TabIndex = 5;
		chkPromoteTypesToPublic.Text = "Promote types to public access";
		chkPromoteTypesToPublic.UseMnemonic = false;
		chkPromoteTypesToPublic.UseVisualStyleBackColor = true;

		AcceptButton = cmdOK;
		AutoScaleDimensions = new System.Drawing.SizeF(120f, 120f);
		AutoScaleMode = AutoScaleMode.Dpi;
		CancelButton = cmdCancel;
		ClientSize = new System.Drawing.Size(857, 669);
		Controls.Add(this.panel1);
		Controls.Add(this.cmdCancel);
		Controls.Add(this.cmdOK);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		HelpButton = true;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "frmMiscOptions";
		ShowIcon = false;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterScreen;
		Text = "<set at runtime>";
		panel1.ResumeLayout(false);
		panel1.PerformLayout();

		groupBox3.ResumeLayout(false);

		groupBox2.ResumeLayout(false);

		groupBox1.ResumeLayout(false);
		groupBox1.PerformLayout();

		ResumeLayout(false);
	}
}
