// Stand-in for the framework's context-menu manager: wraps a WinForms ContextMenu whose items
// are filled from MenuItems each time it pops up.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// A context menu built from ContextMenuItem objects when it pops up.
	/// </summary>
	public class ContextMenuManager : IDisposable
	{
		private readonly ContextMenu contextMenu = new ContextMenu();
		private readonly List<ContextMenuItem> menuItems = new List<ContextMenuItem>();

		/// <summary>Raised with this manager as sender when the menu pops up, before it shows MenuItems.</summary>
		public event EventHandler Popup;

		/// <summary>Creates the manager and its menu.</summary>
		public ContextMenuManager()
		{
			this.contextMenu.Popup += this.OnContextMenuPopup;
		}

		/// <summary>The WinForms menu that is shown.</summary>
		public ContextMenu ContextMenu { get { return this.contextMenu; } }

		/// <summary>The items the menu shows.</summary>
		public List<ContextMenuItem> MenuItems { get { return this.menuItems; } }

		/// <summary>Creates a separator item.</summary>
		public static ContextMenuItem CreateSeparator()
		{
			return new ContextMenuItem("-");
		}

		/// <summary>Releases the menu.</summary>
		public void Dispose()
		{
			this.contextMenu.Dispose();
		}

		private void OnContextMenuPopup(object sender, EventArgs e)
		{
			EventHandler handler = this.Popup;

			if (null != handler)
				handler(this, e);

			this.contextMenu.MenuItems.Clear();

			foreach (ContextMenuItem item in this.menuItems)
				this.contextMenu.MenuItems.Add(item.View);
		}
	}
}
