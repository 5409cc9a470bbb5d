/*
 * Builds the main window's whole control tree in code: its size and icon, a main menu, a toolbar,
 * and a tab control with a folder-conversion tab and a snippet-conversion tab. BuildWindowContent
 * creates each control, hooks its events to handler methods on the window it is given, and
 * registers named controls in one NameScope, which it attaches to the window only at the end.
 * Small static factories build the repeated pieces: separator lines, 16-pixel icons, menu headers
 * and items, toolbar and plain buttons, and grid columns. They also add the style classes that the
 * window's styles select on. Most of the layout depends on DockPanel child order: docked children
 * are placed in the order they are added, and the last child fills whatever space remains.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Avalonia.Styling;
using System;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Input;
using Avalonia.Platform.Storage;
using System.Collections.Generic;
using Avalonia.Interactivity;
using Microsoft.VisualBasic;
using Avalonia.Threading;
using Avalonia.Controls.Primitives;
using Avalonia.Media.Imaging;
using System.IO;
using Avalonia.Themes.Fluent;
using Avalonia.Controls.Documents;
using System.Reactive;
using Avalonia.Controls.Shapes;
using DynamicData;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Platform;


namespace Dorbevo
{
    internal partial class winMain : Window
    {
        /// <summary>
        /// Base of an avares URI, so images are read from resources embedded in the AvaloniaAssets
        /// assembly, not from disk. CreateIcon and the window icon append a file name to it, and
        /// AssetLoader.Open throws if that asset does not exist.
        /// </summary>
        private const string ImagesPath = "avares://AvaloniaAssets/Assets/Images/";

        /// <summary>
        /// Static, so it works only through the window passed in. Every Click or other handler
        /// wired below is an instance method of that window.
        /// </summary>
        private static void BuildWindowContent(IServiceProvider serviceProvider, winMain window)
        {
            // One scope collects every named control of the window. It is filled while the tree is
            // built and attached to the window only after the last control exists.
            var nameScope = new NameScope();

            // Gives an element its Name and registers it, then returns the same element, so a
            // control can be created, named and added to its parent in one expression.
            T Named<T>(T element, string name) where T : StyledElement
            {
                element.Name = name;
                // Registering a name that is already held by a different element throws, so every
                // name passed to Named must be unique across the whole window, including menu
                // items and context menu items.
                nameScope.Register(name, element);
                return element;
            }

            // Start size 780 by 540, with a minimum of 720 by 500. The minimum width leaves room
            // for the snippet grid's two 150-pixel columns and 3-pixel splitter.
            window.Width = 780;
            window.Height = 540;
            window.MinWidth = 720;
            window.MinHeight = 500;
            window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            // The icon asset is opened at construction time. A missing file therefore fails window
            // creation, not a later draw.
            window.Icon = new WindowIcon(AssetLoader.Open(new Uri(ImagesPath + "icons8-convert-96.png")));

            var root = new DockPanel();
            // Bound as a dynamic resource, so the background follows later changes to
            // MainPanelBackColor, such as a theme switch, instead of being read once.
            root.Bind(Panel.BackgroundProperty, new DynamicResourceExtension("MainPanelBackColor"));
            window.Content = root;

            // The root DockPanel stacks its Top-docked children in add order: line, menu, line,
            // toolbar, line, and then the tab control, which as the last child takes all remaining
            // space.
            root.Children.Add(CreateLine());

            // main menu
            var menu = new Menu { Background = new SolidColorBrush(Color.FromUInt32(0xFFB6DAEE)) };
            DockPanel.SetDock(menu, Dock.Top);
            root.Children.Add(menu);

            var fileMenu = CreateMenuHeader("_File");
            // The named items can later be found through the window's name scope. The Exit and
            // Help items below are not named, so they are reachable only through their handlers.
            fileMenu.Items.Add(Named(CreateMenuItem("_Insert File...", window.mnuFileMenuInsertFile_Click, icon: "icons8-file-24.png"), "mnuFileMenuInsertFile"));
            fileMenu.Items.Add(Named(CreateMenuItem("_Save Snippet Output...", window.mnuSave_Click, "Ctrl+S", "icons8-save-24.png"), "mnuSave"));
            fileMenu.Items.Add(new Separator());
            fileMenu.Items.Add(Named(CreateMenuItem("Export Options to File...", window.ExportOptions_Click), "mnuFileMenuExportOptions"));
            fileMenu.Items.Add(Named(CreateMenuItem("Import Options from File...", window.ImportOptions_Click), "mnuFileMenuImportOptions"));
            fileMenu.Items.Add(Named(CreateMenuItem("Backup & Reset Options to Default...", window.BackupAndResetOptionsToDefault_Click), "mnuFileMenuBackupAndResetOptionsToDefault"));
            fileMenu.Items.Add(new Separator());
            // Alt+F4 is passed as a hot key, so CreateMenuItem both binds it and shows it. An
            // unparsable string here would throw while the window is being built.
            fileMenu.Items.Add(CreateMenuItem("E_xit", window.mnuExit_Click, "Alt+F4"));
            menu.Items.Add(fileMenu);

            var editMenu = CreateMenuHeader("_Edit");
            editMenu.Items.Add(Named(CreateMenuItem("Cu_t", window.mnuCut_Click, "Ctrl+X", "icons8-cut-24.png"), "mnuCut"));
            editMenu.Items.Add(Named(CreateMenuItem("_Copy", window.mnuCopy_Click, "Ctrl+C", "icons8-copy-24.png"), "mnuCopy"));
            editMenu.Items.Add(Named(CreateMenuItem("_Paste", window.mnuPaste_Click, "Ctrl+V", "icons8-paste-24.png"), "mnuPaste"));
            editMenu.Items.Add(Named(CreateMenuItem("_Undo", window.mnuUndo_Click, "Ctrl+Z"), "mnuUndo"));
            editMenu.Items.Add(new Separator());
            editMenu.Items.Add(Named(CreateMenuItem("_Insert File...", window.mnuEditMenuInsertFile_Click, icon: "icons8-file-24.png"), "mnuEditMenuInsertFile"));
            editMenu.Items.Add(new Separator());
            editMenu.Items.Add(Named(CreateMenuItem("C_lear Original & Converted Code", window.mnuClear_Click, icon: "icons8-eraser-24.png"), "mnuClear"));
            editMenu.Items.Add(Named(CreateMenuItem("Copy _All Converted Code", window.mnuCopyAllConvertedCodeViaMainMenu_Click, icon: "icons8-select-all-24.png"), "mnuCopyAllConvertedCodeViaMainMenu"));
            menu.Items.Add(editMenu);

            var searchMenu = CreateMenuHeader("_Search");
            searchMenu.Items.Add(Named(CreateMenuItem("Find in Option _Dialogs...", window.FindInOptionDialogs_Click), "mnuSearchMenuFindInOptionDialogs"));
            searchMenu.Items.Add(new Separator());
            searchMenu.Items.Add(Named(CreateMenuItem("Find in Snippets...", window.mnuFind_Click, "Ctrl+F", "icons8-search-24.png"), "mnuFind"));
            searchMenu.Items.Add(Named(CreateMenuItem("Find Again", window.mnuFindAgain_Click, "F3"), "mnuFindAgain"));
            menu.Items.Add(searchMenu);

            var preferencesMenu = CreateMenuHeader("_UI Preferences");
            preferencesMenu.Items.Add(Named(CreateMenuItem("Snippet Source Font...", window.SourceFont_Click), "mnuSourceFont"));
            preferencesMenu.Items.Add(Named(CreateMenuItem("Snippet Output Font...", window.OutputFont_Click), "mnuOutputFont"));
            preferencesMenu.Items.Add(new Separator());
            // The toggle switch is placed directly as a menu child rather than in a MenuItem. Its
            // on/off state stays in the control, which other code can find under its name.
            preferencesMenu.Items.Add(Named(new ToggleSwitch { Content = "Synchronized Snippet Scrolling" }, "chkSyncScrolling"));
            menu.Items.Add(preferencesMenu);

            // This header gets no child items here, so it opens an empty menu unless items are
            // added to it under the name mnuOptions.
            menu.Items.Add(Named(CreateMenuHeader("Conversion _Options"), "mnuOptions"));

            var convertMenu = CreateMenuHeader("_Convert");
            // Items built without a click handler do nothing when clicked unless a handler is
            // attached elsewhere, for example through their registered names.
            convertMenu.Items.Add(Named(CreateMenuItem("Convert Project"), "mnuConvertProject"));
            convertMenu.Items.Add(Named(CreateMenuItem("Convert Folder", window.mnuConvertFolder_Click), "mnuConvertFolder"));
            convertMenu.Items.Add(Named(CreateMenuItem("Convert Snippet", window.mnuConvertSnippet_Click), "mnuConvertSnippet"));
            convertMenu.Items.Add(Named(CreateMenuItem("Convert Group"), "mnuConvertGroup"));
            convertMenu.Items.Add(Named(CreateMenuItem("Tests"), "mnuMainMenuTests"));
            menu.Items.Add(convertMenu);

            var helpMenu = CreateMenuHeader("_Help");
            helpMenu.Items.Add(CreateMenuItem("_Help...", window.mnuHelp_Click, "F1", "icons8-help-24.png"));
            helpMenu.Items.Add(new Separator());
            helpMenu.Items.Add(Named(CreateMenuItem("_Purchase License...", window.mnuPurchase_Click, icon: "icons8-plus-24.png"), "mnuPurchase"));
            helpMenu.Items.Add(Named(CreateMenuItem("Unlock the Premium Edition...", window.mnuUnlockPremiumEdition_Click, icon: "icons8-open-lock-24.png"), "mnuUnlockPremiumEdition"));
            helpMenu.Items.Add(Named(CreateMenuItem("_Install the Newest Version...", window.mnuUpdates_Click, icon: "icons8-synchronize-24.png"), "mnuUpdates"));
            helpMenu.Items.Add(Named(CreateMenuItem("_License Agreement...", window.mnuEULA_Click), "mnuEULA"));
            helpMenu.Items.Add(new Separator());
            helpMenu.Items.Add(Named(CreateMenuItem("Our _Website...", window.mnuWebSite_Click), "mnuWebsite"));
            helpMenu.Items.Add(Named(CreateMenuItem("Contact Support...", window.mnuContactSupport_Click), "mnuContactSupport"));
            helpMenu.Items.Add(new Separator());
            helpMenu.Items.Add(Named(CreateMenuItem("_About...", window.mnuAbout_Click), "mnuAbout"));
            menu.Items.Add(helpMenu);

            root.Children.Add(CreateLine());

            // toolbar
            var toolbar = new DockPanel();
            DockPanel.SetDock(toolbar, Dock.Top);
            root.Children.Add(toolbar);

            toolbar.Children.Add(Named(CreateToolbarButton("Convert", window.tbConvert_Click, "icons8-support-24.png"), "tbConvert"));
            toolbar.Children.Add(Named(CreateToolbarButton("Cancel conversion", window.tbCancel_Click, "icons8-cancel-24.png"), "tbCancel"));
            toolbar.Children.Add(Named(CreateToolbarButton("Paste code snippet", window.tbPaste_Click, "icons8-paste-24.png"), "tbPaste"));
            toolbar.Children.Add(Named(CreateToolbarButton("Insert file", window.tbInsertFile_Click, "icons8-file-24.png"), "tbInsertFile"));
            toolbar.Children.Add(Named(CreateToolbarButton("Copy all converted code", window.tbCopyAllConvertedCode_Click, "icons8-select-all-24.png"), "tbCopyAllConvertedCode"));
            toolbar.Children.Add(Named(CreateToolbarButton("Clear", window.tbErase_Click, "icons8-eraser-24.png"), "tbErase"));
            toolbar.Children.Add(Named(CreateToolbarButton("Save output", window.tbSave_Click, "icons8-save-24.png"), "tbSave"));
            toolbar.Children.Add(Named(CreateToolbarButton("Find", window.tbFind_Click, "icons8-search-24.png"), "tbFind"));
            toolbar.Children.Add(Named(CreateToolbarButton("Help for the current tab", window.tbHelp_Click, "icons8-help-24.png"), "tbHelp"));
            toolbar.Children.Add(Named(CreateToolbarButton("Install the newest version", window.tbNewBuild_Click, "icons8-synchronize-24.png"), "tbNewBuild"));
            // The label and combo box set no Dock, and DockPanel treats that as Left, so they
            // follow the last icon button.
            toolbar.Children.Add(Named(new Label { Content = "Output", FontWeight = FontWeight.SemiBold, Margin = new Thickness(3, 8, 3, 3) }, "tbOutputLabel"));
            toolbar.Children.Add(Named(new ComboBox { SelectedIndex = 0, Margin = new Thickness(3, 6, 3, 3) }, "cboOutputStructure"));

            // As the toolbar's last child, this button receives all leftover width.
            // HorizontalAlignment Right keeps it at its natural size against the right edge
            // instead of stretching across the gap.
            var purchaseButton = new Button { HorizontalAlignment = HorizontalAlignment.Right };
            DockPanel.SetDock(purchaseButton, Dock.Right);
            purchaseButton.Classes.Add("DorbevoToolbarButton");
            purchaseButton.Click += window.tbPurchase_Click;
            var purchasePanel = new StackPanel { Orientation = Orientation.Horizontal };
            purchasePanel.Children.Add(CreateIcon("icons8-plus-24.png"));
            purchasePanel.Children.Add(new Label { Content = "Purchase License", FontWeight = FontWeight.SemiBold });
            purchaseButton.Content = purchasePanel;
            toolbar.Children.Add(Named(purchaseButton, "tbPurchase"));

            root.Children.Add(CreateLine());

            // tabs
            var tabs = Named(new TabControl { Margin = new Thickness(2) }, "tabMain");
            DockPanel.SetDock(tabs, Dock.Top);
            tabs.SelectionChanged += window.tabMain_SelectionChanged;
            root.Children.Add(tabs);

            // folder converter tab
            var folderTab = new TabItem { Header = "Folder Converter", TabIndex = 0 };
            folderTab.Classes.Add("DorbevoTabItem");
            tabs.Items.Add(folderTab);

            var folderPanel = new DockPanel { Margin = new Thickness(0, 6, 0, 0) };
            folderTab.Content = folderPanel;

            // Three vertical stacks sit side by side: labels on the left, buttons on the right,
            // and fields in between, because the fields stack is added last and fills the middle
            // width.
            var folderTop = new DockPanel();
            DockPanel.SetDock(folderTop, Dock.Top);
            folderPanel.Children.Add(folderTop);

            // These labels line up with the fields and buttons beside them only through matching
            // heights and margins, not through a shared grid. Adding or moving a row in one stack
            // means adjusting the others to keep the rows level.
            var labelsPanel = new StackPanel { Margin = new Thickness(0, 2, 0, 3), Orientation = Orientation.Vertical };
            DockPanel.SetDock(labelsPanel, Dock.Left);
            folderTop.Children.Add(labelsPanel);
            labelsPanel.Children.Add(Named(new RadioButton { GroupName = "ConversionType", TabIndex = 1, Content = "_Project or solution", Margin = new Thickness(0, 3, 3, 3) }, "optProject"));
            labelsPanel.Children.Add(Named(new RadioButton { GroupName = "ConversionType", TabIndex = 2, Content = "_Source folder", Margin = new Thickness(0, 3, 3, 3) }, "optFolder"));
            var sourceLabel = Named(new Label { Content = "...source...", Margin = new Thickness(0, 6, 3, 6) }, "lblSource");
            labelsPanel.Children.Add(sourceLabel);
            var targetLabel = Named(new Label { Content = "_Target folder", Margin = new Thickness(0, 6, 3, 3) }, "lblTarget");
            labelsPanel.Children.Add(targetLabel);
            labelsPanel.Children.Add(Named(new Label { Content = "Progress", Margin = new Thickness(0, 10, 3, 3) }, "lblProgress"));
            labelsPanel.Children.Add(Named(new Label { Margin = new Thickness(0, 10, 3, 3) }, "lblPass"));

            var buttonsPanel = new StackPanel { Margin = new Thickness(3, 1, 0, 0), Orientation = Orientation.Vertical };
            DockPanel.SetDock(buttonsPanel, Dock.Right);
            folderTop.Children.Add(buttonsPanel);

            // TabIndex values 6 to 10 put these buttons after the text boxes (3 to 5) in keyboard
            // order, and before the links (12 to 14) and the history grid (15).
            var projectBrowseButton = CreateButton("_Browse...", 6, new Thickness(0, 3, 0, 3));
            ToolTip.SetTip(projectBrowseButton, "Browse for source project");
            buttonsPanel.Children.Add(Named(projectBrowseButton, "cmdProjectBrowse"));

            var folderBrowseButton = CreateButton("_Browse...", 7, new Thickness(0, 3, 0, 3));
            ToolTip.SetTip(folderBrowseButton, "Browse for source folder");
            folderBrowseButton.Click += window.cmdFolderBrowse_Click;
            buttonsPanel.Children.Add(Named(folderBrowseButton, "cmdFolderBrowse"));

            var outputFolderBrowseButton = CreateButton("B_rowse...", 8, new Thickness(0, 3, 0, 3));
            ToolTip.SetTip(outputFolderBrowseButton, "Browse for output folder");
            outputFolderBrowseButton.Click += window.cmdOutputFolderBrowse_Click;
            buttonsPanel.Children.Add(Named(outputFolderBrowseButton, "cmdOutputFolderBrowse"));

            var convertButton = CreateButton("Con_vert", 9, new Thickness(0, 3, 0, 3));
            convertButton.Click += window.cmdConvert_Click;
            buttonsPanel.Children.Add(Named(convertButton, "cmdConvert"));

            var cancelButton = CreateButton("Cancel", 10, new Thickness(0, 3, 0, 3));
            // IsCancel makes the Escape key click this button when focus is inside the window, so
            // Escape runs cmdCancel_Click.
            cancelButton.IsCancel = true;
            cancelButton.Click += window.cmdCancel_Click;
            buttonsPanel.Children.Add(Named(cancelButton, "cmdCancel"));

            // Added after the buttons stack, so it takes the width left between the labels and the
            // buttons, and its text boxes and progress bar stretch with the window.
            var fieldsPanel = new StackPanel { Margin = new Thickness(2), Orientation = Orientation.Vertical };
            DockPanel.SetDock(fieldsPanel, Dock.Right);
            folderTop.Children.Add(fieldsPanel);
            fieldsPanel.Children.Add(Named(new TextBox { Text = "", Height = 25, TabIndex = 3, Margin = new Thickness(3) }, "txtProjectSource"));
            var folderSourceBox = Named(new TextBox { Text = "", Height = 25, TabIndex = 4, Margin = new Thickness(3) }, "txtFolderSource");
            fieldsPanel.Children.Add(folderSourceBox);
            var targetBox = Named(new TextBox { Text = "", Height = 25, TabIndex = 5, Margin = new Thickness(3) }, "txtTarget");
            // Double-tapping the target box runs txtTarget_DoubleTapped, in addition to the Browse
            // button beside it.
            targetBox.DoubleTapped += window.txtTarget_DoubleTapped;
            fieldsPanel.Children.Add(targetBox);
            var progressBar = Named(new ProgressBar { Height = 30, Margin = new Thickness(3) }, "prgProgress");
            progressBar.Classes.Add("ProgressBar");
            fieldsPanel.Children.Add(progressBar);
            fieldsPanel.Children.Add(Named(new Label { Margin = new Thickness(0, 10, 3, 3) }, "lblFile"));

            // Setting Target makes the label's access key move focus to the given text box. These
            // two assignments come after the boxes are created because they need the box
            // instances.
            sourceLabel.Target = folderSourceBox;
            targetLabel.Target = targetBox;

            var linksPanel = new DockPanel();
            DockPanel.SetDock(linksPanel, Dock.Top);
            folderPanel.Children.Add(linksPanel);

            // The three links share one DockPanel. The view link docks Left, Messages docks Right,
            // and the compare link, added last, fills the middle, where HorizontalAlignment Center
            // centres it.
            var viewOutputFolderLink = Named(new HyperlinkButton { TabIndex = 12, Content = "View output folder", HorizontalAlignment = HorizontalAlignment.Left, Margin = new Thickness(0, 3, 3, 3) }, "linkViewOutputFolder");
            DockPanel.SetDock(viewOutputFolderLink, Dock.Left);
            viewOutputFolderLink.Click += window.linkViewOutputFolder_LinkClicked;
            linksPanel.Children.Add(viewOutputFolderLink);

            var messagesLink = Named(new HyperlinkButton { TabIndex = 14, Content = "Messages", HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(3) }, "linkConversionMessages");
            DockPanel.SetDock(messagesLink, Dock.Right);
            messagesLink.Click += window.linkConversionMessages_LinkClicked;
            linksPanel.Children.Add(messagesLink);

            var compareLink = Named(new HyperlinkButton { TabIndex = 13, Content = "Compare converted code to original", HorizontalAlignment = HorizontalAlignment.Center, Margin = new Thickness(3) }, "linkCompare");
            DockPanel.SetDock(compareLink, Dock.Right);
            compareLink.Click += window.linkCompare_LinkClicked;
            linksPanel.Children.Add(compareLink);

            var historyLabel = Named(new Label { Content = "Conversion history", Margin = new Thickness(0, 3, 0, 2) }, "lblConversionHistory");
            DockPanel.SetDock(historyLabel, Dock.Top);
            folderPanel.Children.Add(historyLabel);

            // Docked Bottom, but as the folder panel's last child it fills all height below the
            // history label. The bottom margin of 11 keeps it clear of the tab's edge.
            var historyGrid = Named(new DataGrid { TabIndex = 15, Margin = new Thickness(0, 0, 0, 11) }, "grdHistory");
            historyGrid.Classes.Add("DorbevoReadOnlyMultipleSelectionGrid");
            DockPanel.SetDock(historyGrid, Dock.Bottom);
            // The items come from a ConversionHistory property on the grid's DataContext, which is
            // inherited from the window. If no DataContext provides that property, the grid stays
            // empty and no exception is thrown.
            historyGrid.Bind(DataGrid.ItemsSourceProperty, new Binding("ConversionHistory"));
            historyGrid.DoubleTapped += window.grdHistory_DoubleTapped;
            historyGrid.Sorting += window.grdHistory_Sorting;
            // Star widths are relative shares: 0.30, 0.30, 0.20 and 0.20 sum to 1. A grid 600
            // pixels wide therefore gives about 180, 180, 120 and 120 pixels to the columns,
            // before borders.
            historyGrid.Columns.Add(CreateColumn("Original Source", "OriginalSource", 0.30));
            historyGrid.Columns.Add(CreateColumn("Converted Output", "ConvertedOutput", 0.30));
            historyGrid.Columns.Add(CreateColumn("Date Converted", "DateConverted", 0.20));
            historyGrid.Columns.Add(CreateColumn("Original Messages", "OriginalMessages", 0.20));

            var historyMenu = new ContextMenu();
            // Opening fires just before the menu appears, so HistoryRightClickMenu_Opening can set
            // up the items for the selected rows before the user sees them.
            historyMenu.Opening += window.HistoryRightClickMenu_Opening;
            historyMenu.Items.Add(Named(CreateMenuItem("Launch Converted Project"), "ctxLaunchProject"));
            historyMenu.Items.Add(Named(CreateMenuItem("View Output Folder...", window.ctxViewDestinationFolder_Click), "ctxViewDestinationFolder"));
            historyMenu.Items.Add(Named(CreateMenuItem("Repeat this Conversion", window.ctxRepeatConversion_Click), "ctxRepeatConversion"));
            historyMenu.Items.Add(Named(CreateMenuItem("Compare Converted Code to Original..."), "ctxCompareConvertedCodeToOriginalCode"));
            historyMenu.Items.Add(Named(CreateMenuItem("Remaining Conversion Messages...", window.ctxConversionMessages_Click), "ctxConversionMessages"));
            historyMenu.Items.Add(Named(CreateMenuItem("Remove from this List", window.ctxDeleteFromList_Click), "ctxDeleteFromList"));
            historyMenu.Items.Add(Named(CreateMenuItem("Clear Entire List", window.ctxClearEntireList_Click), "ctxClearEntireList"));
            historyGrid.ContextMenu = historyMenu;
            folderPanel.Children.Add(historyGrid);

            // snippet converter tab
            var snippetTab = new TabItem { Header = "Snippet Converter", TabIndex = 1 };
            snippetTab.Classes.Add("DorbevoTabItem");
            tabs.Items.Add(snippetTab);

            var snippetPanel = new DockPanel { Margin = new Thickness(0, 6, 0, 0) };
            snippetTab.Content = snippetPanel;

            // The button row docks Bottom and is added before the editor grid, so the grid, added
            // last, fills all the height above the buttons.
            var snippetButtons = new DockPanel { Margin = new Thickness(0, 2, 0, 6) };
            DockPanel.SetDock(snippetButtons, Dock.Bottom);
            snippetPanel.Children.Add(snippetButtons);

            var leftButtons = new StackPanel { Orientation = Orientation.Horizontal };
            DockPanel.SetDock(leftButtons, Dock.Left);
            snippetButtons.Children.Add(leftButtons);

            var insertFileButton = CreateButton("_Insert File...", 2, new Thickness(0, 4, 3, 3));
            insertFileButton.Click += window.cmdInsertFile_Click;
            leftButtons.Children.Add(Named(insertFileButton, "cmdInsertFile"));

            var convertSnippetButton = CreateButton("Con_vert", 3, new Thickness(3, 4, 3, 3));
            convertSnippetButton.Click += window.cmdConvertSnippet_Click;
            leftButtons.Children.Add(Named(convertSnippetButton, "cmdConvertSnippet"));

            // As the last child of the button row it would stretch. Right alignment keeps Copy All
            // and Save together at the right edge.
            var rightButtons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            DockPanel.SetDock(rightButtons, Dock.Right);
            snippetButtons.Children.Add(rightButtons);

            var copyAllButton = CreateButton("Copy _All", 5, new Thickness(0, 4, 3, 3));
            copyAllButton.Click += window.cmdOutputCopyAll_Click;
            rightButtons.Children.Add(Named(copyAllButton, "cmdOutputCopyAll"));

            var saveSnippetButton = CreateButton("_Save...", 6, new Thickness(3, 4, 0, 3));
            saveSnippetButton.Click += window.cmdSaveSnippet_Click;
            rightButtons.Children.Add(Named(saveSnippetButton, "cmdSaveSnippet"));

            var snippetGrid = new Grid { Margin = new Thickness(0, 4, 0, 3) };
            DockPanel.SetDock(snippetGrid, Dock.Top);
            // Two equal star columns around a fixed 3-pixel splitter column. At 603 pixels, for
            // example, each editor gets 300. Neither editor can shrink below 150 pixels, which
            // limits how far the splitter can be dragged.
            snippetGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star), MinWidth = 150 });
            snippetGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Pixel), MinWidth = 3 });
            snippetGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star), MinWidth = 150 });
            snippetPanel.Children.Add(snippetGrid);

            // AcceptsTab makes Tab insert a tab character in the source box instead of moving
            // focus, so keyboard users leave it by other means. AcceptsReturn allows multi-line
            // input.
            var snippetSource = Named(new TextBox
            {
                TabIndex = 0,
                Text = "",
                AcceptsReturn = true,
                AcceptsTab = true,
                Watermark = "Enter original code here"
            }, "txtSnippetSource");
            Grid.SetColumn(snippetSource, 0);
            // AllowDrop only lets the box act as a drop target. What happens to dropped data
            // depends on drag-and-drop handlers, none of which are attached in this method.
            DragDrop.SetAllowDrop(snippetSource, true);
            snippetSource.PointerEntered += window.txtSnippetSource_PointerEntered;
            snippetSource.GotFocus += window.txtSnippetSource_GotFocus;
            snippetSource.TextChanged += window.txtSnippetSource_TextChanged;

            var sourceMenu = new ContextMenu();
            sourceMenu.Items.Add(Named(CreateMenuItem("Con_vert", window.ctxConvertSnippet_Click, icon: "icons8-support-24.png"), "ctxConvertSnippet"));
            sourceMenu.Items.Add(Named(CreateMenuItem("_Insert File...", window.ctxInsertFile_Click, icon: "icons8-file-24.png"), "ctxInsertFile"));
            sourceMenu.Items.Add(new Separator());
            var cancelConversionItem = Named(CreateMenuItem("Cancel Conversion", window.ctxCancelConversion_Click, icon: "icons8-cancel-24.png"), "ctxCancelConversion");
            // The cancel item starts disabled, so it stays greyed out until some other code sets
            // IsEnabled back to true.
            cancelConversionItem.IsEnabled = false;
            sourceMenu.Items.Add(cancelConversionItem);
            sourceMenu.Items.Add(new Separator());
            // Ctrl+A is shown only. The text box already selects all on that key, and a bound hot
            // key on a context menu item would take the key from the window once the menu has
            // opened.
            sourceMenu.Items.Add(Named(CreateMenuItem("Select All", window.ctxSourceSelectAll_Click, "Ctrl+A", shownOnly: true), "ctxSourceSelectAll"));
            sourceMenu.Items.Add(Named(CreateMenuItem("C_lear", window.ctxSourceClear_Click, icon: "icons8-eraser-24.png"), "ctxSourceClear"));
            sourceMenu.Items.Add(new Separator());
            sourceMenu.Items.Add(Named(CreateMenuItem("Tests1"), "ctxTests1"));
            sourceMenu.Items.Add(Named(CreateMenuItem("Tests2"), "ctxTests2"));
            sourceMenu.Items.Add(Named(CreateMenuItem("Tests3"), "ctxTests3"));
            sourceMenu.Items.Add(Named(CreateMenuItem("Samples"), "ctxSamples"));
            sourceMenu.Items.Add(new Separator());
            sourceMenu.Items.Add(Named(CreateMenuItem("F_ont...", window.SourceFont_Click), "ctxSourceFont"));
            sourceMenu.Items.Add(new Separator());
            // Unlike Select All, these items bind their keys as hot keys, so Ctrl+X, Ctrl+C,
            // Ctrl+V and Ctrl+Z also fire the context menu's handlers.
            sourceMenu.Items.Add(Named(CreateMenuItem("Cu_t", window.ctxSourceCut_Click, "Ctrl+X", "icons8-cut-24.png"), "ctxSourceCut"));
            sourceMenu.Items.Add(Named(CreateMenuItem("_Copy", window.ctxSourceCopy_Click, "Ctrl+C", "icons8-copy-24.png"), "ctxSourceCopy"));
            sourceMenu.Items.Add(Named(CreateMenuItem("_Paste", window.ctxSourcePaste_Click, "Ctrl+V", "icons8-paste-24.png"), "ctxSourcePaste"));
            sourceMenu.Items.Add(Named(CreateMenuItem("_Undo", window.ctxSourceUndo_Click, "Ctrl+Z"), "ctxSourceUndo"));
            snippetSource.ContextMenu = sourceMenu;
            snippetGrid.Children.Add(snippetSource);

            // Placed in the fixed 3-pixel column, it resizes the two editor columns on either
            // side. Focusable false keeps it out of keyboard focus.
            var splitter = new GridSplitter { ResizeDirection = GridResizeDirection.Columns, Focusable = false };
            Grid.SetColumn(splitter, 1);
            snippetGrid.Children.Add(splitter);

            // Read-only, and without AcceptsTab, so Tab moves focus out of the output box. The
            // user can still select and copy its text.
            var snippetOutput = Named(new TextBox
            {
                TabIndex = 1,
                Text = "",
                AcceptsReturn = true,
                IsReadOnly = true,
                Watermark = "Converted code will appear here"
            }, "txtSnippetOutput");
            Grid.SetColumn(snippetOutput, 2);
            snippetOutput.PointerEntered += window.txtSnippetOutput_PointerEntered;
            snippetOutput.GotFocus += window.txtSnippetOutput_GotFocus;

            var outputMenu = new ContextMenu();
            outputMenu.Items.Add(Named(CreateMenuItem("Select All", window.ctxOutputSelectAll_Click, "Ctrl+A", shownOnly: true), "ctxOutputSelectAll"));
            outputMenu.Items.Add(Named(CreateMenuItem("Copy _All", window.ctxOutputCopyAll_Click, icon: "icons8-select-all-24.png"), "ctxOutputCopyAll"));
            outputMenu.Items.Add(Named(CreateMenuItem("C_lear", window.ctxOutputClear_Click, icon: "icons8-eraser-24.png"), "ctxOutputClear"));
            outputMenu.Items.Add(Named(CreateMenuItem("_Copy", window.ctxOutputCopySelected_Click, "Ctrl+C", "icons8-copy-24.png"), "ctxOutputCopySelected"));
            outputMenu.Items.Add(new Separator());
            outputMenu.Items.Add(Named(CreateMenuItem("_Save...", window.ctxOutputSave_Click, "Ctrl+S", "icons8-save-24.png"), "ctxOutputSave"));
            outputMenu.Items.Add(new Separator());
            outputMenu.Items.Add(Named(CreateMenuItem("F_ont...", window.OutputFont_Click), "ctxOutputFont"));
            snippetOutput.ContextMenu = outputMenu;
            snippetGrid.Children.Add(snippetOutput);

            // Attaching the scope makes the window the lookup root for every registered name.
            // Complete then marks the scope as finished, so all Named calls must happen before
            // this point.
            NameScope.SetNameScope(window, nameScope);
            nameScope.Complete();
        }

        private static Rectangle CreateLine()
        {
            // A 0.5-pixel rectangle docked Top works as a thin horizontal rule. Its fill follows
            // the LineColor resource dynamically, like the root background.
            var line = new Rectangle { Height = 0.5 };
            DockPanel.SetDock(line, Dock.Top);
            line.Bind(Shape.FillProperty, new DynamicResourceExtension("LineColor"));
            return line;
        }

        private static Image CreateIcon(string fileName)
        {
            // Each call opens the asset and decodes a new Bitmap, with no caching, and draws it at
            // 16 by 16 whatever the file's own pixel size. The same file used in several places is
            // loaded once per use.
            return new Image
            {
                Width = 16,
                Height = 16,
                Source = new Bitmap(AssetLoader.Open(new Uri(ImagesPath + fileName)))
            };
        }

        private static MenuItem CreateMenuHeader(string header)
        {
            // The class lets styles select top-level headers apart from ordinary menu items.
            var item = new MenuItem { Header = header };
            item.Classes.Add("DorbevoMenuHeader");
            return item;
        }

        /// <summary>
        /// Both HotKey and InputGesture are set: HotKey makes the key combination fire the item,
        /// InputGesture only shows the text beside it. A hotKey string that KeyGesture.Parse cannot
        /// read throws. With shownOnly the key is only shown, for a key the focused control handles
        /// itself: as a hot key, a context menu's item would take it from the window once opened.
        /// </summary>
        private static MenuItem CreateMenuItem(string header, EventHandler<RoutedEventArgs> click = null, string hotKey = null, string icon = null, bool shownOnly = false)
        {
            var item = new MenuItem { Header = header };
            // A null click leaves the item with no handler, which is how the items created here
            // without one are built.
            if (click != null)
                item.Click += click;
            if (hotKey != null)
            {
                if (!shownOnly)
                    item.HotKey = KeyGesture.Parse(hotKey);
                item.InputGesture = KeyGesture.Parse(hotKey);
            }
            if (icon != null)
                item.Icon = CreateIcon(icon);
            return item;
        }

        private static Button CreateToolbarButton(string tip, EventHandler<RoutedEventArgs> click, string icon)
        {
            // The button shows only the icon, so the tooltip is its only visible text. Dock Left
            // makes toolbar buttons line up in the order they are added.
            var button = new Button { Content = CreateIcon(icon) };
            DockPanel.SetDock(button, Dock.Left);
            button.Classes.Add("DorbevoToolbarButton");
            ToolTip.SetTip(button, tip);
            button.Click += click;
            return button;
        }

        private static Button CreateButton(string content, int tabIndex, Thickness margin)
        {
            // Content is plain text, so an underscore in it marks the access key, as in
            // "Con_vert". The DorbevoButton class applies the shared button style.
            var button = new Button { Content = content, TabIndex = tabIndex, Margin = margin };
            button.Classes.Add("DorbevoButton");
            return button;
        }

        private static DataGridTextColumn CreateColumn(string header, string bindingPath, double starWidth)
        {
            // The binding path is resolved against each row's item, so bindingPath must name a
            // property of the objects in the grid's items source. Width uses star units, so the
            // widths are shares of the grid, not pixels.
            return new DataGridTextColumn
            {
                Header = header,
                Binding = new Binding(bindingPath),
                Width = new DataGridLength(starWidth, DataGridLengthUnitType.Star)
            };
        }
    }
}
