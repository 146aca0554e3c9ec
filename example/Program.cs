/*
 * Makes an 800 by 600 MDI container and attaches the manager to it inside a BeginInit/EndInit
 * pair. It then creates and shows three child forms, each filled by a multiline text box, and runs
 * the message loop on the container.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabbedMdi;

namespace Example
{
	/// <summary>
	/// Opens an MDI parent form whose three child forms the manager shows as tabs.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();

			Form form = new Form();
			form.Text = "Tabbed MDI example";
			// Must be true before any child sets MdiParent to this form, because WinForms throws
			// when the parent is not an MDI container.
			form.IsMdiContainer = true;
			form.Size = new System.Drawing.Size(800, 600);

			UltraTabbedMdiManager manager = new UltraTabbedMdiManager();
			((ISupportInitialize)manager).BeginInit();
			manager.MdiParent = form;
			((ISupportInitialize)manager).EndInit();

			foreach (string text in new string[] { "Document 1", "Document 2", "Notes" })
			{
				Form child = new Form();
				child.Name = text;
				child.Text = text;
				child.MdiParent = form;
				child.Controls.Add(new TextBox { Multiline = true, Dock = DockStyle.Fill, Text = text });
				// Each child's MdiParent is already set, so Show opens it inside the container.
				child.Show();
			}

			Application.Run(form);
		}
	}
}
