/*
 * Shows a dialog for choosing the file encoding (Western European codepage 1252, UTF-8 codepage
 * 65001 with an optional byte order mark, or any other installed codepage) and stores the choice
 * in the shared FileEncodingSettings. The constructor fills the other-codepage list and preselects
 * controls from the current settings. OK saves the choice and sets Outcome to OK. Each list entry
 * carries its codepage number in its text, and saving parses that number back out.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;

namespace Dorbevo
{

	internal partial class winFileEncoding : Window, IOutcomeDialog
	{

		/// <summary>
		/// Starts as Cancel, so any close other than a successful OK reports Cancel.
		/// </summary>
		public DialogOutcome Outcome { get; set; } = DialogOutcome.Cancel;

		public winFileEncoding()
		{
			this.InitializeComponent();
		}

		public winFileEncoding(bool confirmOnly) : this()
		{

			if (confirmOnly)
			{
				Title = "Please Confirm Your Preferred File Encoding";
			}
			else
			{
				Title = "File Encoding Options";
			}

			var encodings = Encoding.GetEncodings();
			var codepages = new List<string>();
			var otherCodepage = "";

			for (int index = 0; index < encodings.Length; index++)
			{

				// These two are left out because they have their own radio buttons.
				if ((encodings[index].CodePage != 1252) && (encodings[index].CodePage != 65001))
				{
				    var codePage = encodings[index].DisplayName + " - Codepage " + encodings[index].CodePage;
					codepages.Add(codePage);
					if (encodings[index].CodePage == FileEncodingSettings.CodePage)
					{
						// Keeps the entry text matching the current setting so it can be selected
						// below; it stays empty if nothing matches.
						otherCodepage = codePage;
					}
				}

			}

			codepages.Sort();
			foreach (string codepage in codepages)
			{
				cboOtherCodePages.Items.Add(codepage);
			}

			switch (FileEncodingSettings.CodePage)
			{

				case 1252:
					optWesternEuropean.IsChecked = true;
					cboOtherCodePages.IsEnabled = false;
					chkIncludeBOMForUTF8.IsEnabled = false;
					break;

				case 65001:
					optUTF8.IsChecked = true;
					cboOtherCodePages.IsEnabled = false;
					chkIncludeBOMForUTF8.IsChecked = FileEncodingSettings.IncludeBom;
					break;

				default:
					optOther.IsChecked = true;
					chkIncludeBOMForUTF8.IsEnabled = false;
					cboOtherCodePages.SelectedItem = otherCodepage;
					break;

			}

		}

		public async void cmdOK_Click(object sender, RoutedEventArgs e)
		{
			if (!await SaveFileEncodingOptions())
			{
				return;
			}
			Outcome = DialogOutcome.OK;
			Close();
		}

		public void cmdCancel_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}

		private void Encoding_CheckedChanged(object sender, RoutedEventArgs e)
		{
			if (sender is RadioButton selectedOption)
			{
				// Acts only when an option is unchecked, then sets each control's enabled state
				// from the current checks.
				if (!selectedOption.IsChecked.Value)
				{
					chkIncludeBOMForUTF8.IsEnabled = optUTF8.IsChecked.Value;
					if (optUTF8.IsChecked.Value)
					{
						// Returning to UTF-8 restores the saved BOM flag and drops any unsaved
						// toggle.
						chkIncludeBOMForUTF8.IsChecked = FileEncodingSettings.IncludeBom;
					}
					cboOtherCodePages.IsEnabled = optOther.IsChecked.Value;
				}
			}
		}

		private async Task<bool> SaveFileEncodingOptions()
		{

			if (optUTF8.IsChecked.Value)
			{
				FileEncodingSettings.CodePage = 65001;
				FileEncodingSettings.IncludeBom = chkIncludeBOMForUTF8.IsChecked.Value;
				return true;
			}
			else if (optWesternEuropean.IsChecked.Value)
			{
				FileEncodingSettings.CodePage = 1252;
				return true;
			}
			else if (cboOtherCodePages.SelectedIndex > -1)
			{
				var codepage = cboOtherCodePages.SelectedItem.ToString();
				var i = RegCodeFormatter.IndexOfText(codepage, "Codepage");
				// For example, "Example - Codepage 437" leaves " 437" after "Codepage", which
				// trims and converts to 437.
				FileEncodingSettings.CodePage = Convert.ToInt32(codepage.Substring(i + "Codepage".Length).Trim());
				return true;
			}
			else
			{
				await DialogHelper.ShowInfoMessage(this, "Select an encoding.");
				cboOtherCodePages.Focus();
				// Returning false keeps the dialog open because cmdOK_Click stops before setting
				// Outcome.
				return false;
			}
		}

		public void linkHelp_Click(object sender, RoutedEventArgs e)
		{
			HelpLauncher.ShowTopic("file-encoding-options");
			linkHelp.IsVisited = true;
        }

    }

}
