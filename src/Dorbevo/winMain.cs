#pragma warning disable IDE1006 // Naming Styles

namespace Dorbevo
{
    using System;
    using System.Linq;
    using System.Text;
    using Avalonia.Controls;
    using Avalonia.Input;
    using Avalonia.Interactivity;
    using Avalonia.VisualTree;
    using AvaloniaMVVM.ViewModels;

    /// <summary>
    /// The main GUI window. Displays the main menu and supports the conversion of files, folders
    /// (and subfolders), and projects.<para/>
    /// 
    /// Contains the main initialization routines, the event handlers for all menu items and
    /// buttons, and the helper routines for file searches, user input validation, and
    /// conversion.
    /// </summary>
    internal partial class winMain : Window
    {
        private MainWindowHistoryViewModel _viewModel = new();

        private WindowState _lastNonMinimizedWindowState = WindowState.Normal;

        private int _lastNormalStateWidth;

        private int _lastNormalStateHeight;

        private readonly FindController _sourceSearch;

        private readonly FindController _outputSearch;

        private bool _lastFocusWasSnippetSource;

        private bool _sourceTextChangedAtLeastOnce;

        private static bool _formShown;

        private string pendingStatusMessage;

        readonly private string _bannedRegCode;

        private ScrollViewer _originalScrollViewer;

        private ScrollViewer _convertedScrollViewer;

        private bool _originalScrollEventActive;

        private bool _convertedScrollEventActive;

        private const string LAST_MAIN_TAB = "last_main_tab";

        private static Action<object> uiDispatchAction;

        public winMain()
        {
            InitializeComponent(true);

            // In the designer previewer, stop after building the controls so no licence, trace or
            // global handler setup runs.
            if (global::Avalonia.Controls.Design.IsDesignMode)
                return;

            TraceLog.Write("+ main form constructor");

            // Registered before licence loading and validation so code that needs the main window
            // can already reach it.
            MainWindowHost.MainWindow = this;
            LicenseDetails.Load();

            LicenseDetails.Validate();

            AppCore.InitializeBannedRegistrationCode(ref _bannedRegCode);

            // Catch unhandled exceptions. If none of our normal try/catch blocks catch an exception, it'll
            // end up here.
            AppDomain.CurrentDomain.UnhandledException += OnDomainUnhandledException;
            // One thrown on the UI thread would end the program before the box shows, so it is
            // handled here, by the open main window.
            Avalonia.Threading.Dispatcher.UIThread.UnhandledException += (_, e) =>
            {
                if (IsVisible)
                {
                    e.Handled = true;
                    OnDomainUnhandledException(this, new UnhandledExceptionEventArgs(e.Exception, false));
                }
            };


            // Some conversions use codepage = 1252, so we need to register that codepage.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

            SetMainCaption();

            chkSyncScrolling.IsChecked = Options.MiscellaneousOptions.SyncScrolling;
            InitializeSnippetPanes();

            _sourceSearch = new FindController(txtSnippetSource, this);
            _outputSearch = new FindController(txtSnippetOutput, this);

            if (AppCore.IsCoreEngine || AppCore.IsVsProEdition)
            // Ignore projects if we're running the core engine (aka "lib" version) or the VSPro edition.
            {
                ((TabItem)tabMain.Items[0]).Header = "Folder Converter";
            }
            else
            {
                ((TabItem)tabMain.Items[0]).Header = "Project & Folder Converter";
            }

            ctxCompareConvertedCodeToOriginalCode.Click += ctxCompareConvertedCodeToOriginalCode_Click;
            ctxLaunchProject.IsVisible = false;

            InitializeMenuAndToolbar();

            InitializeBrowseConvertFunctions();

            AddSampleAndTestMenuItems();

            ActivateAggregateTab();
            

            // The drop event only bubbles, so the window sees it on its way up from the control it
            // lands on; that way a file can be dropped onto the snippet source.
            this.AddHandler(DragDrop.DropEvent, new EventHandler<DragEventArgs>(txtSnippetSource_DragDrop), RoutingStrategies.Bubble);

            TraceLog.Write("- main form constructor");
        }
        private void txtSnippetSource_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // The two flags stop sync scrolling from echoing: scrolling the source moves the
            // output, which raises its own ScrollChanged; that echo is swallowed here once and the
            // flag is cleared.
            if (_convertedScrollEventActive)
            {
                _convertedScrollEventActive = false;
                return;
            }

            if (chkSyncScrolling.IsChecked.Value)
            {
                // Only vertical movement is mirrored; horizontal-only changes and extent or
                // viewport changes with no offset change pass through without touching the other
                // viewer.
                if (e.OffsetDelta.Y != 0)
                {
                    // Set before moving the other viewer so its resulting ScrollChanged event is
                    // recognised as an echo and ignored rather than scrolling this viewer back.
                    _originalScrollEventActive = true;
                    DialogHelper.MatchScrollPosition(_originalScrollViewer, _convertedScrollViewer);
                }
            }
        }
        private void txtSnippetOutput_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Mirror of the source handler: a scroll caused by the source viewer is consumed here
            // once so the two viewers do not keep driving each other.
            if (_originalScrollEventActive)
            {
                _originalScrollEventActive = false;
                return;
            }

            if (chkSyncScrolling.IsChecked.Value)
            {
                if (e.OffsetDelta.Y != 0)
                {
                    _convertedScrollEventActive = true;
                    DialogHelper.MatchScrollPosition(_convertedScrollViewer, _originalScrollViewer);
                }
            }
        }
        /// <summary>
        /// Event handler routine whenever the user selects a different main Tab.
        /// </summary>
        private void tabMain_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.CustomizeMenuAndToolbarForSelectedTab();
        }
        private void CustomizeMenuAndToolbarForSelectedTab()
        {
            // Selection can change while the window is still initializing, before the named
            // control field has been assigned.
            if (tabMain == null) 
                return;

            if (tabMain.SelectedIndex == 0) // Folder and Project Conversion Tab
            {
                ActivateAggregateTab();
            }
            else if (tabMain.SelectedIndex == 1) // Snippet Conversion Tab
            {
                SetFolderConversionActiveState = false;
                SetSnippetConversionActiveState = true;
                EnableSnippetTabFunctions(true);
                EnableFolderTabFunctions(false);
                EnableSourceCodeActions();
                EnableOutputCodeActions();
            }
        }
        private void SetTextboxScrollViewers()
        {            
            // The scroll viewers live inside the text boxes' templates and only exist once those
            // are applied; a null result leaves the field null so a later call tries again.
            if (_originalScrollViewer == null)
            {
                // The first ScrollViewer found in the visual tree is taken as the one that scrolls
                // the text.
                _originalScrollViewer = txtSnippetSource.GetVisualDescendants().OfType<ScrollViewer>().FirstOrDefault();

                if (_originalScrollViewer != null)
                {
                    _originalScrollViewer.ScrollChanged += txtSnippetSource_OnScrollChanged;
                }
            }
            if (_convertedScrollViewer == null)
            {
                _convertedScrollViewer = txtSnippetOutput.GetVisualDescendants().OfType<ScrollViewer>().FirstOrDefault();

                if (_convertedScrollViewer != null)
                {
                    _convertedScrollViewer.ScrollChanged += txtSnippetOutput_OnScrollChanged;
                }
            }
        }
        public bool FolderConversionAllowed
        {
            set
            {
                this.ToggleConvertAndCancelToolbarIcons(value);
                mnuConvertFolder.IsEnabled = value;
            }
        }
        public bool SnippetConversionAllowed
        {
            set
            {
                this.ToggleConvertAndCancelToolbarIcons(value);
                mnuConvertSnippet.IsEnabled = value;
                ctxConvertSnippet.IsEnabled = value;
                // Convert and Cancel are always enabled oppositely, so exactly one of them is
                // available while a conversion is running or idle.
                ctxCancelConversion.IsEnabled = !value;

                if (value)
                    txtSnippetSource.Cursor = new Avalonia.Input.Cursor(StandardCursorType.Arrow);
                else
                    txtSnippetSource.Cursor = new Avalonia.Input.Cursor(StandardCursorType.Wait);
            }
        }
        private void ToggleConvertAndCancelToolbarIcons(bool enabled)
        {
            tbConvert.IsEnabled = enabled;
            tbCancel.IsEnabled = !enabled;
        }
        public void EnableFindAgain()
        {
            // The search term is shared by both find controllers, so Find Again becomes available
            // once either pane has been searched.
            mnuFindAgain.IsEnabled = FindController.HasSearchTerm;
        }
        public void ActivateAggregateTab()
        {
            // Snippet pane context menus are turned off while the folder and project tab is
            // active.
            txtSnippetSource.ContextMenu.IsEnabled = false;
            txtSnippetOutput.ContextMenu.IsEnabled = false;
            this.SetFolderConversionActiveState = true;
            this.SetSnippetConversionActiveState = false;
            this.EnableSnippetTabFunctions(false);
            this.EnableFolderTabFunctions(true);
        }

        private void EnableFolderTabFunctions(bool on)
        {
            if (AppCore.IsProjectEdition || AppCore.IsFullEdition)
            {
                if (on)
                {
                    // An empty group menu stays disabled even on the folder tab, since there would
                    // be nothing to pick.
                    mnuConvertGroup.IsEnabled = mnuConvertGroup.Items.Count > 0;
                }
                else
                {
                    mnuConvertGroup.IsEnabled = false;
                }
            }

            // Only enabling is done here; disabling the convert and erase items when leaving the
            // folder tab is left to the other tab's setup.
            if (on)
            {
                tbConvert.IsEnabled = true;
                tbErase.IsEnabled = true;
                mnuClear.IsEnabled = true;
            }
        }

      

        private void AddSampleAndTestMenuItems()
        {
            ctxTests1.IsVisible = false;
            ctxTests2.IsVisible = false;
            ctxTests3.IsVisible = false;
            AddSnippetConverterSamples();
        }

        /// <summary>
        /// Indicates whether history list entries are sorted by their count of conversion messages.
        /// </summary>
        private bool _sortingHistoryByMessageCount;
    }
}
