using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabbedMdi
{
	/// <summary>
	/// Handles the InitializeContextMenu event.
	/// </summary>
	public delegate void MdiTabContextMenuEventHandler(object sender, MdiTabContextMenuEventArgs e);

	/// <summary>
	/// Handles the SplitterDragged event.
	/// </summary>
	public delegate void SplitterDraggedEventHandler(object sender, SplitterDraggedEventArgs e);

	/// <summary>
	/// Handles the SplitterMove event.
	/// </summary>
	public delegate void SplitterMoveEventHandler(object sender, SplitterMoveEventArgs e);

	/// <summary>
	/// The arguments of the InitializeContextMenu event.
	/// </summary>
	public class MdiTabContextMenuEventArgs : UltraEventArgs
	{
		private readonly UltraTabbedMdiManager manager;
		private readonly MdiTab tab;
		private readonly ContextMenu contextMenu;
		private readonly MdiTabContextMenu contextMenuType;
		private bool cancel;

		/// <summary>
		/// Creates the arguments for the menu of a tab.
		/// </summary>
		public MdiTabContextMenuEventArgs(UltraTabbedMdiManager manager, MdiTab tab, ContextMenu contextMenu, MdiTabContextMenu contextMenuType)
		{
			this.manager = manager;
			this.tab = tab;
			this.contextMenu = contextMenu;
			this.contextMenuType = contextMenuType;
		}

		/// <summary>
		/// The manager that shows the menu.
		/// </summary>
		public UltraTabbedMdiManager Manager { get { return this.manager; } }

		/// <summary>
		/// The tab the menu is for.
		/// </summary>
		public MdiTab Tab { get { return this.tab; } }

		/// <summary>
		/// The menu that is shown.
		/// </summary>
		public ContextMenu ContextMenu { get { return this.contextMenu; } }

		/// <summary>
		/// The kind of menu.
		/// </summary>
		public MdiTabContextMenu ContextMenuType { get { return this.contextMenuType; } }

		/// <summary>
		/// Set to true to show an empty menu.
		/// </summary>
		public bool Cancel { get { return this.cancel; } set { this.cancel = value; } }
	}

	/// <summary>
	/// The arguments of the SplitterDragged event.
	/// </summary>
	public class SplitterDraggedEventArgs : EventArgs
	{
		private readonly int distance;

		/// <summary>
		/// Creates the arguments for a drag that moved the bar by distance pixels.
		/// </summary>
		public SplitterDraggedEventArgs(int distance)
		{
			this.distance = distance;
		}

		/// <summary>
		/// How far the bar was dragged along its axis, in pixels (right or down is positive).
		/// </summary>
		public int Distance { get { return this.distance; } }
	}

	/// <summary>
	/// The arguments of the SplitterMove event.
	/// </summary>
	public class SplitterMoveEventArgs : EventArgs
	{
		private readonly int distance;

		/// <summary>
		/// Creates the arguments for a bar that is distance pixels from where the drag began.
		/// </summary>
		public SplitterMoveEventArgs(int distance)
		{
			this.distance = distance;
		}

		/// <summary>
		/// How far the bar is from where the drag began, in pixels (right or down is positive).
		/// </summary>
		public int Distance { get { return this.distance; } }
	}
}
