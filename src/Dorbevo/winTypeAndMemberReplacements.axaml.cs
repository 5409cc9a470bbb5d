/*
 * An Avalonia dialog for editing two related settings: a map from original type names to
 * replacement names (an empty value means the name is kept), and per-type lists of member
 * replacements. The constructor takes both maps from MessageSettings, and every handler edits them
 * directly while the two list boxes are rebuilt or patched to match. Each type item's Tag holds
 * its key and each member item's Tag holds its MemberReplacement, and the handlers use these to
 * look up the maps. OK passes both maps to the MessageSettings setters. Cancel closes without
 * calling them.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;

namespace Dorbevo
{
	partial class winTypeAndMemberReplacements : Window, IOutcomeDialog
	{
		private readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<MemberReplacement>> _clonedMemberReplacements;
		
		private readonly System.Collections.Generic.Dictionary<string, string> _clonedTypeReplacements;
		
		public DialogOutcome Outcome { get; set; } = DialogOutcome.Cancel;
		
		public winTypeAndMemberReplacements()
		{
			InitializeComponent();
			
			// The designer previewer stops here, so the maps stay unset and nothing below runs.
			if (Design.IsDesignMode) return;
				
			Title = "Type and Member Replacements";
		
			_clonedTypeReplacements = MessageSettings.TypeReplacements;
			_clonedMemberReplacements = MessageSettings.MemberReplacements;
			
			PopulateTypes();
			// No type or member is selected yet, so only Add Type is usable; the selection
			// handlers turn the rest back on.
			cmdEditType.IsEnabled = false;
			cmdDeleteType.IsEnabled = false;
			cmdAddMember.IsEnabled = false;
			cmdEditMember.IsEnabled = false;
			cmdDeleteMember.IsEnabled = false;
		}
	
		protected override void OnOpened(System.EventArgs e)
		{
			base.OnOpened(e);
			// Geometry is only restored at run time, but OnClosing saves it on every close,
			// whether by OK, Cancel or the window frame.
			if (Design.IsDesignMode) return;
			
			DialogPositionMemory.RestoreWindowGeometry(this);
		}
		
		protected override void OnClosing(WindowClosingEventArgs e)
		{
			base.OnClosing(e);
			DialogPositionMemory.SaveWindowGeometry(this);
		}
		
		void PopulateTypes()
		{
			lsbTypes.Items.Clear();
			// The keys are copied into a list and sorted with the default string comparer, so the
			// box shows types alphabetically whatever the dictionary order.
			System.Collections.Generic.List<string> sortList = new System.Collections.Generic.List<string>(_clonedTypeReplacements.Keys);
			sortList.Sort();
			foreach (string origType in sortList)
			{
				// The display text is for reading only; later handlers look up the maps through
				// Tag.
				var item = new ListBoxItem { Content = TypeItemDisplay(origType, _clonedTypeReplacements[origType]), Tag = origType };
				lsbTypes.Items.Add(item);
			}
		}
		
		string TypeItemDisplay(string originalType, string replacementType)
		{
			// For example ("Foo", "Bar") shows "Foo (replaced with Bar)", while ("Foo", "") shows
			// "Foo (type name is unchanged)".
			if (replacementType.Length > 0)
				return originalType + " (replaced with " + replacementType + ")";
			return originalType + " (type name is unchanged)";
		}
		
		async void cmdAddType_Click(object? sender, RoutedEventArgs e)
		{
			winTypeReplacement dialog = new winTypeReplacement("", "", _clonedTypeReplacements);
			await dialog.ShowDialog(this);
			
			if (dialog.Outcome == DialogOutcome.OK)
			{
				string newOriginalType = dialog.NewOriginalType;
				string newReplacementType = dialog.NewReplacementType;
				// Removing before Add lets re-entering an existing type overwrite its replacement,
				// where Dictionary.Add alone would throw on the duplicate key.
				if (_clonedTypeReplacements.ContainsKey(newOriginalType))
					_clonedTypeReplacements.Remove(newOriginalType);
				_clonedTypeReplacements.Add(newOriginalType, newReplacementType);
				PopulateTypes();
	
				// Making sure a member list exists for the new key lets later member edits index
				// the map without a missing-key check.
				if (!_clonedMemberReplacements.ContainsKey(newOriginalType))
					_clonedMemberReplacements.Add(newOriginalType, new System.Collections.Generic.List<MemberReplacement>());
			}
		}

		async void cmdEditType_Click(object? sender, RoutedEventArgs e)
		{
			await EditType();
		}

		async void cmdDeleteType_Click(object? sender, RoutedEventArgs e)
		{
			if (lsbTypes.SelectedItems.Count > 0)
			{
				string selectedType = ((ListBoxItem)lsbTypes.SelectedItem).Tag.ToString();
				if (_clonedMemberReplacements.ContainsKey(selectedType))
				{
					// Confirmation is only asked when the type still has member replacements;
					// answering no returns before either map is touched.
					if (_clonedMemberReplacements[selectedType].Count > 0)
					{
						if (!await DialogHelper.ConfirmYesNo(this, "There are replacements specified for this class - are you sure you want to delete it?"))
							return;
					}
					_clonedMemberReplacements.Remove(selectedType);
				}
				if (_clonedTypeReplacements.ContainsKey(selectedType))
					_clonedTypeReplacements.Remove(selectedType);
				// The list box item is removed in place rather than rebuilt, and the member box is
				// emptied because its type is gone.
				lsbTypes.Items.RemoveAt(lsbTypes.SelectedIndex);
				ClearMembers();
			}
		}
		
		async System.Threading.Tasks.Task EditType()
		{
			if (lsbTypes.SelectedItems.Count > 0)
			{
				string selectedType = ((ListBoxItem)lsbTypes.SelectedItem).Tag.ToString();
				string destinationType = _clonedTypeReplacements.ContainsKey(selectedType) ? _clonedTypeReplacements[selectedType] : "";
				winTypeReplacement dialog = new winTypeReplacement(selectedType, destinationType, _clonedTypeReplacements);
				await dialog.ShowDialog(this);
				
				if (dialog.Outcome == DialogOutcome.OK)
				{
					string newOriginalType = dialog.NewOriginalType;
					string newReplacementType = dialog.NewReplacementType;
					// Both the old key and the new one are removed, so a rename onto a type that
					// already exists replaces that entry instead of throwing.
					if (_clonedTypeReplacements.ContainsKey(selectedType))
						_clonedTypeReplacements.Remove(selectedType);
					if (_clonedTypeReplacements.ContainsKey(newOriginalType))
						_clonedTypeReplacements.Remove(newOriginalType);
					_clonedTypeReplacements.Add(newOriginalType, newReplacementType);
					PopulateTypes();
					
					// When the type is renamed, for example from "A" to "B" with no "B" member
					// list, A's list moves under "B". If "B" already has a list, that list is kept
					// and A's list stays where it is.
					if (selectedType != newOriginalType)
					{
						if (!_clonedMemberReplacements.ContainsKey(newOriginalType))
						{
							if (_clonedMemberReplacements.ContainsKey(selectedType))
							{
								_clonedMemberReplacements.Add(newOriginalType, _clonedMemberReplacements[selectedType]);
								_clonedMemberReplacements.Remove(selectedType);
							}
							else
							{
								_clonedMemberReplacements.Add(newOriginalType, new System.Collections.Generic.List<MemberReplacement>());
							}
						}
						PopulateMembers();
					}
				}
			}
		}
		
		async void lsbTypes_DoubleTapped(object? sender, Avalonia.Input.TappedEventArgs e)
		{
			await EditType();
		}
		
		void lsbTypes_SelectionChanged(object? sender, SelectionChangedEventArgs e)
		{
			// Add Member, Edit Type and Delete Type need exactly one selected type, while
			// PopulateMembers just uses SelectedItem.
			cmdAddMember.IsEnabled = lsbTypes.SelectedItems.Count == 1;
			cmdEditType.IsEnabled = lsbTypes.SelectedItems.Count == 1;
			cmdDeleteType.IsEnabled = lsbTypes.SelectedItems.Count == 1;
			PopulateMembers();
		}
		
		void PopulateMembers()
		{
			ClearMembers();
			if (lsbTypes.SelectedItems.Count > 0)
			{
				string selectedType = ((ListBoxItem)lsbTypes.SelectedItem).Tag.ToString();
				if (_clonedMemberReplacements.ContainsKey(selectedType))
				{
					System.Collections.Generic.List<MemberReplacement> sortedMembers = _clonedMemberReplacements[selectedType];
					// sort list by OriginalFunction
					sortedMembers.Sort((x, y) => x.OriginalFunction.CompareTo(y.OriginalFunction));
					foreach (MemberReplacement replacement in sortedMembers)
					{
						System.Object item;
						// AnyArgs is tested first, so when both flags are set the AnyArgs format
						// wins and the original name is left out.
						if (replacement.AnyArgs)
							item = new ListBoxItem { Content = replacement.ReplacementFunction + " (expected arguments is " + replacement.ExpectedArguments + ")", Tag = replacement };
						else if (replacement.IgnoreArgs)
							item = new ListBoxItem { Content = replacement.OriginalFunction + " (" + replacement.ReplacementFunction + " - expected arguments is " + replacement.ExpectedArguments + ")", Tag = replacement };
						else
							item = new ListBoxItem { Content = replacement.OriginalFunction + " (" + replacement.ReplacementFunction + ")", Tag = replacement };
						lsbMembers.Items.Add(item);
					}
				}
			}
		}
		
		async void cmdAddMember_Click(object? sender, RoutedEventArgs e)
		{
			if (lsbTypes.SelectedItems.Count > 0)
			{
				string selectedType = ((ListBoxItem)lsbTypes.SelectedItem).Tag.ToString();
				// The add call passes true and no existing replacement; EditMember passes false
				// with the selected one.
				winMemberReplacement dialog = new winMemberReplacement(true, null, selectedType, _clonedMemberReplacements);
				await dialog.ShowDialog(this);
				
				if (dialog.Outcome == DialogOutcome.OK)
				{
					var newMemberReplacement = dialog.NewMemberReplacement;
					if (_clonedMemberReplacements.ContainsKey(selectedType))
						_clonedMemberReplacements[selectedType].Add(newMemberReplacement);
					else
						_clonedMemberReplacements.Add(selectedType, new System.Collections.Generic.List<MemberReplacement> { newMemberReplacement } );
					PopulateMembers();
				}
			}
		}

		async void cmdEditMember_Click(object? sender, RoutedEventArgs e)
		{
			await EditMember();
		}

		void cmdDeleteMember_Click(object? sender, RoutedEventArgs e)
		{
			if (lsbTypes.SelectedItems.Count > 0)
			{
				string selectedType = ((ListBoxItem)lsbTypes.SelectedItem).Tag.ToString();
				if (_clonedMemberReplacements.ContainsKey(selectedType))
					if (lsbMembers.SelectedItems.Count > 0)
					{
						MemberReplacement clickedReplacement = ((ListBoxItem)lsbMembers.SelectedItem).Tag as MemberReplacement;
						if (clickedReplacement is not null)
						{
							// The entry is found by Remove's equality with the Tag object, and the
							// box item is dropped at its index without a rebuild.
							_clonedMemberReplacements[selectedType].Remove(clickedReplacement);
							lsbMembers.Items.RemoveAt(lsbMembers.SelectedIndex);
						}
					}
			}
		}
		
		async System.Threading.Tasks.Task EditMember()
		{
			if (lsbTypes.SelectedItems.Count > 0 && lsbMembers.SelectedItems.Count > 0)
			{
				string selectedType = ((ListBoxItem)lsbTypes.SelectedItem).Tag.ToString();
				MemberReplacement clickedReplacement = ((ListBoxItem)lsbMembers.SelectedItem).Tag as MemberReplacement;
				// The position is taken before the dialog opens, so the edited entry can be put
				// back in the same slot.
				int existingIndex = _clonedMemberReplacements[selectedType].IndexOf(clickedReplacement);
				
				winMemberReplacement dialog = new winMemberReplacement(false, clickedReplacement, selectedType, _clonedMemberReplacements);
				await dialog.ShowDialog(this);

				if (dialog.Outcome == DialogOutcome.OK)
				{
					_clonedMemberReplacements[selectedType].RemoveAt(existingIndex);
					var newMemberReplacement = dialog.NewMemberReplacement;
					// Swapping by index keeps the list order; PopulateMembers then re-sorts by
					// OriginalFunction and rebuilds the box.
					_clonedMemberReplacements[selectedType].Insert(existingIndex, newMemberReplacement);
					((ListBoxItem)lsbMembers.SelectedItem).Tag = newMemberReplacement;
					PopulateMembers();
				}
			}
		}
		
		void ClearMembers()
		{
			lsbMembers.Items.Clear();
			// Clearing the items drops any member selection, so the member buttons are turned off
			// to match.
			cmdEditMember.IsEnabled = false;
			cmdDeleteMember.IsEnabled = false;
		}

		public void cmdCancel_Click(object? sender, RoutedEventArgs e)
		{
			// Outcome keeps its Cancel default, and neither MessageSettings setter is called.
			Close();
		}

		public void cmdOK_Click(object? sender, RoutedEventArgs e)
		{
			// commit the clones to the permanent class variables
			MessageSettings.SetTypeReplacements(_clonedTypeReplacements);
			MessageSettings.SetMemberReplacements(_clonedMemberReplacements);
			
			// This call comes only after both maps have been handed to MessageSettings.
			mdlConversions.UpdateMRRegex();
			// Outcome is set before Close so a caller that checks it after ShowDialog sees OK.
			Outcome = DialogOutcome.OK;
			Close();
		}

		async void lsbMembers_DoubleTapped(object? sender, Avalonia.Input.TappedEventArgs e)
		{
			await EditMember();
		}

		void lsbMembers_SelectionChanged(object? sender, SelectionChangedEventArgs e)
		{
			cmdEditMember.IsEnabled = lsbMembers.SelectedItems.Count == 1;
			// Edit and Delete Member act on one entry, so they are enabled only for a single
			// selection.
			cmdDeleteMember.IsEnabled = lsbMembers.SelectedItems.Count == 1;
		}

		#pragma warning disable IDE1006
		public void linkHelp_Click(object? sender, RoutedEventArgs e)
		#pragma warning restore IDE1006
		{
			HelpLauncher.ShowTopic("type-and-member-replacements");
			// The link is marked visited after the help topic is asked for.
			linkHelp.IsVisited = true;
		}
	}
}
