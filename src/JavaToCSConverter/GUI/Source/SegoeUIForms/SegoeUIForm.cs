using System;
using System.Drawing;
using System.Windows.Forms;

namespace JavaToCSConverter.GUI.Source.SegoeUIForms
{
	/// <summary>
	/// Base form that gives top-level controls a 9 pt Segoe UI font once the form loads.
	/// </summary>
	internal class SegoeUIForm : Form
	{
		private Font segoeUIFont;

		protected override void OnLoad(EventArgs e)
		{
			// Runs after base.OnLoad, so Load handlers see the old fonts; nested child controls
			// keep inherited fonts.
			base.OnLoad(e);

			// Sets the controls of the form to use the Segoe UI font.

			// One font serves every control and is disposed with the form.
			segoeUIFont = new Font("Segoe UI", 9);
			foreach (var control in this.Controls)
			{
				((Control)control).Font = segoeUIFont;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && segoeUIFont != null)
				segoeUIFont.Dispose();
			base.Dispose(disposing);
		}

		public SegoeUIForm()
		{
		}
	}
}
