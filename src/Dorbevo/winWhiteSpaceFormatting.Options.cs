/*
 * Runs the white-space formatting dialog. The constructor removes tabs that do not apply to the
 * current source and target, copies Options.FormattingOptions and Options.CStyleOptions into the
 * controls, and draws a preview for each group of settings. The brace, spacing, control-structure,
 * method-declaration, method-call and concatenation groups are each loaded with their own _loading
 * flag set. While a flag is set, that group's Display...Example method returns at once, so each
 * preview is built once, after all of its controls hold their final values. Change handlers then
 * keep the previews and the enabled state of dependent controls in step as the user edits.
 * cmdOK_Click writes every control back into the shared Options objects and closes with an OK
 * outcome; cancelling closes without writing anything.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Media;

namespace Dorbevo
{
	#region classes
	internal partial class winWhiteSpaceFormatting : Window
	{
	#region functions
	/// <summary>
	/// initialTabIndex picks the tab shown first, and a negative value keeps the default. The index
	/// counts tabs after the removals below, so each removed tab shifts the positions of the tabs
	/// after it down by one.
	/// </summary>
	public winWhiteSpaceFormatting(int initialTabIndex) :
		this()
	{
		this.Title = "White Space Formatting Options";
	

		// Tabs that do not apply are removed from the tab control, not just hidden. For a Python
		// target, the braces, C-style spacing and VB spacing tabs go and the Python spacing tab
		// stays. For a target that is neither VB nor Python, both the VB and Python spacing tabs
		// go.
		if (AppCore.TargetIsVB || AppCore.NoLineEndingOptions)
			this.tabMain.Items.Remove(this.tabLineEndings);
	
		if (!AppCore.SupportsPointers)
			this.tabMain.Items.Remove(this.tabPointers);
	
		if (!AppCore.SourceSupportsLinq && !AppCore.TargetSupportsLinq)
			this.tabMain.Items.Remove(this.tabLINQ);
	
	
		if (AppCore.TargetIsVB || AppCore.TargetIsPython)
		{
			this.tabMain.Items.Remove(this.tabBraces);
			this.tabMain.Items.Remove(this.tabCStyleTargetSpacing);
		}


		if (!AppCore.TargetIsVB)
			this.tabMain.Items.Remove(this.tabVBTargetSpacing);
	
		if (!AppCore.TargetIsPython)
			this.tabMain.Items.Remove(this.tabPythonTargetSpacing);

		// numTabSize gets its value before its ValueChanged handler is attached further down, so
		// this assignment does not redraw the braces preview.
		numTabSize.Value = Options.FormattingOptions.TabSize;
		
		if (Options.FormattingOptions.UseTabs)
			this.optTabs.IsChecked = true;
		else
			this.optSpaces.IsChecked = true;
	
		// The Python label text is set only here, because SetIndentTabProperties changes only the
		// enabled state and weight of the label for Python.
		if (AppCore.TargetIsPython)
			this.lblIndentLength.Content = "Number of spaces";

		// Must run after the tabs-or-spaces buttons above are set, because it reads them.
		SetIndentTabProperties();

		// Line-ending and LINQ values are loaded even when their tab was removed, so OK writes the
		// stored values back unchanged.
		if (Options.FormattingOptions.LineEndingsCrLf)
			this.optSlashRSlashN.IsChecked = true;
		else
			this.optSlashN.IsChecked = true;
		this.chkStartLINQQueriesOnNewLine.IsChecked = Options.FormattingOptions.StartLinqQueriesOnNewLine;
		this.chkBreakLINQQueriesOnKeywords.IsChecked = Options.FormattingOptions.BreakLinqQueriesOnKeywords;
	
	
		// The handlers are attached before the brace values are loaded, so the assignments below
		// can raise them. _loadingBraceOptions makes those calls skip the preview until every
		// brace control holds its stored value.
		this.chkRegardCommentsAsStatements.IsCheckedChanged += new System.EventHandler<Avalonia.Interactivity.RoutedEventArgs>(chkRegardCommentsAsStatements_CheckedChanged);
		this.chkPlaceElseAndCatchOnSameLineAsClosingBrace.IsCheckedChanged += new System.EventHandler<Avalonia.Interactivity.RoutedEventArgs>(chkPlaceElseAndCatchOnSameLineAsClosingBrace_CheckedChanged);
		this.chkPlaceWhileOnSameLineAsClosingBrace.IsCheckedChanged += new System.EventHandler<Avalonia.Interactivity.RoutedEventArgs>(chkPlaceWhileOnSameLineAsClosingBrace_CheckedChanged);
		this.chkIndentBraces.IsCheckedChanged += new System.EventHandler<Avalonia.Interactivity.RoutedEventArgs>(chkIndentBraces_CheckedChanged);
		this.optOpeningBracesOnNextLine.IsCheckedChanged += new System.EventHandler<Avalonia.Interactivity.RoutedEventArgs>(OpeningBraces_CheckedChanged);
		this.optOpeningBracesOnSameLine.IsCheckedChanged += new System.EventHandler<Avalonia.Interactivity.RoutedEventArgs>(OpeningBraces_CheckedChanged);
		this.chkRemoveBracesForSingleStatementBlocks.IsCheckedChanged += new System.EventHandler<Avalonia.Interactivity.RoutedEventArgs>(chkRemoveBracesForSingleStatementBlocks_CheckedChanged);
		this.numTabSize.ValueChanged += numTabSize_ValueChanged;
	
		_loadingBraceOptions = true;
	
		// Both radio buttons are set explicitly, so the chosen one is checked whatever state the
		// pair started in.
		this.optOpeningBracesOnSameLine.IsChecked = Options.CStyleOptions.OpeningBracesOnSameLine;
		this.optOpeningBracesOnNextLine.IsChecked = !Options.CStyleOptions.OpeningBracesOnSameLine;
		this.chkIndentBraces.IsChecked = Options.CStyleOptions.IndentBraces;
		this.chkPlaceElseAndCatchOnSameLineAsClosingBrace.IsChecked = Options.CStyleOptions.ElseAndCatchOnSameLineAsClosingBrace;
		this.chkPlaceWhileOnSameLineAsClosingBrace.IsChecked = Options.CStyleOptions.WhileOnSameLineAsClosingBrace;
		this.chkRemoveBracesForSingleStatementBlocks.IsChecked = Options.CStyleOptions.RemoveBracesForSingleStatementBlocks;
		// Regard-comments-as-statements matters only while single-statement braces are removed.
		// When that option is off, the box is disabled and keeps whatever state it already had,
		// and OK stores false for it.
		if (Options.CStyleOptions.RemoveBracesForSingleStatementBlocks)
			this.chkRegardCommentsAsStatements.IsChecked = Options.CStyleOptions.RegardCommentsAsStatements;

         
		else
			this.chkRegardCommentsAsStatements.IsEnabled = false;
	
		_loadingBraceOptions = false;
	
		// With the flag cleared, this draws the braces example from the loaded values, including
		// the tab choice and tab size set earlier.
		DisplayBracesExample();
	
		// The same guard applies to the spacing group: DisplayCStyleSpacingExample returns while
		// this flag is set.
		_loadingSpacingOptions = true;

		this.chkPadParenthesisContents.IsChecked = Options.CStyleOptions.PadParenthesisContents;
		this.chkPadBraceInitializers.IsChecked = Options.CStyleOptions.PadBraceInitializers;
		this.chkPadBracketContents.IsChecked = Options.CStyleOptions.PadBracketContents;
		this.chkUseSpacesAroundUnaryOperators.IsChecked = Options.CStyleOptions.SpacesAroundUnaryOperators;
		this.chkUseSpaceAfterKeywordsInControlFlow.IsChecked = Options.CStyleOptions.SpaceAfterKeywordsInControlFlow;
		this.chkCStyleTargetEnforceSpaceAfterCommentToken.IsChecked = Options.CStyleOptions.SpaceAfterCommentToken;
		this.chkCStyleTargetEnforceSpacesAroundBinaryOperators.IsChecked = Options.CStyleOptions.SpacesAroundBinaryOperators;
		
		_loadingSpacingOptions = false;
	
		DisplayCStyleSpacingExample();
	
	
		_loadingControlStructureOptions = true;
		
		// The sub-options are loaded whether breaking is on or off, and only disabled when it is
		// off, so OK saves them back unchanged and they are kept when the user turns breaking back
		// on.
		{
			this.chkBreakControlStatements.IsChecked = Options.FormattingOptions.BreakControlStatements;
			
			if (Options.FormattingOptions.LinesStartWithLogicalOperators)
				this.optLinesStartWithLogicalOps.IsChecked = true;
			else
				this.optLinesEndWithLogicalOps.IsChecked = true;
	
			// The first-condition and closing-parenthesis settings are loaded only for targets
			// other than VB, and cmdOK_Click saves them only for those targets.
			if (!AppCore.TargetIsVB)
			{
				this.chkControlStructuresFirstConditionOnNewLine.IsChecked = Options.FormattingOptions.ControlStructuresFirstConditionOnNewLine;
	
				if (Options.FormattingOptions.ControlStructuresClosingParenthesisOnNewLine)
				{
					this.chkControlStructuresClosingParenthesisOnNewLine.IsChecked = true;
					this.chkControlStructuresIndentClosingParenthesis.IsChecked = Options.FormattingOptions.ControlStructuresIndentClosingParenthesis;
				}
				else
					this.chkControlStructuresIndentClosingParenthesis.IsEnabled = false;
			}
			
	
			if (Options.FormattingOptions.ControlStructuresBothConditions)
				this.optControlStructuresBothConditions.IsChecked = true;
			else
				this.optControlStructuresEitherCondition.IsChecked = true;
		}
		// Disabling runs after all the values above are set, so the group ends up greyed out
		// whatever the assignments enabled. EnableBreakControlStructuresOptions(false) also
		// disables the indent box.
		if (!Options.FormattingOptions.BreakControlStatements)
			EnableBreakControlStructuresOptions(false);
	
		// These numbers are set while the flag is still on, so any redraw they trigger is skipped.
		this.numControlStructuresMinimumConditions.Value = Options.FormattingOptions.ControlStructuresMinimumConditions;
		this.numControlStructuresMinimumLineLength.Value = Options.FormattingOptions.ControlStructuresMinimumLineLength;
	
		_loadingControlStructureOptions = false;
	
		DisplayControlStructuresExample();
	
	


		_loadingMethodDeclarationsOptions = true;
	
		{
			this.chkBreakMethodDeclarations.IsChecked = Options.FormattingOptions.BreakMethodDeclarations;
			this.chkMethodDeclarationsFirstItemOnNewLine.IsChecked = Options.FormattingOptions.MethodDeclarationsFirstItemOnNewLine;
	
			// The indent box is filled only when the closing parenthesis goes on its own line, the
			// same rule as the control-structure group.
			if (Options.FormattingOptions.MethodDeclarationsClosingParenthesisOnNewLine)
			{
				this.chkMethodDeclarationsClosingParenthesisOnNewLine.IsChecked = true;
				this.chkMethodDeclarationsIndentClosingParenthesis.IsChecked = Options.FormattingOptions.MethodDeclarationsIndentClosingParenthesis;
			}
			else
				this.chkMethodDeclarationsIndentClosingParenthesis.IsEnabled = false;
		}
		// This runs after the values are set, so the final enabled state is fixed here. Passing
		// false disables the indent box too, whatever the closing-parenthesis box shows.
		if (!Options.FormattingOptions.BreakMethodDeclarations)
			EnableBreakMethodDeclarationsOptions(false);
	
		this.numMaximumNumberOfParameterCharactersPerLine.Value = Options.FormattingOptions.MaximumParameterCharactersPerLine;
		this.numMethodDeclarationsMinimumItems.Value = Options.FormattingOptions.MethodDeclarationsMinimumItems;
	
		_loadingMethodDeclarationsOptions = false;
	
		DisplayMethodDeclarationsExample();
	
	
		_loadingMethodCallsOptions = true;
	
		{
			this.chkBreakMethodCalls.IsChecked = Options.FormattingOptions.BreakMethodCalls;
			this.chkMethodCallsFirstItemOnNewLine.IsChecked = Options.FormattingOptions.MethodCallsFirstItemOnNewLine;
		
			// The method-call group repeats the method-declaration rules: the indent box is loaded
			// only with the closing parenthesis on its own line, and otherwise it is disabled.
			if (Options.FormattingOptions.MethodCallsClosingParenthesisOnNewLine)
			{
				this.chkMethodCallsClosingParenthesisOnNewLine.IsChecked = true;
				this.chkMethodCallsIndentClosingParenthesis.IsChecked = Options.FormattingOptions.MethodCallsIndentClosingParenthesis;
			}
			else
			{
				this.chkMethodCallsIndentClosingParenthesis.IsEnabled = false;
			}
		}
		if (!Options.FormattingOptions.BreakMethodCalls)
		{
			EnableBreakMethodCallsOptions(false);
		}
	
		this.numMaximumNumberOfArgumentCharactersPerLine.Value = Options.FormattingOptions.MaximumArgumentCharactersPerLine;
		this.numMethodCallsMinimumItems.Value = Options.FormattingOptions.MethodCallsMinimumItems;

		_loadingMethodCallsOptions = false;

		DisplayMethodCallsExample();

		
		// The concatenation group follows the same load pattern.
		_loadingStringConcatenationOptions = true;
		
		{
			this.chkBreakStringLiteralConcatenation.IsChecked = Options.FormattingOptions.BreakStringLiteralConcatenation;
			
			if (Options.FormattingOptions.LinesStartWithConcatenationOperator)
				this.optLinesStartWithConcatenationOperator.IsChecked = true;
			else
				this.optLinesEndWithConcatenationOperator.IsChecked = true;
		}
		if (!Options.FormattingOptions.BreakStringLiteralConcatenation)
			EnableBreakStringLiteralConcatenationOptions(false);
	
		this.numStringConcatenationMinimumLineLength.Value = Options.FormattingOptions.StringConcatenationMinimumLineLength;
	
		_loadingStringConcatenationOptions = false;
	
		DisplayStringConcatenationExample();

		// Applied last, after all removals, so the index refers to the tabs that remain.
		if (initialTabIndex > -1)
			this.tabMain.SelectedIndex = initialTabIndex;
	}

	/// <summary>
	/// Rebuilds the braces preview from the current controls, not from the stored options, so it
	/// shows unsaved edits. Each IsChecked is read with .Value, so these boxes must hold true or
	/// false rather than null. The cast of numTabSize.Value needs a non-null value and drops any
	/// fraction: 4.7 passes 4.
	/// </summary>
	private void DisplayBracesExample()
	{
		if (_loadingBraceOptions)
			return;
	
		this.txtBracesExample.Text = Options.CStyleOptions.GetBracesExample(this.chkIndentBraces.IsChecked.Value, this.optOpeningBracesOnSameLine.IsChecked.Value, this.chkPlaceElseAndCatchOnSameLineAsClosingBrace.IsChecked.Value, this.chkPlaceWhileOnSameLineAsClosingBrace.IsChecked.Value, this.chkRemoveBracesForSingleStatementBlocks.IsChecked.Value, this.chkRegardCommentsAsStatements.IsChecked.Value, this.optTabs.IsChecked.Value, (int)this.numTabSize.Value);
	}
	
	

	/// <summary>
	/// Follows the pattern of DisplayBracesExample for the seven spacing boxes. All arguments are
	/// bools, so a swapped pair would still compile. Here binary operators are passed before
	/// keywords in control flow, which is a different order from the one used for loading.
	/// </summary>
	private void DisplayCStyleSpacingExample()
	{
		if (_loadingSpacingOptions)
			return;
	
		this.txtSpacingExample.Text = Options.CStyleOptions.GetSpacingExample(chkPadParenthesisContents.IsChecked.Value, chkPadBraceInitializers.IsChecked.Value, chkPadBracketContents.IsChecked.Value, chkUseSpacesAroundUnaryOperators.IsChecked.Value, chkCStyleTargetEnforceSpacesAroundBinaryOperators.IsChecked.Value, chkUseSpaceAfterKeywordsInControlFlow.IsChecked.Value, chkCStyleTargetEnforceSpaceAfterCommentToken.IsChecked.Value);
	}
	
		
	
	

	/// <summary>
	/// Copies every control into the shared Options objects, then sets Outcome to OK and closes.
	/// Controls on removed tabs still hold the values the constructor loaded, so those settings are
	/// written back unchanged.
	/// </summary>
	public void cmdOK_Click(object sender, Avalonia.Interactivity.RoutedEventArgs e)
	{
		// Each (int) cast of a number box drops any fraction and needs a non-null Value.
		Options.FormattingOptions.TabSize = (int)numTabSize.Value;

		Options.FormattingOptions.UseTabs = optTabs.IsChecked.Value;
		Options.FormattingOptions.LineEndingsCrLf = optSlashRSlashN.IsChecked.Value;
		Options.FormattingOptions.StartLinqQueriesOnNewLine = chkStartLINQQueriesOnNewLine.IsChecked.Value;
		Options.FormattingOptions.BreakLinqQueriesOnKeywords = chkBreakLINQQueriesOnKeywords.IsChecked.Value;
	
		Options.CStyleOptions.OpeningBracesOnSameLine = optOpeningBracesOnSameLine.IsChecked.Value;
		Options.CStyleOptions.IndentBraces = chkIndentBraces.IsChecked.Value;
		Options.CStyleOptions.ElseAndCatchOnSameLineAsClosingBrace = chkPlaceElseAndCatchOnSameLineAsClosingBrace.IsChecked.Value;
		Options.CStyleOptions.WhileOnSameLineAsClosingBrace = chkPlaceWhileOnSameLineAsClosingBrace.IsChecked.Value;
		Options.CStyleOptions.RemoveBracesForSingleStatementBlocks = chkRemoveBracesForSingleStatementBlocks.IsChecked.Value;
		// When braces are kept for single-statement blocks, RegardCommentsAsStatements is stored
		// as false whatever the disabled box shows.
		if (Options.CStyleOptions.RemoveBracesForSingleStatementBlocks)
			Options.CStyleOptions.RegardCommentsAsStatements = chkRegardCommentsAsStatements.IsChecked.Value;
		else
			Options.CStyleOptions.RegardCommentsAsStatements = false;
	
		Options.CStyleOptions.PadParenthesisContents = chkPadParenthesisContents.IsChecked.Value;
		Options.CStyleOptions.PadBraceInitializers = chkPadBraceInitializers.IsChecked.Value;
		Options.CStyleOptions.PadBracketContents = chkPadBracketContents.IsChecked.Value;
		Options.CStyleOptions.SpacesAroundUnaryOperators = chkUseSpacesAroundUnaryOperators.IsChecked.Value;
		Options.CStyleOptions.SpaceAfterKeywordsInControlFlow = chkUseSpaceAfterKeywordsInControlFlow.IsChecked.Value;
		Options.CStyleOptions.SpaceAfterCommentToken = chkCStyleTargetEnforceSpaceAfterCommentToken.IsChecked.Value;
		Options.CStyleOptions.SpacesAroundBinaryOperators = chkCStyleTargetEnforceSpacesAroundBinaryOperators.IsChecked.Value;
	
	
		Options.FormattingOptions.BreakControlStatements = chkBreakControlStatements.IsChecked.Value;
		Options.FormattingOptions.LinesStartWithLogicalOperators = optLinesStartWithLogicalOps.IsChecked.Value;
	
		// For a VB target these settings are neither loaded nor saved, so their stored values are
		// left as they were.
		if (!AppCore.TargetIsVB)
		{
			Options.FormattingOptions.ControlStructuresFirstConditionOnNewLine = chkControlStructuresFirstConditionOnNewLine.IsChecked.Value;
			Options.FormattingOptions.ControlStructuresClosingParenthesisOnNewLine = chkControlStructuresClosingParenthesisOnNewLine.IsChecked.Value;
			// The indent box is loaded only when the closing parenthesis goes on a new line, so
			// only then is it saved back.
			if (chkControlStructuresClosingParenthesisOnNewLine.IsChecked.Value)
				Options.FormattingOptions.ControlStructuresIndentClosingParenthesis = chkControlStructuresIndentClosingParenthesis.IsChecked.Value;
		}
	
		Options.FormattingOptions.ControlStructuresMinimumConditions = (int)numControlStructuresMinimumConditions.Value;
		Options.FormattingOptions.ControlStructuresMinimumLineLength = (int)numControlStructuresMinimumLineLength.Value;
		Options.FormattingOptions.ControlStructuresBothConditions = optControlStructuresBothConditions.IsChecked.Value;
	
	
		Options.FormattingOptions.BreakMethodDeclarations = chkBreakMethodDeclarations.IsChecked.Value;
		Options.FormattingOptions.MethodDeclarationsFirstItemOnNewLine = chkMethodDeclarationsFirstItemOnNewLine.IsChecked.Value;
		Options.FormattingOptions.MethodDeclarationsClosingParenthesisOnNewLine = chkMethodDeclarationsClosingParenthesisOnNewLine.IsChecked.Value;
		// With the closing parenthesis on the last line, the indent box is disabled and may not
		// reflect the stored value, so the stored value is kept.
		if (chkMethodDeclarationsClosingParenthesisOnNewLine.IsChecked.Value)
			Options.FormattingOptions.MethodDeclarationsIndentClosingParenthesis = chkMethodDeclarationsIndentClosingParenthesis.IsChecked.Value;
	
		Options.FormattingOptions.MaximumParameterCharactersPerLine = (int)numMaximumNumberOfParameterCharactersPerLine.Value;
		Options.FormattingOptions.MethodDeclarationsMinimumItems = (int)numMethodDeclarationsMinimumItems.Value;
	
	
		Options.FormattingOptions.BreakMethodCalls = chkBreakMethodCalls.IsChecked.Value;
		Options.FormattingOptions.MethodCallsFirstItemOnNewLine = chkMethodCallsFirstItemOnNewLine.IsChecked.Value;
		Options.FormattingOptions.MethodCallsClosingParenthesisOnNewLine = chkMethodCallsClosingParenthesisOnNewLine.IsChecked.Value;
		if (chkMethodCallsClosingParenthesisOnNewLine.IsChecked.Value)
			Options.FormattingOptions.MethodCallsIndentClosingParenthesis = chkMethodCallsIndentClosingParenthesis.IsChecked.Value;
	
		Options.FormattingOptions.MaximumArgumentCharactersPerLine = (int)numMaximumNumberOfArgumentCharactersPerLine.Value;
		Options.FormattingOptions.MethodCallsMinimumItems = (int)numMethodCallsMinimumItems.Value;
	
		Options.FormattingOptions.BreakStringLiteralConcatenation = chkBreakStringLiteralConcatenation.IsChecked.Value;
		Options.FormattingOptions.LinesStartWithConcatenationOperator = optLinesStartWithConcatenationOperator.IsChecked.Value;
		Options.FormattingOptions.StringConcatenationMinimumLineLength = (int)numStringConcatenationMinimumLineLength.Value;
	
		// Outcome is set before Close so that code reading it after the window closes sees OK.
		this.Outcome = DialogOutcome.OK;
		this.Close();
	}
	
	
	
	

	/// <summary>
	/// Closes without touching Options or Outcome, so every edit made in the dialog is dropped.
	/// </summary>
	public void cmdCancel_Click(object sender, Avalonia.Interactivity.RoutedEventArgs e)
	{
		this.Close();
	}
	
		
	
	

	/// <summary>
	/// Opens the help topic for this dialog and marks the link as visited, so it is drawn in its
	/// visited style.
	/// </summary>
	public void linkHelp_Click(object sender, Avalonia.Interactivity.RoutedEventArgs e)
	{
		HelpLauncher.ShowTopic("white-space-formatting-options");
		this.linkHelp.IsVisited = true;
	}
	
		
	
	

	/// <summary>
	/// For a Python target, the size box and its label are enabled only while Spaces is chosen, and
	/// the label is drawn ExtraLight otherwise. For other targets both stay enabled, and only the
	/// label text changes to say which way tabs and spaces are converted.
	/// </summary>
	private void SetIndentTabProperties()
	{
		if (AppCore.TargetIsPython)
		{
			this.lblIndentLength.IsEnabled = this.optSpaces.IsChecked.Value;

			if (this.optSpaces.IsChecked.Value)
				this.lblIndentLength.FontWeight = FontWeight.Normal;
			else
				this.lblIndentLength.FontWeight = FontWeight.ExtraLight;
	
			this.numTabSize.IsEnabled = this.optSpaces.IsChecked.Value;
		}
		else
		{
			if (this.optTabs.IsChecked.Value)
				this.lblIndentLength.Content = "Replace this many spaces with a tab";
			else
				this.lblIndentLength.Content = "Replace a tab with this many spaces";
		}
	}
	
		

	/// <summary>
	/// Switching between the two buttons raises this event on both of them. Acting only for the
	/// button that turns off updates the label and the preview once per switch. The braces preview
	/// is redrawn because it takes the tab choice.
	/// </summary>
	private void SpacesVsTabs_CheckedChanged(object sender, Avalonia.Interactivity.RoutedEventArgs e)
	{
		if (sender is Avalonia.Controls.RadioButton radio)
			if (!radio.IsChecked.Value)
			{
				SetIndentTabProperties();
				DisplayBracesExample();
			}
	}

	/// <summary>
	/// The braces preview is indented with the tab size, so it is redrawn on every change of the
	/// size.
	/// </summary>
	private void numTabSize_ValueChanged(object sender, NumericUpDownValueChangedEventArgs e)
	{
		DisplayBracesExample();
	}

	/// <summary>
	/// An emptied number box keeps the value it had, so the examples and OK always read a value
	/// the box accepts; the box shows it again when it loses the focus.
	/// </summary>
	private void NumberBox_ValueChanged(object sender, NumericUpDownValueChangedEventArgs e)
	{
		// Setting Value back raises ValueChanged again, but with a non-null new value, so it does
		// not loop.
		if (e.NewValue == null)
			((NumericUpDown)sender).Value = e.OldValue;
	}
	
	
	
	
	

	/// <summary>
	/// Both brace buttons share this handler and both raise it on a switch, so it redraws only for
	/// the one turning off.
	/// </summary>
	private void OpeningBraces_CheckedChanged(object sender, Avalonia.Interactivity.RoutedEventArgs e)
	{
		if (sender is Avalonia.Controls.RadioButton radio)
			if (!radio.IsChecked.Value)
				DisplayBracesExample();
	}
	

	private void chkIndentBraces_CheckedChanged(object sender, Avalonia.Interactivity.RoutedEventArgs e)
	{
		DisplayBracesExample();
	}
	
		
	
	

	/// <summary>
	/// Also enables Regard-comments-as-statements only while single-statement braces are removed,
	/// matching the constructor. The box keeps its state while disabled, but OK then stores false.
	/// </summary>
	private void chkRemoveBracesForSingleStatementBlocks_CheckedChanged(object sender, Avalonia.Interactivity.RoutedEventArgs e)
	{
		DisplayBracesExample();
	
		this.chkRegardCommentsAsStatements.IsEnabled = this.chkRemoveBracesForSingleStatementBlocks.IsChecked.Value;
	}

	private void chkPlaceElseAndCatchOnSameLineAsClosingBrace_CheckedChanged(object sender, Avalonia.Interactivity.RoutedEventArgs e)
	{
		DisplayBracesExample();
	}

	private void chkPlaceWhileOnSameLineAsClosingBrace_CheckedChanged(object sender, Avalonia.Interactivity.RoutedEventArgs e)
	{
		DisplayBracesExample();
	}
	

	private void chkRegardCommentsAsStatements_CheckedChanged(object sender, Avalonia.Interactivity.RoutedEventArgs e)
	{
		DisplayBracesExample();
	}
	
		
	
	

	/// <summary>
	/// Each spacing box has its own handler, and each handler only redraws the spacing preview.
	/// </summary>
	private void chkPadParenthesisContents_CheckedChanged(object sender, Avalonia.Interactivity.RoutedEventArgs e)
	{
		DisplayCStyleSpacingExample();
	}

	private void chkPadBraceInitializers_CheckedChanged(object sender, Avalonia.Interactivity.RoutedEventArgs e)
	{
		DisplayCStyleSpacingExample();
	}
	

	private void chkPadBracketContents_CheckedChanged(object sender, Avalonia.Interactivity.RoutedEventArgs e)
	{
		DisplayCStyleSpacingExample();
	}

	private void chkUseSpacesAroundUnaryOperators_CheckedChanged(object sender, Avalonia.Interactivity.RoutedEventArgs e)
	{
		DisplayCStyleSpacingExample();
	}
	

	private void chkEnforceSpacesAroundBinaryOperators_CheckedChanged(object sender, Avalonia.Interactivity.RoutedEventArgs e)
	{
		DisplayCStyleSpacingExample();
	}

	private void chkUseSpaceAfterKeywordsInControlFlow_CheckedChanged(object sender, Avalonia.Interactivity.RoutedEventArgs e)
	{
		DisplayCStyleSpacingExample();
	}
	

	private void chkSpaceAfterCommentToken_CheckedChanged(object sender, Avalonia.Interactivity.RoutedEventArgs e)
	{
		DisplayCStyleSpacingExample();
	}
	
		

	/// <summary>
	/// The first-condition, closing-parenthesis and indent boxes are passed even for a VB target,
	/// where the constructor does not load them, so the preview then uses whatever state those
	/// boxes start with.
	/// </summary>
	private void DisplayControlStructuresExample()
	{
		if (_loadingControlStructureOptions)
			return;
	
		this.txtControlHeadersExample.Text = Options.FormattingOptions.GetControlStructuresExample(this.chkBreakControlStatements.IsChecked.Value, this.optLinesStartWithLogicalOps.IsChecked.Value, this.chkControlStructuresFirstConditionOnNewLine.IsChecked.Value, this.chkControlStructuresClosingParenthesisOnNewLine.IsChecked.Value, this.chkControlStructuresIndentClosingParenthesis.IsChecked.Value, (int)this.numControlStructuresMinimumConditions.Value, (int)this.numControlStructuresMinimumLineLength.Value, this.optControlStructuresBothConditions.IsChecked.Value);
	}
	
		

	private void DisplayMethodDeclarationsExample()
	{
		if (_loadingMethodDeclarationsOptions)
			return;
	
		this.txtMethodDeclarationsExample.Text = Options.FormattingOptions.GetMethodDeclarationsExample(this.chkBreakMethodDeclarations.IsChecked.Value, this.chkMethodDeclarationsFirstItemOnNewLine.IsChecked.Value, this.chkMethodDeclarationsClosingParenthesisOnNewLine.IsChecked.Value, this.chkMethodDeclarationsIndentClosingParenthesis.IsChecked.Value, (int)this.numMethodDeclarationsMinimumItems.Value, (int)this.numMaximumNumberOfParameterCharactersPerLine.Value);
	}
	
		

	private void DisplayMethodCallsExample()
	{
		if (_loadingMethodCallsOptions)
			return;
	
		this.txtMethodCallsExample.Text = Options.FormattingOptions.GetMethodCallsExample(this.chkBreakMethodCalls.IsChecked.Value, this.chkMethodCallsFirstItemOnNewLine.IsChecked.Value, this.chkMethodCallsClosingParenthesisOnNewLine.IsChecked.Value, this.chkMethodCallsIndentClosingParenthesis.IsChecked.Value, (int)this.numMethodCallsMinimumItems.Value, (int)this.numMaximumNumberOfArgumentCharactersPerLine.Value);
	}
	
		

	private void DisplayStringConcatenationExample()
	{
		if (_loadingStringConcatenationOptions)
			return;
	
		this.txtStringConcatenationExample.Text = Options.FormattingOptions.GetStringConcatenationExample(this.chkBreakStringLiteralConcatenation.IsChecked.Value, this.optLinesStartWithConcatenationOperator.IsChecked.Value, (int)this.numStringConcatenationMinimumLineLength.Value);
	}
	
		
	
	

	/// <summary>
	/// Enables or disables every sub-option of control-structure breaking and draws both labels
	/// ExtraLight when disabled. Unlike the method-declaration version, it enables the indent box
	/// without checking the closing-parenthesis box, so a caller passing true must disable the
	/// indent box again when the closing parenthesis is not on its own line.
	/// </summary>
	private void EnableBreakControlStructuresOptions(bool enable)
	{
		this.optLinesEndWithLogicalOps.IsEnabled = enable;
		this.optLinesStartWithLogicalOps.IsEnabled = enable;
		this.chkControlStructuresFirstConditionOnNewLine.IsEnabled = enable;
		this.chkControlStructuresClosingParenthesisOnNewLine.IsEnabled = enable;
		this.chkControlStructuresIndentClosingParenthesis.IsEnabled = enable;
		this.lblControlStructuresMinimumConditions.IsEnabled = enable;

		if (enable)
			this.lblControlStructuresMinimumConditions.FontWeight = FontWeight.Normal;
		else
			this.lblControlStructuresMinimumConditions.FontWeight = FontWeight.ExtraLight;

		this.numControlStructuresMinimumConditions.IsEnabled = enable;
		this.lblControlStructuresMinimumLineLength.IsEnabled = enable;

		if (enable)
			this.lblControlStructuresMinimumLineLength.FontWeight = FontWeight.Normal;
		else
			this.lblControlStructuresMinimumLineLength.FontWeight = FontWeight.ExtraLight;

		this.numControlStructuresMinimumLineLength.IsEnabled = enable;
		this.optControlStructuresBothConditions.IsEnabled = enable;
		this.optControlStructuresEitherCondition.IsEnabled = enable;
	}
	
		
	
	


	/// <summary>
	/// The &amp;= does that correction. With breaking turned on and the closing-parenthesis box
	/// unchecked, true &amp; false leaves the indent box disabled. With breaking turned off, the
	/// box is already false and stays false.
	/// </summary>
	private void chkBreakControlStatements_CheckedChanged(object sender, Avalonia.Interactivity.RoutedEventArgs e)
	{
		EnableBreakControlStructuresOptions(this.chkBreakControlStatements.IsChecked.Value);
		this.chkControlStructuresIndentClosingParenthesis.IsEnabled &= this.chkControlStructuresClosingParenthesisOnNewLine.IsChecked.Value;
		DisplayControlStructuresExample();
	}

	private void LogicalOperatorPlacement_CheckedChanged(object sender, Avalonia.Interactivity.RoutedEventArgs e)
	{
		// Once per switch, as in OpeningBraces_CheckedChanged.
		if (sender is Avalonia.Controls.RadioButton radio && !radio.IsChecked.Value)
			DisplayControlStructuresExample();
	}

	private void chkControlStructuresFirstConditionOnNewLine_CheckedChanged(object sender, Avalonia.Interactivity.RoutedEventArgs e)
	{
		DisplayControlStructuresExample();
	}

	private void chkControlStructuresClosingParenthesisOnNewLine_CheckedChanged(object sender, Avalonia.Interactivity.RoutedEventArgs e)
	{
		// Indenting the closing parenthesis applies only when it goes on its own line.
		this.chkControlStructuresIndentClosingParenthesis.IsEnabled = this.chkControlStructuresClosingParenthesisOnNewLine.IsChecked.Value;
		DisplayControlStructuresExample();
	}

	private void chkControlStructuresIndentClosingParenthesis_CheckedChanged(object sender, Avalonia.Interactivity.RoutedEventArgs e)
	{
		DisplayControlStructuresExample();
	}

	/// <summary>
	/// The number boxes feed the preview directly, so each change is shown at once without any
	/// other state being updated.
	/// </summary>
	private void numControlStructuresMinimumConditions_ValueChanged(object sender, NumericUpDownValueChangedEventArgs e)
	{
		DisplayControlStructuresExample();
	}

	private void numControlStructuresMinimumLineLength_ValueChanged(object sender, NumericUpDownValueChangedEventArgs e)
	{
		DisplayControlStructuresExample();
	}

	/// <summary>
	/// EnableBreakMethodDeclarationsOptions already keeps the indent box off while the
	/// closing-parenthesis box is unchecked, so no correction like the &amp;= above is needed here.
	/// </summary>
	private void chkBreakMethodDeclarations_CheckedChanged(object sender, Avalonia.Interactivity.RoutedEventArgs e)
	{
		EnableBreakMethodDeclarationsOptions(this.chkBreakMethodDeclarations.IsChecked.Value);
		DisplayMethodDeclarationsExample();
	}

	private void chkMethodDeclarationsFirstItemOnNewLine_CheckedChanged(object sender, Avalonia.Interactivity.RoutedEventArgs e)
	{
		DisplayMethodDeclarationsExample();
	}

	/// <summary>
	/// The closing-parenthesis box is disabled while breaking is off, so the user can change it
	/// only while the rest of the group is enabled.
	/// </summary>
	private void chkMethodDeclarationsClosingParenthesisOnNewLine_CheckedChanged(object sender, Avalonia.Interactivity.RoutedEventArgs e)
	{
		this.chkMethodDeclarationsIndentClosingParenthesis.IsEnabled = this.chkMethodDeclarationsClosingParenthesisOnNewLine.IsChecked.Value;
		DisplayMethodDeclarationsExample();
	}

	private void chkMethodDeclarationsIndentClosingParenthesis_CheckedChanged(object sender, Avalonia.Interactivity.RoutedEventArgs e)
	{
		DisplayMethodDeclarationsExample();
	}

	private void numMaximumNumberOfParameterCharactersPerLine_ValueChanged(object sender, NumericUpDownValueChangedEventArgs e)
	{
		DisplayMethodDeclarationsExample();
	}

	private void numMethodDeclarationsMinimumItems_ValueChanged(object sender, NumericUpDownValueChangedEventArgs e)
	{
		DisplayMethodDeclarationsExample();
	}

	/// <summary>
	/// Calls the method-call version of the enable helper, which applies the same indent rule as
	/// the method-declaration one.
	/// </summary>
	private void chkBreakMethodCalls_CheckedChanged(object sender, Avalonia.Interactivity.RoutedEventArgs e)
	{
		EnableBreakMethodCallsOptions(this.chkBreakMethodCalls.IsChecked.Value);
		DisplayMethodCallsExample();
	}

	private void chkMethodCallsFirstItemOnNewLine_CheckedChanged(object sender, Avalonia.Interactivity.RoutedEventArgs e)
	{
		DisplayMethodCallsExample();
	}

	private void chkMethodCallsClosingParenthesisOnNewLine_CheckedChanged(object sender, Avalonia.Interactivity.RoutedEventArgs e)
	{
		this.chkMethodCallsIndentClosingParenthesis.IsEnabled = this.chkMethodCallsClosingParenthesisOnNewLine.IsChecked.Value;
		DisplayMethodCallsExample();
	}

	private void chkMethodCallsIndentClosingParenthesis_CheckedChanged(object sender, Avalonia.Interactivity.RoutedEventArgs e)
	{
		DisplayMethodCallsExample();
	}

	private void numMaximumNumberOfArgumentCharactersPerLine_ValueChanged(object sender, NumericUpDownValueChangedEventArgs e)
	{
		DisplayMethodCallsExample();
	}

	private void numMethodCallsMinimumItems_ValueChanged(object sender, NumericUpDownValueChangedEventArgs e)
	{
		DisplayMethodCallsExample();
	}

	private void chkBreakStringLiteralConcatenation_CheckedChanged(object sender, Avalonia.Interactivity.RoutedEventArgs e)
	{
		EnableBreakStringLiteralConcatenationOptions(this.chkBreakStringLiteralConcatenation.IsChecked.Value);
		DisplayStringConcatenationExample();
	}

	/// <summary>
	/// The start and end buttons for the concatenation operator both raise this on a switch, so the
	/// preview is redrawn once, for the button turning off.
	/// </summary>
	private void ConcatenationOperatorPlacement_CheckedChanged(object sender, Avalonia.Interactivity.RoutedEventArgs e)
	{
		if (sender is Avalonia.Controls.RadioButton radio && !radio.IsChecked.Value)
			DisplayStringConcatenationExample();
	}

	private void numStringConcatenationMinimumLineLength_ValueChanged(object sender, NumericUpDownValueChangedEventArgs e)
	{
		DisplayStringConcatenationExample();
	}

	/// <summary>
	/// Like EnableBreakControlStructuresOptions; the indent box stays off while the closing
	/// parenthesis is not on its own line.
	/// </summary>
	private void EnableBreakMethodDeclarationsOptions(bool enable)
	{
		this.chkMethodDeclarationsFirstItemOnNewLine.IsEnabled = enable;
		this.chkMethodDeclarationsClosingParenthesisOnNewLine.IsEnabled = enable;
		// For example, enable true with the closing-parenthesis box unchecked gives true && false,
		// so the indent box stays disabled.
		this.chkMethodDeclarationsIndentClosingParenthesis.IsEnabled = enable && this.chkMethodDeclarationsClosingParenthesisOnNewLine.IsChecked.Value;
		EnableLabelAndNumber(this.lblMaximumParameterCharacters, this.numMaximumNumberOfParameterCharactersPerLine, enable);
		EnableLabelAndNumber(this.lblMethodDeclarationsMinimumItems, this.numMethodDeclarationsMinimumItems, enable);
	}

	/// <summary>
	/// Applies the rules of EnableBreakMethodDeclarationsOptions to the method-call group,
	/// including keeping the indent box off until the closing-parenthesis box is checked.
	/// </summary>
	private void EnableBreakMethodCallsOptions(bool enable)
	{
		this.chkMethodCallsFirstItemOnNewLine.IsEnabled = enable;
		this.chkMethodCallsClosingParenthesisOnNewLine.IsEnabled = enable;
		this.chkMethodCallsIndentClosingParenthesis.IsEnabled = enable && this.chkMethodCallsClosingParenthesisOnNewLine.IsChecked.Value;
		EnableLabelAndNumber(this.lblMaximumArgumentCharacters, this.numMaximumNumberOfArgumentCharactersPerLine, enable);
		EnableLabelAndNumber(this.lblMethodCallsMinimumItems, this.numMethodCallsMinimumItems, enable);
	}

	/// <summary>
	/// The concatenation group has no closing-parenthesis dependency, so the operator-placement
	/// buttons and the line-length box all follow enable directly.
	/// </summary>
	private void EnableBreakStringLiteralConcatenationOptions(bool enable)
	{
		this.optLinesStartWithConcatenationOperator.IsEnabled = enable;
		this.optLinesEndWithConcatenationOperator.IsEnabled = enable;
		EnableLabelAndNumber(this.lblStringConcatenationMinimumLineLength, this.numStringConcatenationMinimumLineLength, enable);
	}

	/// <summary>
	/// Greys the label by setting it to ExtraLight weight as well as disabling it, so the label
	/// looks disabled along with its number box. Normal weight is restored when the pair is enabled
	/// again.
	/// </summary>
	private static void EnableLabelAndNumber(Label label, NumericUpDown number, bool enable)
	{
		label.IsEnabled = enable;
		label.FontWeight = enable ? FontWeight.Normal : FontWeight.ExtraLight;
		number.IsEnabled = enable;
	}

	#endregion
	}
	#endregion
}
