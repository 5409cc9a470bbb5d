#pragma warning disable IDE1006 // Naming Styles

#nullable disable

using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Shapes;
using Avalonia.Input;
using Avalonia.Layout;
using Avalonia.LogicalTree;

namespace Dorbevo;
internal partial class winWhiteSpaceFormatting : Avalonia.Controls.Window
{
	internal TabControl tabMain;
	internal TabItem tabBraces;
	internal RadioButton optOpeningBracesOnNextLine;
	internal RadioButton optOpeningBracesOnSameLine;
	internal TextBox txtBracesExample;
	internal CheckBox chkIndentBraces;
	internal CheckBox chkPlaceElseAndCatchOnSameLineAsClosingBrace;
	internal CheckBox chkPlaceWhileOnSameLineAsClosingBrace;
	internal CheckBox chkRemoveBracesForSingleStatementBlocks;
	internal CheckBox chkRegardCommentsAsStatements;
	internal Label lblIndentType;
	internal RadioButton optTabs;
	internal RadioButton optSpaces;
	internal Label lblIndentLength;
	internal NumericUpDown numTabSize;
	internal TabItem tabCStyleTargetSpacing;
	internal CheckBox chkPadParenthesisContents;
	internal CheckBox chkPadBraceInitializers;
	internal CheckBox chkPadBracketContents;
	internal CheckBox chkUseSpacesAroundUnaryOperators;
	internal CheckBox chkUseSpaceAfterKeywordsInControlFlow;
	internal CheckBox chkCStyleTargetEnforceSpaceAfterCommentToken;
	internal CheckBox chkCStyleTargetEnforceSpacesAroundBinaryOperators;
	internal TextBox txtSpacingExample;
	internal TabItem tabVBTargetSpacing;
	internal CheckBox chkVBTargetEnforceSpaceAfterCommentToken;
	internal CheckBox chkVBTargetUseGenerousLineSpacing;
	internal TabItem tabPythonTargetSpacing;
	internal CheckBox chkPythonTargetEnforceSpaceAfterCommentToken;
	internal CheckBox chkPythonTargetEnforceSpacesAroundBinaryOperators;
	internal TabItem tabLineEndings;
	internal RadioButton optSlashRSlashN;
	internal RadioButton optSlashN;
	internal TabItem tabPointers;
	internal RadioButton optPointerCharsBeforeName;
	internal RadioButton optPointerCharsAfterType;
	internal CheckBox chkBreakControlStatements;
	internal RadioButton optLinesStartWithLogicalOps;
	internal RadioButton optLinesEndWithLogicalOps;
	internal CheckBox chkControlStructuresFirstConditionOnNewLine;
	internal CheckBox chkControlStructuresClosingParenthesisOnNewLine;
	internal CheckBox chkControlStructuresIndentClosingParenthesis;
	internal TextBox txtControlHeadersExample;
	internal Label lblControlStructuresMinimumConditions;
	internal Label lblControlStructuresMinimumLineLength;
	internal NumericUpDown numControlStructuresMinimumConditions;
	internal NumericUpDown numControlStructuresMinimumLineLength;
	internal RadioButton optControlStructuresBothConditions;
	internal RadioButton optControlStructuresEitherCondition;
	internal CheckBox chkBreakMethodDeclarations;
	internal CheckBox chkMethodDeclarationsFirstItemOnNewLine;
	internal CheckBox chkMethodDeclarationsClosingParenthesisOnNewLine;
	internal CheckBox chkMethodDeclarationsIndentClosingParenthesis;
	internal TextBox txtMethodDeclarationsExample;
	internal Label lblMaximumParameterCharacters;
	internal Label lblMethodDeclarationsMinimumItems;
	internal NumericUpDown numMaximumNumberOfParameterCharactersPerLine;
	internal NumericUpDown numMethodDeclarationsMinimumItems;
	internal CheckBox chkBreakMethodCalls;
	internal CheckBox chkMethodCallsFirstItemOnNewLine;
	internal CheckBox chkMethodCallsClosingParenthesisOnNewLine;
	internal CheckBox chkMethodCallsIndentClosingParenthesis;
	internal TextBox txtMethodCallsExample;
	internal Label lblMaximumArgumentCharacters;
	internal Label lblMethodCallsMinimumItems;
	internal NumericUpDown numMaximumNumberOfArgumentCharactersPerLine;
	internal NumericUpDown numMethodCallsMinimumItems;
	internal CheckBox chkBreakStringLiteralConcatenation;
	internal RadioButton optLinesStartWithConcatenationOperator;
	internal RadioButton optLinesEndWithConcatenationOperator;
	internal Label lblStringConcatenationMinimumLineLength;
	internal NumericUpDown numStringConcatenationMinimumLineLength;
	internal TextBox txtStringConcatenationExample;
	internal TabItem tabLINQ;
	internal CheckBox chkStartLINQQueriesOnNewLine;
	internal CheckBox chkBreakLINQQueriesOnKeywords;
	internal HyperlinkButton linkHelp;
	internal Button cmdOK;
	internal Button cmdCancel;

	[System.CodeDom.Compiler.GeneratedCode("Avalonia.Generators.NameGenerator.InitializeComponentCodeGenerator", "11.1.2.0")]
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	public void InitializeComponent(bool loadXaml = true)
	{
		if (loadXaml)
		{
			BuildControls(null, this);
		}
		INameScope nameScope = this.FindNameScope();
		this.tabMain = (nameScope != null) ? nameScope.Find<TabControl>("tabMain") : null;
		this.tabBraces = (nameScope != null) ? nameScope.Find<TabItem>("tabBraces") : null;
		this.optOpeningBracesOnNextLine = (nameScope != null) ? nameScope.Find<RadioButton>("optOpeningBracesOnNextLine") : null;
		this.optOpeningBracesOnSameLine = (nameScope != null) ? nameScope.Find<RadioButton>("optOpeningBracesOnSameLine") : null;
		this.txtBracesExample = (nameScope != null) ? nameScope.Find<TextBox>("txtBracesExample") : null;
		this.chkIndentBraces = (nameScope != null) ? nameScope.Find<CheckBox>("chkIndentBraces") : null;
		this.chkPlaceElseAndCatchOnSameLineAsClosingBrace = (nameScope != null) ? nameScope.Find<CheckBox>("chkPlaceElseAndCatchOnSameLineAsClosingBrace") : null;
		this.chkPlaceWhileOnSameLineAsClosingBrace = (nameScope != null) ? nameScope.Find<CheckBox>("chkPlaceWhileOnSameLineAsClosingBrace") : null;
		this.chkRemoveBracesForSingleStatementBlocks = (nameScope != null) ? nameScope.Find<CheckBox>("chkRemoveBracesForSingleStatementBlocks") : null;
		this.chkRegardCommentsAsStatements = (nameScope != null) ? nameScope.Find<CheckBox>("chkRegardCommentsAsStatements") : null;
		this.lblIndentType = (nameScope != null) ? nameScope.Find<Label>("lblIndentType") : null;
		this.optTabs = (nameScope != null) ? nameScope.Find<RadioButton>("optTabs") : null;
		this.optSpaces = (nameScope != null) ? nameScope.Find<RadioButton>("optSpaces") : null;
		this.lblIndentLength = (nameScope != null) ? nameScope.Find<Label>("lblIndentLength") : null;
		this.numTabSize = (nameScope != null) ? nameScope.Find<NumericUpDown>("numTabSize") : null;
		this.tabCStyleTargetSpacing = (nameScope != null) ? nameScope.Find<TabItem>("tabCStyleTargetSpacing") : null;
		this.chkPadParenthesisContents = (nameScope != null) ? nameScope.Find<CheckBox>("chkPadParenthesisContents") : null;
		this.chkPadBraceInitializers = (nameScope != null) ? nameScope.Find<CheckBox>("chkPadBraceInitializers") : null;
		this.chkPadBracketContents = (nameScope != null) ? nameScope.Find<CheckBox>("chkPadBracketContents") : null;
		this.chkUseSpacesAroundUnaryOperators = (nameScope != null) ? nameScope.Find<CheckBox>("chkUseSpacesAroundUnaryOperators") : null;
		this.chkUseSpaceAfterKeywordsInControlFlow = (nameScope != null) ? nameScope.Find<CheckBox>("chkUseSpaceAfterKeywordsInControlFlow") : null;
		this.chkCStyleTargetEnforceSpaceAfterCommentToken = (nameScope != null) ? nameScope.Find<CheckBox>("chkCStyleTargetEnforceSpaceAfterCommentToken") : null;
		this.chkCStyleTargetEnforceSpacesAroundBinaryOperators = (nameScope != null) ? nameScope.Find<CheckBox>("chkCStyleTargetEnforceSpacesAroundBinaryOperators") : null;
		this.txtSpacingExample = (nameScope != null) ? nameScope.Find<TextBox>("txtSpacingExample") : null;
		this.tabVBTargetSpacing = (nameScope != null) ? nameScope.Find<TabItem>("tabVBTargetSpacing") : null;
		this.chkVBTargetEnforceSpaceAfterCommentToken = (nameScope != null) ? nameScope.Find<CheckBox>("chkVBTargetEnforceSpaceAfterCommentToken") : null;
		this.chkVBTargetUseGenerousLineSpacing = (nameScope != null) ? nameScope.Find<CheckBox>("chkVBTargetUseGenerousLineSpacing") : null;
		this.tabPythonTargetSpacing = (nameScope != null) ? nameScope.Find<TabItem>("tabPythonTargetSpacing") : null;
		this.chkPythonTargetEnforceSpaceAfterCommentToken = (nameScope != null) ? nameScope.Find<CheckBox>("chkPythonTargetEnforceSpaceAfterCommentToken") : null;
		this.chkPythonTargetEnforceSpacesAroundBinaryOperators = (nameScope != null) ? nameScope.Find<CheckBox>("chkPythonTargetEnforceSpacesAroundBinaryOperators") : null;
		this.tabLineEndings = (nameScope != null) ? nameScope.Find<TabItem>("tabLineEndings") : null;
		this.optSlashRSlashN = (nameScope != null) ? nameScope.Find<RadioButton>("optSlashRSlashN") : null;
		this.optSlashN = (nameScope != null) ? nameScope.Find<RadioButton>("optSlashN") : null;
		this.tabPointers = (nameScope != null) ? nameScope.Find<TabItem>("tabPointers") : null;
		this.optPointerCharsBeforeName = (nameScope != null) ? nameScope.Find<RadioButton>("optPointerCharsBeforeName") : null;
		this.optPointerCharsAfterType = (nameScope != null) ? nameScope.Find<RadioButton>("optPointerCharsAfterType") : null;
		this.chkBreakControlStatements = (nameScope != null) ? nameScope.Find<CheckBox>("chkBreakControlStatements") : null;
		this.optLinesStartWithLogicalOps = (nameScope != null) ? nameScope.Find<RadioButton>("optLinesStartWithLogicalOps") : null;
		this.optLinesEndWithLogicalOps = (nameScope != null) ? nameScope.Find<RadioButton>("optLinesEndWithLogicalOps") : null;
		this.chkControlStructuresFirstConditionOnNewLine = (nameScope != null) ? nameScope.Find<CheckBox>("chkControlStructuresFirstConditionOnNewLine") : null;
		this.chkControlStructuresClosingParenthesisOnNewLine = (nameScope != null) ? nameScope.Find<CheckBox>("chkControlStructuresClosingParenthesisOnNewLine") : null;
		this.chkControlStructuresIndentClosingParenthesis = (nameScope != null) ? nameScope.Find<CheckBox>("chkControlStructuresIndentClosingParenthesis") : null;
		this.txtControlHeadersExample = (nameScope != null) ? nameScope.Find<TextBox>("txtControlHeadersExample") : null;
		this.lblControlStructuresMinimumConditions = (nameScope != null) ? nameScope.Find<Label>("lblControlStructuresMinimumConditions") : null;
		this.lblControlStructuresMinimumLineLength = (nameScope != null) ? nameScope.Find<Label>("lblControlStructuresMinimumLineLength") : null;
		this.numControlStructuresMinimumConditions = (nameScope != null) ? nameScope.Find<NumericUpDown>("numControlStructuresMinimumConditions") : null;
		this.numControlStructuresMinimumLineLength = (nameScope != null) ? nameScope.Find<NumericUpDown>("numControlStructuresMinimumLineLength") : null;
		this.optControlStructuresBothConditions = (nameScope != null) ? nameScope.Find<RadioButton>("optControlStructuresBothConditions") : null;
		this.optControlStructuresEitherCondition = (nameScope != null) ? nameScope.Find<RadioButton>("optControlStructuresEitherCondition") : null;
		this.chkBreakMethodDeclarations = (nameScope != null) ? nameScope.Find<CheckBox>("chkBreakMethodDeclarations") : null;
		this.chkMethodDeclarationsFirstItemOnNewLine = (nameScope != null) ? nameScope.Find<CheckBox>("chkMethodDeclarationsFirstItemOnNewLine") : null;
		this.chkMethodDeclarationsClosingParenthesisOnNewLine = (nameScope != null) ? nameScope.Find<CheckBox>("chkMethodDeclarationsClosingParenthesisOnNewLine") : null;
		this.chkMethodDeclarationsIndentClosingParenthesis = (nameScope != null) ? nameScope.Find<CheckBox>("chkMethodDeclarationsIndentClosingParenthesis") : null;
		this.txtMethodDeclarationsExample = (nameScope != null) ? nameScope.Find<TextBox>("txtMethodDeclarationsExample") : null;
		this.lblMaximumParameterCharacters = (nameScope != null) ? nameScope.Find<Label>("lblMaximumParameterCharacters") : null;
		this.lblMethodDeclarationsMinimumItems = (nameScope != null) ? nameScope.Find<Label>("lblMethodDeclarationsMinimumItems") : null;
		this.numMaximumNumberOfParameterCharactersPerLine = (nameScope != null) ? nameScope.Find<NumericUpDown>("numMaximumNumberOfParameterCharactersPerLine") : null;
		this.numMethodDeclarationsMinimumItems = (nameScope != null) ? nameScope.Find<NumericUpDown>("numMethodDeclarationsMinimumItems") : null;
		this.chkBreakMethodCalls = (nameScope != null) ? nameScope.Find<CheckBox>("chkBreakMethodCalls") : null;
		this.chkMethodCallsFirstItemOnNewLine = (nameScope != null) ? nameScope.Find<CheckBox>("chkMethodCallsFirstItemOnNewLine") : null;
		this.chkMethodCallsClosingParenthesisOnNewLine = (nameScope != null) ? nameScope.Find<CheckBox>("chkMethodCallsClosingParenthesisOnNewLine") : null;
		this.chkMethodCallsIndentClosingParenthesis = (nameScope != null) ? nameScope.Find<CheckBox>("chkMethodCallsIndentClosingParenthesis") : null;
		this.txtMethodCallsExample = (nameScope != null) ? nameScope.Find<TextBox>("txtMethodCallsExample") : null;
		this.lblMaximumArgumentCharacters = (nameScope != null) ? nameScope.Find<Label>("lblMaximumArgumentCharacters") : null;
		this.lblMethodCallsMinimumItems = (nameScope != null) ? nameScope.Find<Label>("lblMethodCallsMinimumItems") : null;
		this.numMaximumNumberOfArgumentCharactersPerLine = (nameScope != null) ? nameScope.Find<NumericUpDown>("numMaximumNumberOfArgumentCharactersPerLine") : null;
		this.numMethodCallsMinimumItems = (nameScope != null) ? nameScope.Find<NumericUpDown>("numMethodCallsMinimumItems") : null;
		this.chkBreakStringLiteralConcatenation = (nameScope != null) ? nameScope.Find<CheckBox>("chkBreakStringLiteralConcatenation") : null;
		this.optLinesStartWithConcatenationOperator = (nameScope != null) ? nameScope.Find<RadioButton>("optLinesStartWithConcatenationOperator") : null;
		this.optLinesEndWithConcatenationOperator = (nameScope != null) ? nameScope.Find<RadioButton>("optLinesEndWithConcatenationOperator") : null;
		this.lblStringConcatenationMinimumLineLength = (nameScope != null) ? nameScope.Find<Label>("lblStringConcatenationMinimumLineLength") : null;
		this.numStringConcatenationMinimumLineLength = (nameScope != null) ? nameScope.Find<NumericUpDown>("numStringConcatenationMinimumLineLength") : null;
		this.txtStringConcatenationExample = (nameScope != null) ? nameScope.Find<TextBox>("txtStringConcatenationExample") : null;
		this.tabLINQ = (nameScope != null) ? nameScope.Find<TabItem>("tabLINQ") : null;
		this.chkStartLINQQueriesOnNewLine = (nameScope != null) ? nameScope.Find<CheckBox>("chkStartLINQQueriesOnNewLine") : null;
		this.chkBreakLINQQueriesOnKeywords = (nameScope != null) ? nameScope.Find<CheckBox>("chkBreakLINQQueriesOnKeywords") : null;
		this.linkHelp = (nameScope != null) ? nameScope.Find<HyperlinkButton>("linkHelp") : null;
		this.cmdOK = (nameScope != null) ? nameScope.Find<Button>("cmdOK") : null;
		this.cmdCancel = (nameScope != null) ? nameScope.Find<Button>("cmdCancel") : null;
	}

	/// <summary>
	/// This builds the whole dialog tree in code rather than from markup. Controls that later code
	/// looks up by name go through Named; plain layout panels and some labels and tabs are left
	/// unregistered and cannot be found by name.
	/// </summary>
	private static void BuildControls(System.IServiceProvider serviceProvider, winWhiteSpaceFormatting window)
	{
		NameScope nameScope = new NameScope();
		// Every control passed here must have a Name set before the call, because it is registered
		// under control.Name. Avalonia's NameScope rejects a second registration under the same
		// name, so each name must stay unique across all tabs.
		T Named<T>(T control) where T : StyledElement
		{
			nameScope.Register(control.Name, control);
			// Hooked before any other handler of the box, so an emptied box has its value back
			// before the examples read it.
			if (control is NumericUpDown number)
				number.ValueChanged += window.NumberBox_ValueChanged;
			return control;
		}

		window.Width = 830;
		window.Height = 430;
		// This text is only a placeholder; the real title is assigned elsewhere once the window is
		// set up.
		window.Title = "...set at runtime...";
		window.Classes.Add("DorbevoDialog");

		DockPanel mainPanel = new DockPanel();
		window.Content = mainPanel;
		// The background is bound to a resource observable rather than read once, so it follows
		// later changes to "MainPanelBackColor".
		mainPanel.Bind(Panel.BackgroundProperty, mainPanel.GetResourceObservable("MainPanelBackColor"));

		// The fixed height of 370 leaves 60 of the window's 430 for the separator and the button
		// row docked below the tabs. Enlarging it without enlarging the window squeezes the
		// buttons.
		TabControl tabMain = Named(new TabControl { Name = "tabMain", Classes = { "DorbevoScrollingTab" }, Height = 370 });
		DockPanel.SetDock(tabMain, Dock.Top);
		mainPanel.Children.Add(tabMain);

		// Braces
		TabItem tabBraces = Named(new TabItem { Name = "tabBraces", Classes = { "DorbevoScrollableTabItem" }, Header = "Braces" });
		tabMain.Items.Add(tabBraces);
		DockPanel bracesPanel = new DockPanel { Margin = new Thickness(12, 12, 12, 12) };
		tabBraces.Content = bracesPanel;

		// LastChildFill is false so that the example box docked right keeps its 230 width and
		// stays at the right edge instead of stretching to fill.
		DockPanel bracesTopPanel = new DockPanel { LastChildFill = false };
		DockPanel.SetDock(bracesTopPanel, Dock.Top);
		bracesPanel.Children.Add(bracesTopPanel);

		StackPanel openBracePanel = new StackPanel { Orientation = Orientation.Vertical };
		DockPanel.SetDock(openBracePanel, Dock.Left);
		bracesTopPanel.Children.Add(openBracePanel);
		// Radio buttons exclude each other only within the same GroupName. Each group here must
		// use a name that no other tab reuses, or buttons on different tabs would uncheck each
		// other.
		openBracePanel.Children.Add(Named(new RadioButton { Name = "optOpeningBracesOnNextLine", TabIndex = 0, GroupName = "OpenBrace", Content = "Open brace on next line" }));
		openBracePanel.Children.Add(Named(new RadioButton { Name = "optOpeningBracesOnSameLine", TabIndex = 1, GroupName = "OpenBrace", Content = "Open brace on same line" }));

		// The example boxes are read-only, so the user cannot edit them; only code changes their
		// text.
		TextBox txtBracesExample = Named(new TextBox { Name = "txtBracesExample", TabIndex = 2, IsReadOnly = true, Width = 230, Height = 100 });
		DockPanel.SetDock(txtBracesExample, Dock.Right);
		bracesTopPanel.Children.Add(txtBracesExample);

		StackPanel bracesOptionsPanel = new StackPanel { Orientation = Orientation.Vertical };
		// bracesPanel keeps the default LastChildFill, so this last child takes all remaining
		// space, whatever Dock value it has.
		DockPanel.SetDock(bracesOptionsPanel, Dock.Bottom);
		bracesPanel.Children.Add(bracesOptionsPanel);
		// TabIndex starts again at 0 on each tab. Order only matters among the controls of the tab
		// on view.
		bracesOptionsPanel.Children.Add(Named(new CheckBox { Name = "chkIndentBraces", TabIndex = 3, Content = "Indent braces" }));
		bracesOptionsPanel.Children.Add(Named(new CheckBox { Name = "chkPlaceElseAndCatchOnSameLineAsClosingBrace", TabIndex = 4, Content = "Place else/catch/finally on the prior closing brace line" }));
		bracesOptionsPanel.Children.Add(Named(new CheckBox { Name = "chkPlaceWhileOnSameLineAsClosingBrace", TabIndex = 5, Content = "Place 'while' on the closing brace line of do-while blocks" }));
		bracesOptionsPanel.Children.Add(Named(new CheckBox { Name = "chkRemoveBracesForSingleStatementBlocks", TabIndex = 6, Content = "Remove braces for single statement blocks" }));
		// The left margin of 30 sets this option under "Remove braces for single statement blocks"
		// as its sub-option.
		bracesOptionsPanel.Children.Add(Named(new CheckBox { Name = "chkRegardCommentsAsStatements", TabIndex = 7, Content = "Regard a comment as a statement", Margin = new Thickness(30, 0, 0, 0) }));

		// Indentation
		TabItem tabIndentation = new TabItem { Classes = { "DorbevoScrollableTabItem" }, Header = "Indentation" };
		tabMain.Items.Add(tabIndentation);
		DockPanel indentationPanel = new DockPanel { LastChildFill = false, Margin = new Thickness(12, 12, 12, 12) };
		tabIndentation.Content = indentationPanel;

		StackPanel indentTypePanel = new StackPanel { Orientation = Orientation.Horizontal };
		DockPanel.SetDock(indentTypePanel, Dock.Top);
		indentationPanel.Children.Add(indentTypePanel);
		indentTypePanel.Children.Add(Named(new Label { Name = "lblIndentType", Content = "Preferred type of indentation", Margin = new Thickness(0, 4, 0, 0) }));
		RadioButton optTabs = Named(new RadioButton { Name = "optTabs", TabIndex = 0, GroupName = "Indentation", Content = "Tabs", Margin = new Thickness(30, 0, 3, 0) });
		// Tabs and Spaces share one handler. A switch between them raises it twice: once for the
		// button being unchecked and once for the one being checked. The handler sees both events.
		optTabs.IsCheckedChanged += window.SpacesVsTabs_CheckedChanged;
		indentTypePanel.Children.Add(optTabs);
		RadioButton optSpaces = Named(new RadioButton { Name = "optSpaces", TabIndex = 1, GroupName = "Indentation", Content = "Spaces", Margin = new Thickness(30, 0, 3, 0) });
		optSpaces.IsCheckedChanged += window.SpacesVsTabs_CheckedChanged;
		indentTypePanel.Children.Add(optSpaces);

		StackPanel indentLengthPanel = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(0, 3, 0, 0) };
		DockPanel.SetDock(indentLengthPanel, Dock.Top);
		indentationPanel.Children.Add(indentLengthPanel);
		// The label content here is also a placeholder, replaced at runtime.
		indentLengthPanel.Children.Add(Named(new Label { Name = "lblIndentLength", Content = "...set at runtime...", Margin = new Thickness(0, 8, 0, 0) }));
		// The tab size is limited to 2 through 8 in steps of 1 and starts at 4. Text typed outside
		// that range is clamped by the control to these bounds.
		indentLengthPanel.Children.Add(Named(new NumericUpDown { Name = "numTabSize", TabIndex = 2, Minimum = 2, Maximum = 8, Increment = 1, Value = 4, Margin = new Thickness(100, 3, 3, 3) }));

		// C-style target spacing
		TabItem tabCStyleTargetSpacing = Named(new TabItem { Name = "tabCStyleTargetSpacing", Classes = { "DorbevoScrollableTabItem" }, Header = "Spacing" });
		tabMain.Items.Add(tabCStyleTargetSpacing);
		DockPanel cStyleSpacingPanel = new DockPanel { LastChildFill = false, Margin = new Thickness(12, 12, 12, 12) };
		tabCStyleTargetSpacing.Content = cStyleSpacingPanel;

		StackPanel cStyleOptionsPanel = new StackPanel { Orientation = Orientation.Vertical };
		DockPanel.SetDock(cStyleOptionsPanel, Dock.Left);
		cStyleSpacingPanel.Children.Add(cStyleOptionsPanel);

		CheckBox chkPadParenthesisContents = Named(new CheckBox { Name = "chkPadParenthesisContents", TabIndex = 0, Content = "Pad parenthesis contents with spaces" });
		chkPadParenthesisContents.IsCheckedChanged += window.chkPadParenthesisContents_CheckedChanged;
		cStyleOptionsPanel.Children.Add(chkPadParenthesisContents);

		CheckBox chkPadBraceInitializers = Named(new CheckBox { Name = "chkPadBraceInitializers", TabIndex = 1, Content = "Pad brace initializers with spaces" });
		chkPadBraceInitializers.IsCheckedChanged += window.chkPadBraceInitializers_CheckedChanged;
		cStyleOptionsPanel.Children.Add(chkPadBraceInitializers);

		CheckBox chkPadBracketContents = Named(new CheckBox { Name = "chkPadBracketContents", TabIndex = 2, Content = "Pad bracket contents with spaces" });
		chkPadBracketContents.IsCheckedChanged += window.chkPadBracketContents_CheckedChanged;
		cStyleOptionsPanel.Children.Add(chkPadBracketContents);

		CheckBox chkUseSpacesAroundUnaryOperators = Named(new CheckBox { Name = "chkUseSpacesAroundUnaryOperators", TabIndex = 3, Content = "Use spaces around unary operators" });
		chkUseSpacesAroundUnaryOperators.IsCheckedChanged += window.chkUseSpacesAroundUnaryOperators_CheckedChanged;
		cStyleOptionsPanel.Children.Add(chkUseSpacesAroundUnaryOperators);

		CheckBox chkUseSpaceAfterKeywordsInControlFlow = Named(new CheckBox { Name = "chkUseSpaceAfterKeywordsInControlFlow", TabIndex = 4, Content = "Use space after control flow keywords" });
		chkUseSpaceAfterKeywordsInControlFlow.IsCheckedChanged += window.chkUseSpaceAfterKeywordsInControlFlow_CheckedChanged;
		cStyleOptionsPanel.Children.Add(chkUseSpaceAfterKeywordsInControlFlow);

		CheckBox chkCStyleTargetEnforceSpaceAfterCommentToken = Named(new CheckBox { Name = "chkCStyleTargetEnforceSpaceAfterCommentToken", TabIndex = 5, Content = "Enforce space after comment token" });
		chkCStyleTargetEnforceSpaceAfterCommentToken.IsCheckedChanged += window.chkSpaceAfterCommentToken_CheckedChanged;
		cStyleOptionsPanel.Children.Add(chkCStyleTargetEnforceSpaceAfterCommentToken);

		CheckBox chkCStyleTargetEnforceSpacesAroundBinaryOperators = Named(new CheckBox { Name = "chkCStyleTargetEnforceSpacesAroundBinaryOperators", TabIndex = 6, Content = "Enforce spaces around binary operators" });
		chkCStyleTargetEnforceSpacesAroundBinaryOperators.IsCheckedChanged += window.chkEnforceSpacesAroundBinaryOperators_CheckedChanged;
		cStyleOptionsPanel.Children.Add(chkCStyleTargetEnforceSpacesAroundBinaryOperators);

		// VerticalAlignment Top keeps the 120-high example at the top of the docked region instead
		// of centring it against the checkbox column.
		TextBox txtSpacingExample = Named(new TextBox { Name = "txtSpacingExample", IsReadOnly = true, TabIndex = 7, Width = 230, Height = 120, VerticalAlignment = VerticalAlignment.Top });
		DockPanel.SetDock(txtSpacingExample, Dock.Right);
		cStyleSpacingPanel.Children.Add(txtSpacingExample);

		// VB target spacing
		TabItem tabVBTargetSpacing = Named(new TabItem { Name = "tabVBTargetSpacing", Classes = { "DorbevoScrollableTabItem" }, Header = "Spacing" });
		tabMain.Items.Add(tabVBTargetSpacing);
		StackPanel vbSpacingPanel = new StackPanel { Orientation = Orientation.Vertical, Margin = new Thickness(12, 12, 12, 12) };
		tabVBTargetSpacing.Content = vbSpacingPanel;
		vbSpacingPanel.Children.Add(Named(new CheckBox { Name = "chkVBTargetEnforceSpaceAfterCommentToken", TabIndex = 0, Content = "Enforce space after comment token" }));
		vbSpacingPanel.Children.Add(Named(new CheckBox { Name = "chkVBTargetUseGenerousLineSpacing", TabIndex = 1, Content = "Use generous line spacing" }));

		// Python target spacing
		TabItem tabPythonTargetSpacing = Named(new TabItem { Name = "tabPythonTargetSpacing", Classes = { "DorbevoScrollableTabItem" }, Header = "Spacing" });
		tabMain.Items.Add(tabPythonTargetSpacing);
		StackPanel pythonSpacingPanel = new StackPanel { Orientation = Orientation.Vertical, Margin = new Thickness(12, 12, 12, 12) };
		tabPythonTargetSpacing.Content = pythonSpacingPanel;
		pythonSpacingPanel.Children.Add(Named(new CheckBox { Name = "chkPythonTargetEnforceSpaceAfterCommentToken", TabIndex = 0, Content = "Enforce space after comment token" }));
		pythonSpacingPanel.Children.Add(Named(new CheckBox { Name = "chkPythonTargetEnforceSpacesAroundBinaryOperators", TabIndex = 1, Content = "Enforce spaces around binary operators" }));

		// Line endings
		TabItem tabLineEndings = Named(new TabItem { Name = "tabLineEndings", Classes = { "DorbevoScrollableTabItem" }, Header = "Line Endings" });
		tabMain.Items.Add(tabLineEndings);
		StackPanel lineEndingsPanel = new StackPanel { Orientation = Orientation.Vertical, Margin = new Thickness(12, 12, 12, 12) };
		tabLineEndings.Content = lineEndingsPanel;
		lineEndingsPanel.Children.Add(new Label { Content = "Output lines separated by", Margin = new Thickness(0, 4, 0, 0) });
		// The doubled backslashes make the button show the characters \r\n literally, not an
		// actual line break.
		lineEndingsPanel.Children.Add(Named(new RadioButton { Name = "optSlashRSlashN", TabIndex = 0, GroupName = "LineEndings", Content = "\\r\\n", Margin = new Thickness(30, 0, 3, 0) }));
		lineEndingsPanel.Children.Add(Named(new RadioButton { Name = "optSlashN", TabIndex = 1, GroupName = "LineEndings", Content = "\\n", Margin = new Thickness(30, 0, 3, 0) }));

		// Pointers
		TabItem tabPointers = Named(new TabItem { Name = "tabPointers", Classes = { "DorbevoScrollableTabItem" }, Header = "Pointers" });
		tabMain.Items.Add(tabPointers);
		StackPanel pointersPanel = new StackPanel { Orientation = Orientation.Vertical, Margin = new Thickness(12, 12, 12, 12) };
		tabPointers.Content = pointersPanel;
		pointersPanel.Children.Add(new Label { Content = "Placement of pointer symbol", Margin = new Thickness(0, 4, 0, 0) });
		pointersPanel.Children.Add(Named(new RadioButton { Name = "optPointerCharsBeforeName", TabIndex = 0, GroupName = "PointerPlacement", Content = "Immediately before name (e.g., Foo *myFoo)", Margin = new Thickness(30, 0, 3, 0) }));
		pointersPanel.Children.Add(Named(new RadioButton { Name = "optPointerCharsAfterType", TabIndex = 1, GroupName = "PointerPlacement", Content = "Immediately after type (e.g., Foo* myFoo)", Margin = new Thickness(30, 0, 3, 0) }));

		// Control statements
		TabItem tabControlStatements = new TabItem { Classes = { "DorbevoScrollableTabItem" }, Header = "Control Statements" };
		tabMain.Items.Add(tabControlStatements);
		DockPanel controlStatementsPanel = new DockPanel { LastChildFill = false, Margin = new Thickness(12, 12, 12, 12) };
		tabControlStatements.Content = controlStatementsPanel;

		DockPanel controlStatementsTopPanel = new DockPanel { LastChildFill = false };
		DockPanel.SetDock(controlStatementsTopPanel, Dock.Top);
		controlStatementsPanel.Children.Add(controlStatementsTopPanel);

		StackPanel controlStatementsOptionsPanel = new StackPanel { Orientation = Orientation.Vertical };
		DockPanel.SetDock(controlStatementsOptionsPanel, Dock.Left);
		controlStatementsTopPanel.Children.Add(controlStatementsOptionsPanel);

		CheckBox chkBreakControlStatements = Named(new CheckBox { Name = "chkBreakControlStatements", TabIndex = 0, Content = "Break on primary conditions" });
		chkBreakControlStatements.IsCheckedChanged += window.chkBreakControlStatements_CheckedChanged;
		controlStatementsOptionsPanel.Children.Add(chkBreakControlStatements);

		RadioButton optLinesStartWithLogicalOps = Named(new RadioButton { Name = "optLinesStartWithLogicalOps", TabIndex = 1, GroupName = "LogicalOperatorPlacement", Content = "Lines start with logical operators", Margin = new Thickness(30, 0, 3, 0) });
		// Both logical-operator radios share one handler, so it runs for the unchecked button as
		// well as the checked one.
		optLinesStartWithLogicalOps.IsCheckedChanged += window.LogicalOperatorPlacement_CheckedChanged;
		controlStatementsOptionsPanel.Children.Add(optLinesStartWithLogicalOps);

		RadioButton optLinesEndWithLogicalOps = Named(new RadioButton { Name = "optLinesEndWithLogicalOps", TabIndex = 2, GroupName = "LogicalOperatorPlacement", Content = "Lines end with logical operators", Margin = new Thickness(30, 0, 3, 0) });
		optLinesEndWithLogicalOps.IsCheckedChanged += window.LogicalOperatorPlacement_CheckedChanged;
		controlStatementsOptionsPanel.Children.Add(optLinesEndWithLogicalOps);

		// The left margin of 30 sets this and the next option under "Break on primary conditions".
		CheckBox chkControlStructuresFirstConditionOnNewLine = Named(new CheckBox { Name = "chkControlStructuresFirstConditionOnNewLine", TabIndex = 3, Content = "First condition on new line", Margin = new Thickness(30, 0, 3, 0) });
		chkControlStructuresFirstConditionOnNewLine.IsCheckedChanged += window.chkControlStructuresFirstConditionOnNewLine_CheckedChanged;
		controlStatementsOptionsPanel.Children.Add(chkControlStructuresFirstConditionOnNewLine);

		CheckBox chkControlStructuresClosingParenthesisOnNewLine = Named(new CheckBox { Name = "chkControlStructuresClosingParenthesisOnNewLine", TabIndex = 4, Content = "Closing parenthesis on new line", Margin = new Thickness(30, 0, 3, 0) });
		chkControlStructuresClosingParenthesisOnNewLine.IsCheckedChanged += window.chkControlStructuresClosingParenthesisOnNewLine_CheckedChanged;
		controlStatementsOptionsPanel.Children.Add(chkControlStructuresClosingParenthesisOnNewLine);

		// The margin of 60 puts this a second level in, under "Closing parenthesis on new line".
		CheckBox chkControlStructuresIndentClosingParenthesis = Named(new CheckBox { Name = "chkControlStructuresIndentClosingParenthesis", TabIndex = 5, Content = "Indent closing parenthesis", Margin = new Thickness(60, 0, 0, 0) });
		chkControlStructuresIndentClosingParenthesis.IsCheckedChanged += window.chkControlStructuresIndentClosingParenthesis_CheckedChanged;
		controlStatementsOptionsPanel.Children.Add(chkControlStructuresIndentClosingParenthesis);

		StackPanel controlHeadersExamplePanel = new StackPanel { Orientation = Orientation.Vertical };
		DockPanel.SetDock(controlHeadersExamplePanel, Dock.Right);
		controlStatementsTopPanel.Children.Add(controlHeadersExamplePanel);
		controlHeadersExamplePanel.Children.Add(Named(new TextBox { Name = "txtControlHeadersExample", IsReadOnly = true, TabIndex = 6, Width = 230, Height = 100 }));

		StackPanel controlStatementsBottomPanel = new StackPanel { Orientation = Orientation.Horizontal };
		DockPanel.SetDock(controlStatementsBottomPanel, Dock.Bottom);
		controlStatementsPanel.Children.Add(controlStatementsBottomPanel);

		StackPanel controlStatementsLabelsPanel = new StackPanel { Orientation = Orientation.Vertical };
		controlStatementsBottomPanel.Children.Add(controlStatementsLabelsPanel);
		controlStatementsLabelsPanel.Children.Add(Named(new Label { Name = "lblControlStructuresMinimumConditions", Content = "Minimum number of conditions for option to take effect", Margin = new Thickness(30, 8, 0, 0) }));
		controlStatementsLabelsPanel.Children.Add(Named(new Label { Name = "lblControlStructuresMinimumLineLength", Content = "Minimum line length in characters for option to take effect", Margin = new Thickness(30, 14, 0, 0) }));

		StackPanel controlStatementsNumbersPanel = new StackPanel { Orientation = Orientation.Vertical };
		controlStatementsBottomPanel.Children.Add(controlStatementsNumbersPanel);

		// The minimum condition count runs from 2 to 10. A single condition can never be selected,
		// since there is nothing to break between.
		NumericUpDown numControlStructuresMinimumConditions = Named(new NumericUpDown { Name = "numControlStructuresMinimumConditions", TabIndex = 7, Minimum = 2, Maximum = 10, Increment = 1, Value = 2, Margin = new Thickness(20, 3, 3, 3) });
		// Every NumericUpDown sets Value in its initializer before its ValueChanged handler is
		// attached, so the starting values shown here never raise the handler during construction.
		// The same holds for each IsCheckedChanged subscription below.
		numControlStructuresMinimumConditions.ValueChanged += window.numControlStructuresMinimumConditions_ValueChanged;
		controlStatementsNumbersPanel.Children.Add(numControlStructuresMinimumConditions);

		// The line length runs from 10 to 200 in steps of 10 and starts at 40. The up and down
		// arrows move it 40, 50, 60 and so on.
		NumericUpDown numControlStructuresMinimumLineLength = Named(new NumericUpDown { Name = "numControlStructuresMinimumLineLength", TabIndex = 8, Minimum = 10, Maximum = 200, Increment = 10, Value = 40, Margin = new Thickness(20, 3, 3, 3) });
		numControlStructuresMinimumLineLength.ValueChanged += window.numControlStructuresMinimumLineLength_ValueChanged;
		controlStatementsNumbersPanel.Children.Add(numControlStructuresMinimumLineLength);

		StackPanel controlStatementsConditionsPanel = new StackPanel { Orientation = Orientation.Vertical };
		controlStatementsBottomPanel.Children.Add(controlStatementsConditionsPanel);
		RadioButton optControlStructuresBothConditions = Named(new RadioButton { Name = "optControlStructuresBothConditions", TabIndex = 9, GroupName = "ControlStructuresConditions", Content = "Require both conditions", Margin = new Thickness(20, 3, 0, 0) });
		// The condition radios change the same example as the logical-operator radios, so they
		// share their handler.
		optControlStructuresBothConditions.IsCheckedChanged += window.LogicalOperatorPlacement_CheckedChanged;
		controlStatementsConditionsPanel.Children.Add(optControlStructuresBothConditions);
		RadioButton optControlStructuresEitherCondition = Named(new RadioButton { Name = "optControlStructuresEitherCondition", TabIndex = 10, GroupName = "ControlStructuresConditions", Content = "Require either condition", Margin = new Thickness(20, 3, 0, 0) });
		optControlStructuresEitherCondition.IsCheckedChanged += window.LogicalOperatorPlacement_CheckedChanged;
		controlStatementsConditionsPanel.Children.Add(optControlStructuresEitherCondition);

		// Method declarations
		TabItem tabMethodDeclarations = new TabItem { Classes = { "DorbevoScrollableTabItem" }, Header = "Method Declarations" };
		tabMain.Items.Add(tabMethodDeclarations);
		DockPanel methodDeclarationsPanel = new DockPanel { LastChildFill = false, Margin = new Thickness(12, 12, 12, 12) };
		tabMethodDeclarations.Content = methodDeclarationsPanel;

		DockPanel methodDeclarationsTopPanel = new DockPanel { LastChildFill = false };
		DockPanel.SetDock(methodDeclarationsTopPanel, Dock.Top);
		methodDeclarationsPanel.Children.Add(methodDeclarationsTopPanel);

		StackPanel methodDeclarationsOptionsPanel = new StackPanel { Orientation = Orientation.Vertical };
		DockPanel.SetDock(methodDeclarationsOptionsPanel, Dock.Left);
		methodDeclarationsTopPanel.Children.Add(methodDeclarationsOptionsPanel);

		CheckBox chkBreakMethodDeclarations = Named(new CheckBox { Name = "chkBreakMethodDeclarations", TabIndex = 0, Content = "Break on parameters" });
		chkBreakMethodDeclarations.IsCheckedChanged += window.chkBreakMethodDeclarations_CheckedChanged;
		methodDeclarationsOptionsPanel.Children.Add(chkBreakMethodDeclarations);

		CheckBox chkMethodDeclarationsFirstItemOnNewLine = Named(new CheckBox { Name = "chkMethodDeclarationsFirstItemOnNewLine", TabIndex = 1, Content = "First parameter on new line", Margin = new Thickness(30, 0, 3, 0) });
		chkMethodDeclarationsFirstItemOnNewLine.IsCheckedChanged += window.chkMethodDeclarationsFirstItemOnNewLine_CheckedChanged;
		methodDeclarationsOptionsPanel.Children.Add(chkMethodDeclarationsFirstItemOnNewLine);

		CheckBox chkMethodDeclarationsClosingParenthesisOnNewLine = Named(new CheckBox { Name = "chkMethodDeclarationsClosingParenthesisOnNewLine", TabIndex = 2, Content = "Closing parenthesis on new line", Margin = new Thickness(30, 0, 3, 0) });
		chkMethodDeclarationsClosingParenthesisOnNewLine.IsCheckedChanged += window.chkMethodDeclarationsClosingParenthesisOnNewLine_CheckedChanged;
		methodDeclarationsOptionsPanel.Children.Add(chkMethodDeclarationsClosingParenthesisOnNewLine);

		// The margin of 60 sets this one level below "Closing parenthesis on new line" for
		// declarations.
		CheckBox chkMethodDeclarationsIndentClosingParenthesis = Named(new CheckBox { Name = "chkMethodDeclarationsIndentClosingParenthesis", TabIndex = 3, Content = "Indent closing parenthesis", Margin = new Thickness(60, 0, 0, 0) });
		chkMethodDeclarationsIndentClosingParenthesis.IsCheckedChanged += window.chkMethodDeclarationsIndentClosingParenthesis_CheckedChanged;
		methodDeclarationsOptionsPanel.Children.Add(chkMethodDeclarationsIndentClosingParenthesis);

		StackPanel methodDeclarationsExamplePanel = new StackPanel { Orientation = Orientation.Vertical };
		DockPanel.SetDock(methodDeclarationsExamplePanel, Dock.Right);
		methodDeclarationsTopPanel.Children.Add(methodDeclarationsExamplePanel);
		methodDeclarationsExamplePanel.Children.Add(Named(new TextBox { Name = "txtMethodDeclarationsExample", IsReadOnly = true, TabIndex = 4, Width = 380, Height = 100 }));

		StackPanel methodDeclarationsBottomPanel = new StackPanel { Orientation = Orientation.Horizontal };
		DockPanel.SetDock(methodDeclarationsBottomPanel, Dock.Bottom);
		methodDeclarationsPanel.Children.Add(methodDeclarationsBottomPanel);

		StackPanel methodDeclarationsLabelsPanel = new StackPanel { Orientation = Orientation.Vertical };
		methodDeclarationsBottomPanel.Children.Add(methodDeclarationsLabelsPanel);
		methodDeclarationsLabelsPanel.Children.Add(Named(new Label { Name = "lblMaximumParameterCharacters", Content = "Maximum number of parameter characters per converted line", Margin = new Thickness(30, 8, 0, 0) }));
		methodDeclarationsLabelsPanel.Children.Add(Named(new Label { Name = "lblMethodDeclarationsMinimumItems", Content = "Minimum number of parameters for option to take effect", Margin = new Thickness(30, 14, 0, 0) }));

		StackPanel methodDeclarationsNumbersPanel = new StackPanel { Orientation = Orientation.Vertical };
		methodDeclarationsBottomPanel.Children.Add(methodDeclarationsNumbersPanel);

		// The parameter character limit uses the same 10 to 200 range, stepped by 10, that the
		// line-length fields use.
		NumericUpDown numMaximumNumberOfParameterCharactersPerLine = Named(new NumericUpDown { Name = "numMaximumNumberOfParameterCharactersPerLine", TabIndex = 5, Minimum = 10, Maximum = 200, Increment = 10, Value = 40, Margin = new Thickness(20, 3, 3, 3) });
		numMaximumNumberOfParameterCharactersPerLine.ValueChanged += window.numMaximumNumberOfParameterCharactersPerLine_ValueChanged;
		methodDeclarationsNumbersPanel.Children.Add(numMaximumNumberOfParameterCharactersPerLine);

		// The minimum parameter count runs from 2 to 10, matching the minimum condition count on
		// the control statements tab.
		NumericUpDown numMethodDeclarationsMinimumItems = Named(new NumericUpDown { Name = "numMethodDeclarationsMinimumItems", Minimum = 2, TabIndex = 6, Maximum = 10, Increment = 1, Value = 2, Margin = new Thickness(20, 3, 3, 3) });
		numMethodDeclarationsMinimumItems.ValueChanged += window.numMethodDeclarationsMinimumItems_ValueChanged;
		methodDeclarationsNumbersPanel.Children.Add(numMethodDeclarationsMinimumItems);

		// Method calls
		TabItem tabMethodCalls = new TabItem { Classes = { "DorbevoScrollableTabItem" }, Header = "Method Calls" };
		tabMain.Items.Add(tabMethodCalls);
		DockPanel methodCallsPanel = new DockPanel { LastChildFill = false, Margin = new Thickness(12, 12, 12, 12) };
		tabMethodCalls.Content = methodCallsPanel;

		DockPanel methodCallsTopPanel = new DockPanel { LastChildFill = false };
		DockPanel.SetDock(methodCallsTopPanel, Dock.Top);
		methodCallsPanel.Children.Add(methodCallsTopPanel);

		StackPanel methodCallsOptionsPanel = new StackPanel { Orientation = Orientation.Vertical };
		DockPanel.SetDock(methodCallsOptionsPanel, Dock.Left);
		methodCallsTopPanel.Children.Add(methodCallsOptionsPanel);

		CheckBox chkBreakMethodCalls = Named(new CheckBox { Name = "chkBreakMethodCalls", TabIndex = 0, Content = "Break on arguments" });
		chkBreakMethodCalls.IsCheckedChanged += window.chkBreakMethodCalls_CheckedChanged;
		methodCallsOptionsPanel.Children.Add(chkBreakMethodCalls);

		CheckBox chkMethodCallsFirstItemOnNewLine = Named(new CheckBox { Name = "chkMethodCallsFirstItemOnNewLine", TabIndex = 1, Content = "First argument on new line", Margin = new Thickness(30, 0, 3, 0) });
		chkMethodCallsFirstItemOnNewLine.IsCheckedChanged += window.chkMethodCallsFirstItemOnNewLine_CheckedChanged;
		methodCallsOptionsPanel.Children.Add(chkMethodCallsFirstItemOnNewLine);

		CheckBox chkMethodCallsClosingParenthesisOnNewLine = Named(new CheckBox { Name = "chkMethodCallsClosingParenthesisOnNewLine", TabIndex = 2, Content = "Closing parenthesis on new line", Margin = new Thickness(30, 0, 3, 0) });
		chkMethodCallsClosingParenthesisOnNewLine.IsCheckedChanged += window.chkMethodCallsClosingParenthesisOnNewLine_CheckedChanged;
		methodCallsOptionsPanel.Children.Add(chkMethodCallsClosingParenthesisOnNewLine);

		// The margin of 60 sets this one level below "Closing parenthesis on new line" for calls.
		CheckBox chkMethodCallsIndentClosingParenthesis = Named(new CheckBox { Name = "chkMethodCallsIndentClosingParenthesis", TabIndex = 3, Content = "Indent closing parenthesis", Margin = new Thickness(60, 0, 0, 0) });
		chkMethodCallsIndentClosingParenthesis.IsCheckedChanged += window.chkMethodCallsIndentClosingParenthesis_CheckedChanged;
		methodCallsOptionsPanel.Children.Add(chkMethodCallsIndentClosingParenthesis);

		StackPanel methodCallsExamplePanel = new StackPanel { Orientation = Orientation.Vertical };
		DockPanel.SetDock(methodCallsExamplePanel, Dock.Right);
		methodCallsTopPanel.Children.Add(methodCallsExamplePanel);
		methodCallsExamplePanel.Children.Add(Named(new TextBox { Name = "txtMethodCallsExample", IsReadOnly = true, TabIndex = 4, Width = 380, Height = 100 }));

		StackPanel methodCallsBottomPanel = new StackPanel { Orientation = Orientation.Horizontal };
		DockPanel.SetDock(methodCallsBottomPanel, Dock.Bottom);
		methodCallsPanel.Children.Add(methodCallsBottomPanel);

		StackPanel methodCallsLabelsPanel = new StackPanel { Orientation = Orientation.Vertical };
		methodCallsBottomPanel.Children.Add(methodCallsLabelsPanel);
		methodCallsLabelsPanel.Children.Add(Named(new Label { Name = "lblMaximumArgumentCharacters", Content = "Maximum number of argument characters per converted line", Margin = new Thickness(30, 8, 0, 0) }));
		methodCallsLabelsPanel.Children.Add(Named(new Label { Name = "lblMethodCallsMinimumItems", Content = "Minimum number of arguments for option to take effect", Margin = new Thickness(30, 14, 0, 0) }));

		StackPanel methodCallsNumbersPanel = new StackPanel { Orientation = Orientation.Vertical };
		methodCallsBottomPanel.Children.Add(methodCallsNumbersPanel);

		// The argument character limit mirrors the parameter limit on the method declarations tab:
		// 10 to 200, stepped by 10, starting at 40.
		NumericUpDown numMaximumNumberOfArgumentCharactersPerLine = Named(new NumericUpDown { Name = "numMaximumNumberOfArgumentCharactersPerLine", TabIndex = 5, Minimum = 10, Maximum = 200, Increment = 10, Value = 40, Margin = new Thickness(20, 3, 3, 3) });
		numMaximumNumberOfArgumentCharactersPerLine.ValueChanged += window.numMaximumNumberOfArgumentCharactersPerLine_ValueChanged;
		methodCallsNumbersPanel.Children.Add(numMaximumNumberOfArgumentCharactersPerLine);

		NumericUpDown numMethodCallsMinimumItems = Named(new NumericUpDown { Name = "numMethodCallsMinimumItems", TabIndex = 6, Minimum = 2, Maximum = 10, Increment = 1, Value = 2, Margin = new Thickness(20, 3, 3, 3) });
		numMethodCallsMinimumItems.ValueChanged += window.numMethodCallsMinimumItems_ValueChanged;
		methodCallsNumbersPanel.Children.Add(numMethodCallsMinimumItems);

		// String literal concatenation
		TabItem tabStringConcatenation = new TabItem { Classes = { "DorbevoScrollableTabItem" }, Header = "String Literal Concatenation" };
		tabMain.Items.Add(tabStringConcatenation);
		DockPanel stringConcatenationPanel = new DockPanel { LastChildFill = false, Margin = new Thickness(12, 12, 12, 12) };
		tabStringConcatenation.Content = stringConcatenationPanel;

		StackPanel stringConcatenationOptionsPanel = new StackPanel { Orientation = Orientation.Vertical };
		DockPanel.SetDock(stringConcatenationOptionsPanel, Dock.Top);
		stringConcatenationPanel.Children.Add(stringConcatenationOptionsPanel);

		CheckBox chkBreakStringLiteralConcatenation = Named(new CheckBox { Name = "chkBreakStringLiteralConcatenation", TabIndex = 0, Content = "Break on concatenation operator" });
		chkBreakStringLiteralConcatenation.IsCheckedChanged += window.chkBreakStringLiteralConcatenation_CheckedChanged;
		stringConcatenationOptionsPanel.Children.Add(chkBreakStringLiteralConcatenation);

		RadioButton optLinesStartWithConcatenationOperator = Named(new RadioButton { Name = "optLinesStartWithConcatenationOperator", TabIndex = 1, GroupName = "ConcatenationOperatorPlacement", Content = "Lines start with concatenation operator", Margin = new Thickness(30, 0, 3, 0) });
		// Like the logical-operator pair, both concatenation radios raise this shared handler on
		// each switch.
		optLinesStartWithConcatenationOperator.IsCheckedChanged += window.ConcatenationOperatorPlacement_CheckedChanged;
		stringConcatenationOptionsPanel.Children.Add(optLinesStartWithConcatenationOperator);

		RadioButton optLinesEndWithConcatenationOperator = Named(new RadioButton { Name = "optLinesEndWithConcatenationOperator", TabIndex = 2, GroupName = "ConcatenationOperatorPlacement", Content = "Lines end with concatenation operator", Margin = new Thickness(30, 0, 3, 0) });
		optLinesEndWithConcatenationOperator.IsCheckedChanged += window.ConcatenationOperatorPlacement_CheckedChanged;
		stringConcatenationOptionsPanel.Children.Add(optLinesEndWithConcatenationOperator);

		StackPanel stringConcatenationLengthPanel = new StackPanel { Orientation = Orientation.Horizontal };
		DockPanel.SetDock(stringConcatenationLengthPanel, Dock.Top);
		stringConcatenationPanel.Children.Add(stringConcatenationLengthPanel);
		stringConcatenationLengthPanel.Children.Add(Named(new Label { Name = "lblStringConcatenationMinimumLineLength", Content = "Minimum line length in characters for option to take effect", Margin = new Thickness(30, 8, 0, 0) }));

		// The concatenation line length shares the 10 to 200 range, stepped by 10, used on the
		// control statements tab.
		NumericUpDown numStringConcatenationMinimumLineLength = Named(new NumericUpDown { Name = "numStringConcatenationMinimumLineLength", TabIndex = 3, Minimum = 10, Maximum = 200, Increment = 10, Value = 40, Margin = new Thickness(20, 3, 3, 3) });
		numStringConcatenationMinimumLineLength.ValueChanged += window.numStringConcatenationMinimumLineLength_ValueChanged;
		stringConcatenationLengthPanel.Children.Add(numStringConcatenationMinimumLineLength);

		// Docked bottom with left alignment, this 600-wide example stays at the lower left under
		// the options. The bottom margin of 6 keeps it off the tab edge.
		TextBox txtStringConcatenationExample = Named(new TextBox { Name = "txtStringConcatenationExample", TabIndex = 4, HorizontalAlignment = HorizontalAlignment.Left, IsReadOnly = true, Width = 600, Height = 100, Margin = new Thickness(0, 0, 0, 6) });
		DockPanel.SetDock(txtStringConcatenationExample, Dock.Bottom);
		stringConcatenationPanel.Children.Add(txtStringConcatenationExample);

		// LINQ
		TabItem tabLINQ = Named(new TabItem { Name = "tabLINQ", Classes = { "DorbevoScrollableTabItem" }, Header = "LINQ" });
		tabMain.Items.Add(tabLINQ);
		StackPanel linqPanel = new StackPanel { Orientation = Orientation.Vertical, Margin = new Thickness(12, 12, 12, 12) };
		tabLINQ.Content = linqPanel;
		// The LINQ tab's tab indices start at 5 rather than 0, but they still run in order within
		// this tab.
		linqPanel.Children.Add(Named(new CheckBox { Name = "chkStartLINQQueriesOnNewLine", TabIndex = 5, Content = "Start LINQ queries on a new line" }));
		linqPanel.Children.Add(Named(new CheckBox { Name = "chkBreakLINQQueriesOnKeywords", TabIndex = 6, Content = "Break LINQ queries on keywords" }));

		// Separator line
		Rectangle separator = new Rectangle { Height = 0.5 };
		DockPanel.SetDock(separator, Dock.Top);
		// The separator's fill follows the "LineColor" resource the same way, so it changes along
		// with it.
		separator.Bind(Shape.FillProperty, separator.GetResourceObservable("LineColor"));
		mainPanel.Children.Add(separator);

		// Help, OK and Cancel
		DockPanel buttonsPanel = new DockPanel { LastChildFill = false, Margin = new Thickness(12, 12, 12, 12) };
		DockPanel.SetDock(buttonsPanel, Dock.Bottom);
		// mainPanel keeps the default LastChildFill, so this last child fills the space left below
		// the tabs and separator. Its Dock.Bottom has no effect while it stays last.
		mainPanel.Children.Add(buttonsPanel);

		// Tab indices 30 to 32 sit above every index used inside the tabs, so focus reaches the
		// button row last. Pressing F1 raises the same Click as clicking Help.
		HyperlinkButton linkHelp = Named(new HyperlinkButton { Name = "linkHelp", TabIndex = 30, Content = "Help", HotKey = KeyGesture.Parse("F1") });
		DockPanel.SetDock(linkHelp, Dock.Left);
		linkHelp.Click += window.linkHelp_Click;
		buttonsPanel.Children.Add(linkHelp);

		StackPanel okCancelPanel = new StackPanel { Orientation = Orientation.Horizontal };
		DockPanel.SetDock(okCancelPanel, Dock.Right);
		buttonsPanel.Children.Add(okCancelPanel);

		// IsDefault makes Enter invoke OK from anywhere in the dialog.
		Button cmdOK = Named(new Button { Name = "cmdOK", Classes = { "DorbevoButton" }, TabIndex = 31, IsDefault = true, Content = "OK", Margin = new Thickness(0, 0, 3, 0) });
		cmdOK.Click += window.cmdOK_Click;
		okCancelPanel.Children.Add(cmdOK);

		// IsCancel makes Escape invoke Cancel.
		Button cmdCancel = Named(new Button { Name = "cmdCancel", Classes = { "DorbevoButton" }, TabIndex = 32, IsCancel = true, Content = "Cancel", Margin = new Thickness(3, 0, 0, 0) });
		cmdCancel.Click += window.cmdCancel_Click;
		okCancelPanel.Children.Add(cmdCancel);

		// The scope is attached to the window only after every control is registered, so name
		// lookups against the window see the full set. Registrations belong before Complete, which
		// marks the scope as finished.
		NameScope.SetNameScope(window, nameScope);
		nameScope.Complete();
	}
}
