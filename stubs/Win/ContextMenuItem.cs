// Stand-in for the framework's context-menu item: wraps a WinForms MenuItem.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// A context-menu item shown through a WinForms MenuItem.
	/// </summary>
	public class ContextMenuItem : SubObjectBase
	{
		private readonly MenuItem view;
		private Image image;

		/// <summary>Raised with this item as sender when the item is clicked.</summary>
		public event EventHandler Click;

		/// <summary>Creates an item; "-" makes a separator.</summary>
		public ContextMenuItem(string text)
		{
			this.view = new MenuItem(text);
			this.view.Click += this.OnViewClick;
		}

		/// <summary>Creates an item with a click handler.</summary>
		public ContextMenuItem(string text, EventHandler click) : this(text)
		{
			this.Click += click;
		}

		/// <summary>The WinForms menu item that shows this item.</summary>
		public MenuItem View { get { return this.view; } }

		/// <summary>The caption.</summary>
		public string Text
		{
			get { return this.view.Text; }
			set { this.view.Text = value; }
		}

		/// <summary>Whether the item shows a check mark.</summary>
		public bool Checked
		{
			get { return this.view.Checked; }
			set { this.view.Checked = value; }
		}

		/// <summary>The item's image; a WinForms MenuItem does not draw it.</summary>
		public Image Image
		{
			get { return this.image; }
			set { this.image = value; }
		}

		/// <summary>Releases the menu item and raises SubObjectDisposed.</summary>
		public override void Dispose()
		{
			this.view.Dispose();
			base.Dispose();
		}

		private void OnViewClick(object sender, EventArgs e)
		{
			EventHandler handler = this.Click;

			if (null != handler)
				handler(this, e);
		}
	}
}
