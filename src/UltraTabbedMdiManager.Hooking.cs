/*
 * Attaches the manager to an MDI parent form and shows each MDI child form as a tab. HookMdiParent
 * finds the parent's MdiClient, subscribes to its child add, remove and resize events and to the
 * parent's child activation and close events, then creates tabs for the children already open.
 * UnhookMdiParent reverses all of this: it restores each form's border style and disposes the
 * tabs. A non-null mdiClient is the sign that the manager is hooked, and activeTab follows the
 * active child. Most changes end in DirtyTabGroups, which re-lays the group controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinTabbedMdi
{
	public partial class UltraTabbedMdiManager
	{
		#region Private Vars

		/// <summary>
		/// Each key object indexes its event's delegates in the component's Events list, so adding,
		/// removing and raising an event must all use the same key.
		/// </summary>
		private static readonly object EventEnabledChanging = new object();
		private static readonly object EventEnabledChanged = new object();
		private static readonly object EventInitializeContextMenu = new object();

		private bool isInitializing;
		private bool isDisposing;
		private UltraLicense license;
		private IToolbarsManager toolbarsManager;
		private ContextMenuItem[] menuItems;
		private MdiTab tabForContextMenu;
		private bool ignoreContextMenuPopup;
		private ContextMenuManager tabContextMenuManager;
		private ImageList imageList;
		private Form mdiParent;
		private MdiClient mdiClient;
		private bool enabled = true;
		private MdiTab activeTab;
		private ViewStyle viewStyle;
		private Image newHorizontalGroupImage;
		private Image newVerticalGroupImage;
		private Func<MdiTab, string> tabGetFullPathEventHandler;

		#endregion //Private Vars

		#region Constructors

		/// <summary>
		/// Creates a manager; set MdiParent to attach it to an MDI parent form.
		/// </summary>
		public UltraTabbedMdiManager()
		{
			// The handler is added to a static event, which keeps this manager reachable until
			// Dispose removes it.
			Office2007ColorTable.ColorSchemeChanged += this.OnOffice2007ColorSchemeChanged;
		}

		/// <summary>
		/// Creates a manager and adds it to a container.
		/// </summary>
		public UltraTabbedMdiManager(IContainer container) : this()
		{
			container.Add(this);
		}

		#endregion //Constructors

		#region Public Properties

		/// <summary>
		/// The MDI parent form whose child forms are shown as tabs.
		/// </summary>
		public Form MdiParent
		{
			get { return this.mdiParent; }
			set
			{
				// Setting the same form again returns here, so its tabs are not disposed and
				// rebuilt.
				if (this.mdiParent == value)
					return;

				// Unhooking has to happen before the field changes, because it detaches from
				// this.mdiParent. HookMdiParent then does nothing when the new value is null or is
				// not an MDI container.
				this.UnhookMdiParent();
				this.mdiParent = value;
				this.HookMdiParent();
			}
		}

		/// <summary>
		/// Whether the child forms are shown as tabs; false leaves them plain MDI windows.
		/// </summary>
		public bool Enabled
		{
			get { return this.enabled; }
			set
			{
				if (this.enabled == value)
					return;

				// Changing is raised while the old value still holds, and Changed is raised only
				// after the tabs have been built or torn down.
				this.RaiseEvent(EventEnabledChanging);
				this.enabled = value;

				if (value)
					this.HookMdiParent();
				else
					this.UnhookMdiParent();

				this.RaiseEvent(EventEnabledChanged);
			}
		}

		/// <summary>
		/// Whether the manager is between BeginInit and EndInit.
		/// </summary>
		public bool IsInitializing { get { return this.isInitializing; } }

		/// <summary>
		/// The image list the manager provides.
		/// </summary>
		public ImageList ImageList { get { return this.imageList; } set { this.imageList = value; } }

		/// <summary>
		/// The look of the tab strips.
		/// </summary>
		public ViewStyle ViewStyle
		{
			get { return this.viewStyle; }
			set
			{
				if (this.viewStyle == value)
					return;

				this.viewStyle = value;
				this.ViewStyleChangeDirtyHelper();
			}
		}

		/// <summary>
		/// The look in effect: Standard when ViewStyle is Default.
		/// </summary>
		public ViewStyle ViewStyleResolved { get { return this.viewStyle == ViewStyle.Default ? ViewStyle.Standard : this.viewStyle; } }

		/// <summary>
		/// Gives the full path of the file a tab shows, or null; the tab context menu offers the path items when it gives one.
		/// </summary>
		public Func<MdiTab, string> TabGetFullPathEventHandler
		{
			get { return this.tabGetFullPathEventHandler; }
			set { this.tabGetFullPathEventHandler = value; }
		}

		#endregion //Public Properties

		#region Events

		/// <summary>
		/// Raised when the tab context menu has been built, before it shows.
		/// </summary>
		public event MdiTabContextMenuEventHandler InitializeContextMenu
		{
			add { this.Events.AddHandler(EventInitializeContextMenu, value); }
			remove { this.Events.RemoveHandler(EventInitializeContextMenu, value); }
		}

		private void InvokeEvent(TabbedMdiEventIds eventId, UltraEventArgs e)
		{
			switch (eventId)
			{
				case TabbedMdiEventIds.InitializeContextMenu:
					MdiTabContextMenuEventHandler handler = (MdiTabContextMenuEventHandler)this.Events[EventInitializeContextMenu];

					if (null != handler)
						handler(this, (MdiTabContextMenuEventArgs)e);
					break;
			}
		}

		private void RaiseEvent(object eventKey)
		{
			EventHandler handler = (EventHandler)this.Events[eventKey];

			if (null != handler)
				handler(this, EventArgs.Empty);
		}

		#endregion //Events

		#region Hooking

		private void HookMdiParent()
		{
			// A non-null mdiClient means the manager is already hooked, so a second call does
			// nothing. Hooking also waits while initializing, in design mode and while disabled.
			if (this.isInitializing || !this.enabled || this.DesignMode || null != this.mdiClient || null == this.mdiParent || !this.mdiParent.IsMdiContainer)
				return;

			// When several MdiClient controls are present, the loop keeps the last one.
			foreach (Control control in this.mdiParent.Controls)
			{
				if (control is MdiClient)
					this.mdiClient = (MdiClient)control;
			}

			this.mdiClient.ControlAdded += this.OnMdiClientControlAdded;
			this.mdiClient.ControlRemoved += this.OnMdiClientControlRemoved;
			this.mdiClient.Resize += this.OnMdiClientResize;
			this.mdiParent.MdiChildActivate += this.OnMdiChildActivate;
			this.mdiParent.FormClosed += this.OnMdiParentFormClosed;

			// Tabs for the forms that are already open are added first. The activation call then
			// makes activeTab match ActiveMdiChild before the layout runs.
			foreach (Form form in this.mdiParent.MdiChildren)
				this.AddTab(form);

			this.OnMdiChildActivate(this.mdiParent, EventArgs.Empty);
			this.DirtyTabGroups(MdiTabGroup.TabManagerChangeType.AllMetrics);
		}

		private void UnhookMdiParent()
		{
			// A null mdiClient is the unhooked state, so there is nothing to undo.
			if (null == this.mdiClient)
				return;

			this.mdiClient.ControlAdded -= this.OnMdiClientControlAdded;
			this.mdiClient.ControlRemoved -= this.OnMdiClientControlRemoved;
			this.mdiClient.Resize -= this.OnMdiClientResize;
			this.mdiParent.MdiChildActivate -= this.OnMdiChildActivate;
			this.mdiParent.FormClosed -= this.OnMdiParentFormClosed;

			// AllTabs builds a new list, so this loop walks a snapshot of the tabs.
			foreach (MdiTab tab in this.AllTabs)
			{
				tab.Form.TextChanged -= this.OnMdiChildTextChanged;
				// Restores the border style kept by the tab, because PositionTabGroup sets every
				// tabbed form to None.
				tab.Form.FormBorderStyle = tab.FormBorderStyle;
				tab.Dispose();
			}

			// The groups are emptied and mdiClient is cleared before PositionControls runs. That
			// call then creates no controls and disposes every strip and splitter.
			this.tabGroups = new MdiTabGroupsCollection(null);
			this.activeTab = null;
			this.mdiClient = null;
			this.PositionControls();
		}

		private void OnMdiClientControlAdded(object sender, ControlEventArgs e)
		{
			// Controls that are not forms get no tab.
			Form form = e.Control as Form;

			if (null == form)
				return;

			this.AddTab(form);
			this.DirtyTabGroups(MdiTabGroup.TabManagerChangeType.AllMetrics);
		}

		private void OnMdiClientControlRemoved(object sender, ControlEventArgs e)
		{
			// Non-form controls and forms without a tab give null here and are ignored.
			MdiTab tab = this.GetTabFromForm(e.Control as Form);

			if (null == tab)
				return;

			tab.Form.TextChanged -= this.OnMdiChildTextChanged;

			// Clears activeTab so that GetTabGroupForNewTab and the layout stop using the removed
			// tab.
			if (tab == this.activeTab)
				this.activeTab = null;

			// RemoveTab also removes the group if this tab was its last one.
			this.RemoveTab(tab);
			tab.Dispose();
			this.DirtyTabGroups(MdiTabGroup.TabManagerChangeType.AllMetrics);
		}

		private void OnMdiClientResize(object sender, EventArgs e)
		{
			this.DirtyTabGroups(MdiTabGroup.TabManagerChangeType.AllMetrics);
		}

		private void OnMdiChildActivate(object sender, EventArgs e)
		{
			MdiTab tab = this.GetTabFromForm(this.mdiParent.ActiveMdiChild);

			if (null != tab)
				this.OnTabActivated(tab);
		}

		private void OnMdiChildTextChanged(object sender, EventArgs e)
		{
			// The Font flag skips PositionControls and only marks each strip's metrics dirty.
			this.DirtyTabGroups(MdiTabGroup.TabManagerChangeType.Font);
		}

		private void OnMdiParentFormClosed(object sender, FormClosedEventArgs e)
		{
			// The layout is saved on close only when SaveSettings is on.
			if (this.saveSettings)
				this.SaveComponentSettings();
		}

		internal void OnTabActivated(MdiTab tab)
		{
			// Returns when the tab has no group, or when it is already both the active tab and its
			// group's selected tab, so repeated activations cause no re-layout.
			if (null == tab.TabGroup || (tab == this.activeTab && tab == tab.TabGroup.SelectedTab))
				return;

			this.activeTab = tab;
			tab.TabGroup.SelectedTab = tab;
			this.DirtyTabGroups(MdiTabGroup.TabManagerChangeType.AllMetrics);
		}

		#endregion //Hooking

		#region Tabs

		/// <summary>
		/// Builds a new list on every call from the tabs of the groups that
		/// GetNestedTabGroups(true) returns, in that order.
		/// </summary>
		private List<MdiTab> AllTabs
		{
			get
			{
				List<MdiTab> tabs = new List<MdiTab>();

				foreach (MdiTabGroup tabGroup in this.TabGroups.GetNestedTabGroups(true))
					tabs.AddRange(tabGroup.Tabs);

				return tabs;
			}
		}

		/// <summary>
		/// The tab of an MDI child form, or null.
		/// </summary>
		public MdiTab GetTabFromForm(Form form)
		{
			// This is a linear search, and AllTabs is rebuilt for each call.
			foreach (MdiTab tab in this.AllTabs)
			{
				if (tab.Form == form)
					return tab;
			}

			return null;
		}

		/// <summary>
		/// The tab whose header is at a point in screen coordinates, or null.
		/// </summary>
		public MdiTab TabFromPoint(Point point)
		{
			// The first visible strip that contains the point decides, and the result is whatever
			// that strip's TabFromPoint returns.
			foreach (MdiTabGroupControl control in this.TabGroupControls.Values)
			{
				Point clientPoint = control.PointToClient(point);

				if (control.Visible && control.ClientRectangle.Contains(clientPoint))
					return control.TabFromPoint(clientPoint);
			}

			return null;
		}

		private void AddTab(Form form)
		{
			// This subscription is undone in OnMdiClientControlRemoved and UnhookMdiParent.
			form.TextChanged += this.OnMdiChildTextChanged;
			this.GetTabGroupForNewTab().Tabs.Add(new MdiTab(this, form));
		}

		private MdiTabGroup GetTabGroupForNewTab()
		{
			// A new tab goes to the active tab's group. Otherwise it goes to the first group
			// GetNestedTabGroups(true) returns, and when there are no groups a new top-level group
			// is created.
			if (null != this.activeTab && null != this.activeTab.TabGroup)
				return this.activeTab.TabGroup;

			MdiTabGroup[] leafGroups = this.TabGroups.GetNestedTabGroups(true);

			if (leafGroups.Length > 0)
				return leafGroups[0];

			MdiTabGroup tabGroup = new MdiTabGroup(this);
			this.tabGroups.Insert(0, tabGroup);
			return tabGroup;
		}

		#endregion //Tabs

		#region Context Menu

		/// <summary>
		/// Created on first use, so the Popup handler is attached only once.
		/// </summary>
		internal ContextMenuManager TabContextMenuManager
		{
			get
			{
				if (null == this.tabContextMenuManager)
				{
					this.tabContextMenuManager = new ContextMenuManager();
					this.tabContextMenuManager.Popup += this.OnContextMenuPopup;
				}

				return this.tabContextMenuManager;
			}
		}

		/// <summary>
		/// Each get creates a new delegate. Delegates compare equal by target and method, so a
		/// later removal with another instance still matches.
		/// </summary>
		private EventHandler MenuItemClickHandler { get { return new EventHandler(this.OnMenuItemClick); } }

		private SubObjectDisposedEventHandler MenuItemDisposedHandler { get { return new SubObjectDisposedEventHandler(this.OnMenuItemDisposed); } }

		private Image NewHorizontalGroupImage
		{
			get
			{
				if (null == this.newHorizontalGroupImage)
					this.newHorizontalGroupImage = new Bitmap(16, 16);

				return this.newHorizontalGroupImage;
			}
		}

		private Image NewVerticalGroupImage
		{
			get
			{
				if (null == this.newVerticalGroupImage)
					this.newVerticalGroupImage = new Bitmap(16, 16);

				return this.newVerticalGroupImage;
			}
		}

		private bool IsDisposing { get { return this.isDisposing; } }

		[DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
		private static extern int GetWindowsDirectoryW(StringBuilder buffer, int size);

		#endregion //Context Menu

		#region Dispose

		/// <summary>
		/// Leaves the child forms as plain MDI windows and releases the manager.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.isDisposing = true;
				Office2007ColorTable.ColorSchemeChanged -= this.OnOffice2007ColorSchemeChanged;
				// Unhooking restores the forms and disposes the tabs, the strip controls and the
				// splitter bars.
				this.UnhookMdiParent();

				if (null != this.menuItems)
				{
					// The loop walks a copy, so changes to menuItems while items are being
					// disposed do not alter which items the loop visits.
					foreach (ContextMenuItem menuItem in (ContextMenuItem[])this.menuItems.Clone())
					{
						if (null != menuItem)
							menuItem.Dispose();
					}
				}

				if (null != this.tabContextMenuManager)
					this.tabContextMenuManager.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion //Dispose
	}
}
