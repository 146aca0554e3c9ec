/*
 * Connects the tabbed MDI manager to designer initialization, licensing, image-list lookup, the
 * ITabbedMdiManager contract used by other managers, and component-settings loading. It also lays
 * out splitter intersections for nested tab groups and repaints tab-group and splitter controls.
 * The tab context menu is built and handled here too. Menu items are cached lazily in the
 * menuItems array, with each MdiTabMenuItems value used as its array index. OnContextMenuPopup
 * stores the tab under the mouse in tabForContextMenu, and OnMenuItemClick later reads it, so a
 * click only acts after a popup for the tab menu. A disposed menu item clears its slot, and
 * GetMenuItem rebuilds it on the next request.
 */
using System;
using System.ComponentModel;
using Infragistics.Shared;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing.Design;
using System.Drawing;
using System.Collections.Generic;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win;
using System.Runtime.Serialization.Formatters.Soap;
using System.IO;
using System.Text;
using System.Threading;
using Infragistics.Win.UltraWinToolbars;
using System.Configuration;
using System.Xml;
using System.Security.Permissions;
using System.Xml.Serialization;

namespace Infragistics.Win.UltraWinTabbedMdi
{
	#region UltraTabbedMdiManager Class

	/// <summary>
	/// Represents a control that provides a view-based tabbed interface for MDI child windows within an MDI parent form.
	/// </summary>
	/// <remarks>
	/// <para class="body">UltraTabbedMdiManager handles display and management of the MdiTabGroupControl objects that each contain an UltraTabStrip displaying tabs for opened MDI child windows. Opening a new child form or activating an existing form will correspond to either creation of a new tab or activation of an existing tab. Its MdiTabGroups collection can be set at design time to configure the arrangement of tab groups or save and load arrangements of tab groups at run time.</para>
	/// </remarks>
	public partial class UltraTabbedMdiManager : UltraComponentControlManagerBase, IUltraLicensedComponent, IImageListProvider, ISupportInitialize, ITabbedMdiManager, System.Configuration.IPersistComponentSettings
	{
		#region Private ISupportInitialize methods

		/// <summary>
		/// Raises isInitializing so that InitializeAllowDrop does nothing while the initialization
		/// block runs. EndInit clears the flag before calling HookMdiParent, so hooking the parent
		/// happens only after every property in the block has been set.
		/// </summary>
		void ISupportInitialize.BeginInit()
		{
			this.isInitializing = true;
			this.OnBeginInit();
		}

		void ISupportInitialize.EndInit()
		{
			this.isInitializing = false;
			this.HookMdiParent();
			this.OnEndInit();
		}

		#endregion Private ISupportInitialize methods

		#region About

		/// <summary>
		/// Invokes the control's About dialog box
		/// </summary>
		[LocalizedDescription("LD_MenuItemInfo_P_About")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LocalizedCategory("LC_Design")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ParenthesizePropertyName(true)]
		[Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(UITypeEditor))]
		[DesignOnly(true)]
		[MergableProperty(false)]
		public object About { get { return null; } }

		#endregion //About

		#region IUltraLicensedComponent Interface


		UltraLicense IUltraLicensedComponent.License { get { return this.license; } }
		#endregion IUltraLicensedComponent Interface

		#region ITabbedMdiManager Members

		/// <summary>
		/// The explicit ITabbedMdiManager members forward to the public ones, so other managers
		/// that see this control only through the interface get the same state.
		/// </summary>
		bool ITabbedMdiManager.Enabled
		{
			get
			{
				return this.Enabled;
			}

			set
			{
				this.Enabled = value;
			}
		}

		Form ITabbedMdiManager.MdiParent { get { return this.MdiParent; } }

		/// <summary>
		/// Resolves the form's image through its MdiTab; a form with no tab in this manager yields
		/// null.
		/// </summary>
		Image ITabbedMdiManager.GetFormImage(Form mdiChildForm)
		{
			MdiTab tab = this.GetTabFromForm(mdiChildForm);

			if (null == tab)
				return null;

			return tab.GetResolvedImage();
		}

		/// <summary>
		/// A form without a tab yields an empty string rather than null. The same holds for the
		/// tooltip lookup below.
		/// </summary>
		string ITabbedMdiManager.GetFormText(Form mdiChildForm)
		{
			MdiTab tab = this.GetTabFromForm(mdiChildForm);

			if (null == tab)
				return string.Empty;

			return tab.TextResolved;
		}

		string ITabbedMdiManager.GetFormToolTipText(Form mdiChildForm)
		{
			MdiTab tab = this.GetTabFromForm(mdiChildForm);

			if (null == tab)
				return string.Empty;

			return tab.ToolTipResolved;
		}

		/// <summary>
		/// The toolbars manager is only stored; the setter assigns when the value differs and
		/// raises no notification.
		/// </summary>
		IToolbarsManager ITabbedMdiManager.ToolbarsManager
		{
			get
			{
				return this.toolbarsManager;
			}
			set
			{
				if (this.toolbarsManager != value)
				{
					this.toolbarsManager = value;
				}
			}
		}

		// We need to sync up the status of the manager's viability with the other managers.
		//
		event EventHandler ITabbedMdiManager.EnabledChanging{add { this.Events.AddHandler(EventEnabledChanging, value); } remove { this.Events.RemoveHandler(EventEnabledChanging, value); }}
		/// <summary>
		/// Both events keep their handlers in the component's Events list under
		/// EventEnabledChanging and EventEnabledChanged, so raising them means looking up those
		/// same keys.
		/// </summary>
		event EventHandler ITabbedMdiManager.EnabledChanged{add { this.Events.AddHandler(EventEnabledChanged, value); } remove { this.Events.RemoveHandler(EventEnabledChanged, value); }}
		#endregion ITabbedMdiManager Members

		#region Private methods that do not refernece the instance variables directly

		#region RefreshSplitterIntersections
		/// <summary>
		/// For every nested tab group that owns a splitter control, clears its intersections. When
		/// nested groups exist and the splitter border has width, it then inflates the splitter's
		/// rectangle. It climbs the ancestors to find a splitter before and a splitter after that
		/// cross it, and records each overlap on the crossing splitter.
		/// </summary>
		private void RefreshSplitterIntersections()
		{
			
			UIElementBorderStyle splitterBorderStyle = this.SplitterBorderStyleResolved;
			// The left border width of an all-sides border is the single amount used to inflate
			// along the splitter's length.
			int borderWidths = DrawUtility.CalculateBorderWidths(splitterBorderStyle, Border3DSide.All).Left;

			// only inflate if there is a border around the splitter otherwise we'd squeeze the 
			// control and not draw the inner bits
			bool shouldInflate = this.HasNestedTabGroups && borderWidths > 0;
			// Dotted, dashed and solid borders also narrow the rectangle across its thickness. For
			// example, a solid border of width 1 on a vertical splitter at (100,0,4,300) gives
			// Inflate(-1,1), which yields (101,-1,2,302).
			int innerInflate = splitterBorderStyle == UIElementBorderStyle.Dotted ||
				splitterBorderStyle == UIElementBorderStyle.Dashed ||
				splitterBorderStyle == UIElementBorderStyle.Solid
				? -borderWidths
				: 0;

			// first determine if the splitter controls need to be tweaked
			foreach (MdiTabGroup splitterOwner in this.TabGroups.GetNestedTabGroups(false))
			{
				// A group with no entry in SplitterControls, or an entry that is not a
				// SplitterBarControl, is skipped.
				SplitterBarControl splitterControl = this.SplitterControls[splitterOwner] as SplitterBarControl;

				if (null == splitterControl)
					continue;

				// update the rects so we can determine if we have an intersection
				splitterControl.RemoveIntersections();

				if (!shouldInflate)
					continue;

				Rectangle splitterControlRect = this.TabGroupManager.GetSplitterControlRectangle(splitterOwner);

				// are we vertical or horizontal
				// this will determine if we inflate 
				if (splitterControl.Orientation == Orientation.Vertical)
					splitterControlRect.Inflate(innerInflate, borderWidths);
				else
					splitterControlRect.Inflate(borderWidths, innerInflate);

				// now check our parent tabgroups
				MdiTabGroup ancestor = splitterOwner.Parent;
				// Each side is resolved at most once. AddSplitterIntersection returns null when
				// that side has no splitter, leaving it open for a higher ancestor.
				MdiTabGroup previousIntersection = null, nextIntersection = null;

				// The climb stops at the root or once both sides are found. Only ancestors whose
				// ParentOrientation differs from the splitter's orientation are tested.
				while (null != ancestor && (null == previousIntersection || null == nextIntersection))
				{
					if (ancestor.ParentOrientation != splitterControl.Orientation)
					{
						if (null == previousIntersection)
							previousIntersection = this.AddSplitterIntersection(ancestor, RelativePosition.BeforeElement, splitterControlRect);

						if (null == nextIntersection)
							nextIntersection = this.AddSplitterIntersection(ancestor, RelativePosition.AfterElement, splitterControlRect);
					}

					ancestor = ancestor.Parent;
				}

			}
		}
		#endregion //RefreshSplitterIntersections

		#region AddSplitterIntersection
		/// <summary>
		/// Picks the splitter on one side of tabGroup. For BeforeElement it is the previous group's
		/// splitter, or none when TabGroupFromPosition returns the group itself. For AfterElement
		/// it is the group's own splitter, when the layout needs one. It adds the intersection only
		/// if that splitter's rectangle is non-empty and overlaps splitterRect. It returns the
		/// owner even when nothing overlapped, so the caller still treats that side as resolved.
		/// </summary>
		private MdiTabGroup AddSplitterIntersection(MdiTabGroup tabGroup, RelativePosition relativePosition, Rectangle splitterRect)
		{
			MdiTabGroup splitterOwner;

			if (relativePosition == RelativePosition.BeforeElement)
			{
				splitterOwner = this.TabGroupFromPosition(tabGroup, MdiTabGroupPosition.Previous);

				if (splitterOwner == tabGroup)
					return null;
			}
			else
			{
				// check to see if it needs a splitter
				if (false == this.TabGroupManager.NeedsSplitter(tabGroup))
					return null;

				splitterOwner = tabGroup;
			}

			Rectangle controlRect = this.TabGroupManager.GetSplitterControlRectangle(splitterOwner);

			if (!controlRect.IsEmpty && splitterRect.IntersectsWith(controlRect))
			{
				SplitterBarControl splitterControl = this.SplitterControls[splitterOwner] as SplitterBarControl;
				splitterControl.AddIntersection(splitterRect);
			}

			return splitterOwner;
		} 
		#endregion //AddSplitterIntersection

		#region InvalidateControls

		/// <summary>
		/// The flags choose which controls are touched: tab-group controls, splitter controls, or
		/// both. With dirtyChildElements, the whole element hierarchy is dirtied, and an invalidate
		/// is requested only when the handle exists and the element is not drawing. Otherwise, the
		/// element is just invalidated when its handle exists. Controls without a main UI element
		/// are skipped.
		/// </summary>
		private void InvalidateControls(bool dirtyChildElements, bool invalidate, bool splitterControls, bool tabGroupControls)
		{
			if (tabGroupControls)
			{
				foreach (MdiTabGroupControl control in this.TabGroupControls.Values)
				{
					UIElement element = ((IUltraControlElement)control).MainUIElement;

					if (null != element)
					{
						if (dirtyChildElements)
						{
							// If the control has parent with UI Element, this control will not be the main UI element and the main's
							// child elements will not be dirtied. We need to dirty the entire hierarchy.
							element.DirtyChildElements(invalidate && element.Control.IsHandleCreated && !element.IsDrawing);
						}
						else
						{
							if (invalidate && element.Control.IsHandleCreated)
								element.Invalidate(false);
						}
					}
				}
			}

			if (splitterControls)
			{
				foreach (SplitterBarControl control in this.SplitterControls.Values)
				{
					UIElement element = ((IUltraControlElement)control).MainUIElement;

					if (null != element)
					{
						// If the control has parent with UI Element, this control will not be the main UI element and the main's
						// child elements will not be dirtied. We need to dirty the entire hierarchy.
						if (dirtyChildElements)
						{
							element.DirtyChildElements(invalidate && element.Control.IsHandleCreated && !element.IsDrawing);
						}
						else
						{
							if (invalidate && element.Control.IsHandleCreated)
								element.Invalidate(false);
						}
					}
				}
			}
		}
		#endregion //InvalidateControls

		#region GetTabsToCloseForCloseAllButThis
		/// <summary>
		/// Walks every tab group breadth-first, using a queue of child collections. It gathers each
		/// tab other than thisTab whose resolved settings allow closing; a null thisTab would
		/// gather every closable tab. The list is built before OnMenuItemClick closes anything, so
		/// no group's Tabs is being enumerated while tabs close.
		/// </summary>
		private List<MdiTab> GetTabsToCloseForCloseAllButThis(MdiTab thisTab)
		{
			List<MdiTab> tabsToClose = new List<MdiTab>();
			Queue<MdiTabGroupsCollection> tabGroupsQueue = new Queue<MdiTabGroupsCollection>();
			tabGroupsQueue.Enqueue(this.TabGroups);
			while(tabGroupsQueue.Count > 0)
			{
				MdiTabGroupsCollection tabGroupCollection = tabGroupsQueue.Dequeue();
				foreach (MdiTabGroup group in tabGroupCollection)
				{
					foreach (MdiTab tab in group.Tabs)
					{
						if (tab != thisTab && tab.SettingsResolved.AllowClose)
							tabsToClose.Add(tab);
					}
					if (group.TabGroups.Count > 0)
						tabGroupsQueue.Enqueue(group.TabGroups);
				}
			}
			return tabsToClose;
		}
		#endregion //GetTabsToCloseForCloseAllButThis

		#region HasAnyClosableTabsForCloseAllButThis
		/// <summary>
		/// Uses the same breadth-first walk as GetTabsToCloseForCloseAllButThis, but returns at the
		/// first match. It only decides whether the Close All But This item is offered.
		/// </summary>
		private bool HasAnyClosableTabsForCloseAllButThis(MdiTab thisTab)
		{
			Queue<MdiTabGroupsCollection> tabGroupsQueue = new Queue<MdiTabGroupsCollection>();
			tabGroupsQueue.Enqueue(this.TabGroups);
			while(tabGroupsQueue.Count > 0)
			{
				MdiTabGroupsCollection tabGroupCollection = tabGroupsQueue.Dequeue();
				foreach (MdiTabGroup group in tabGroupCollection)
				{
					foreach (MdiTab tab in group.Tabs)
					{
						if (tab != thisTab && tab.SettingsResolved.AllowClose)
							return true;

					}
					if (group.TabGroups.Count > 0)
						tabGroupsQueue.Enqueue(group.TabGroups);
				}
			}
			return false;
		} 
		#endregion //HasAnyClosableTabsForCloseAllButThis

		#region InitializeTabContextMenu

		/// <summary>
		/// The menu is always cleared first, so a null tab or a tab outside any group leaves it
		/// empty. Availability flags are computed and then narrowed. A lone tab cannot start a new
		/// group. A drag style other than WithinAndAcrossGroups removes every move and new-group
		/// item. A neighbor that refuses drops removes the matching move. Example for the Default
		/// menu: a tab in a group of three, other closable tabs, no path handler, a previous group
		/// that accepts drops, no next group, both new-group kinds allowed, and no maximize gives
		/// Close, Close All But This, a separator, New Horizontal, New Vertical, then Move To
		/// Previous.
		/// </summary>
		private void InitializeTabContextMenu(MdiTab tab, MdiTabContextMenu menuType)
		{
			this.TabContextMenuManager.MenuItems.Clear();
			if (null == tab || null == tab.TabGroup)
				return;

			MdiTabGroup tabGroup = tab.TabGroup;
			MdiTabGroup previousTabGroup = tabGroup.PreviousLeafTabGroup;
			MdiTabGroup nextTabGroup = tabGroup.NextLeafTabGroup;
			bool newHorzTabGroup = this.CanCreateHorizontalGroup;
			bool newVertTabGroup = this.CanCreateVerticalGroup;
			bool moveToNextTabGroup = null != nextTabGroup;
			bool moveToPrevTabGroup = null != previousTabGroup;
			bool enableCloseTab = tab.SettingsResolved.AllowClose;
			bool enableCloseAllButThis = this.HasAnyClosableTabsForCloseAllButThis(tab);
			// The full-path handler is invoked on every popup; Copy Full Path and Open Containing
			// Folder appear only when it returns a non-empty path.
			bool enableCopyFullPath = this.TabGetFullPathEventHandler != null && !string.IsNullOrEmpty(this.TabGetFullPathEventHandler(tab));
			bool allowMaximize = this.AllowMaximize;

			if (tabGroup.Tabs.Count == 1)
			{
				newVertTabGroup = false;
				newHorzTabGroup = false;
			}
			if (tab.SettingsResolved.AllowDrag != MdiTabDragStyle.WithinAndAcrossGroups)
			{
				moveToNextTabGroup = false;
				moveToPrevTabGroup = false;
				newVertTabGroup = false;
				newHorzTabGroup = false;
			}
			if (moveToNextTabGroup && !nextTabGroup.SettingsResolved.AllowDrop)
				moveToNextTabGroup = false;
			
			if (moveToPrevTabGroup && !previousTabGroup.SettingsResolved.AllowDrop)
				moveToPrevTabGroup = false;

			switch (menuType)
			{
					#region case MdiTabContextMenu.Default:

				case MdiTabContextMenu.Default:

					if (enableCloseTab || enableCloseAllButThis)
					{
						if (enableCloseTab)
							this.TabContextMenuManager.MenuItems.Add(this.GetMenuItem(MdiTabMenuItems.Close));

						if (enableCloseAllButThis)
							this.TabContextMenuManager.MenuItems.Add(this.GetMenuItem(MdiTabMenuItems.CloseAllButThis));
							
						// Each separator is added only when at least one item follows it in the
						// menu.
						if (newHorzTabGroup || newVertTabGroup || moveToNextTabGroup || moveToPrevTabGroup || enableCopyFullPath)
							this.TabContextMenuManager.MenuItems.Add(this.GetMenuItem(MdiTabMenuItems.CloseSeparator));
					}

					if (enableCopyFullPath)
					{
						this.TabContextMenuManager.MenuItems.Add(this.GetMenuItem(MdiTabMenuItems.CopyFullPath));
						this.TabContextMenuManager.MenuItems.Add(this.GetMenuItem(MdiTabMenuItems.OpenContainingFolder));

						if (newHorzTabGroup || newVertTabGroup || moveToNextTabGroup || moveToPrevTabGroup)
							this.TabContextMenuManager.MenuItems.Add(this.GetMenuItem(MdiTabMenuItems.OpenContainingFolderSeparator));
					}

					if (newHorzTabGroup)
						this.TabContextMenuManager.MenuItems.Add(this.GetMenuItem(MdiTabMenuItems.NewHorizontalGroup));

					if (newVertTabGroup)
						this.TabContextMenuManager.MenuItems.Add(this.GetMenuItem(MdiTabMenuItems.NewVerticalGroup));

					if (moveToNextTabGroup)
						this.TabContextMenuManager.MenuItems.Add(this.GetMenuItem(MdiTabMenuItems.MoveToNextGroup));

					if (moveToPrevTabGroup)
						this.TabContextMenuManager.MenuItems.Add(this.GetMenuItem(MdiTabMenuItems.MoveToPreviousGroup));

					if (allowMaximize)
					{
						#region if (allowMaximize)

						// Maximize gets a leading separator only when other items precede it, so
						// it can be the sole item.
						if (this.TabContextMenuManager.MenuItems.Count > 0)
							this.TabContextMenuManager.MenuItems.Add(this.GetMenuItem(MdiTabMenuItems.MaximizeSeparator));

						this.TabContextMenuManager.MenuItems.Add(this.GetMenuItem(MdiTabMenuItems.Maximize));

						#endregion //if (allowMaximize)
					}
					break;

					#endregion // case MdiTabContextMenu.Default:

					#region case MdiTabContextMenu.Reposition:

				// The Reposition menu lists only the move and new-group items, followed by Cancel.
				// Cancel is always present; its separator appears only when a move item exists.
				case MdiTabContextMenu.Reposition:

					if (newHorzTabGroup)
						this.TabContextMenuManager.MenuItems.Add(this.GetMenuItem(MdiTabMenuItems.NewHorizontalGroup));

					if (newVertTabGroup)
						this.TabContextMenuManager.MenuItems.Add(this.GetMenuItem(MdiTabMenuItems.NewVerticalGroup));

					if (moveToNextTabGroup)
						this.TabContextMenuManager.MenuItems.Add(this.GetMenuItem(MdiTabMenuItems.MoveToNextGroup));

					if (moveToPrevTabGroup)
						this.TabContextMenuManager.MenuItems.Add(this.GetMenuItem(MdiTabMenuItems.MoveToPreviousGroup));

					if (newHorzTabGroup || newVertTabGroup || moveToNextTabGroup || moveToPrevTabGroup)
						this.TabContextMenuManager.MenuItems.Add(this.GetMenuItem(MdiTabMenuItems.CancelSeparator));

					this.TabContextMenuManager.MenuItems.Add(this.GetMenuItem(MdiTabMenuItems.Cancel));

					break;

					#endregion //case MdiTabContextMenu.Reposition:
			}
		}

		#endregion InitializeTabContextMenu

		#region GetMenuType

		#region Private overload

		/// <summary>
		/// Finds which cached item owns the given MenuItem by comparing each item's View. The slot
		/// index is the enum value. A null argument, a missing cache, or no match yields -1, which
		/// Enum.IsDefined rejects in OnMenuItemDisposed.
		/// </summary>
		internal MdiTabMenuItems GetMenuType(MenuItem menuItem)
		{
			if (null != this.menuItems && null != menuItem)
			{
				for (int i = 0; i < this.menuItems.Length; i++)
				{
					if (null != this.menuItems[i] && this.menuItems[i].View == menuItem)
					{
						return (MdiTabMenuItems)i;
					}
				}
			}

			return (MdiTabMenuItems)(-1);
		}

		/// <summary>
		/// Matches the ContextMenuItem by reference against the cache. It relies on the
		/// MdiTabMenuItems values being the array indices, as GetMenuItem sets up.
		/// </summary>
		internal MdiTabMenuItems GetMenuType(ContextMenuItem menuItem)
		{
			if (null != this.menuItems && null != menuItem)
			{
				for (int i = 0; i < this.menuItems.Length; i++)
				{
					if (this.menuItems[i] == menuItem)
					{
						return (MdiTabMenuItems)i;
					}
				}
			}

			return (MdiTabMenuItems)(-1);
		}


		#endregion Private overload

		#endregion GetMenuType

		#region GetMenuItem
		/// <summary>
		/// Returns the cached item for menuItem. The array is sized to the number of
		/// MdiTabMenuItems values and indexed by the enum value cast to int. A slot is filled on
		/// first request with localized text and the shared click handler. Later requests refresh
		/// the text from the resources and the Maximize check state, so the menu follows the
		/// current strings and state on every popup. Separators are never refreshed.
		/// </summary>
		private ContextMenuItem GetMenuItem(MdiTabMenuItems menuItem)
		{
			if (null == this.menuItems)
				this.menuItems = new ContextMenuItem[Enum.GetValues(typeof(MdiTabMenuItems)).Length];

			int index = (int)menuItem;

			if (null == this.menuItems[index])
			{
				switch (menuItem)
				{
					case MdiTabMenuItems.CopyFullPath:
						this.menuItems[index] = new ContextMenuItem(SR.GetString("MenuItemCopyFullPath"), this.MenuItemClickHandler);
						break;
					case MdiTabMenuItems.OpenContainingFolder:
						this.menuItems[index] = new ContextMenuItem(SR.GetString("MenuItemOpenContainingFolder"), this.MenuItemClickHandler);
						break;
					case MdiTabMenuItems.OpenContainingFolderSeparator:
						// This separator is built as a plain item whose text is "-", while the
						// other separators come from ContextMenuManager.CreateSeparator.
						this.menuItems[index] = new ContextMenuItem("-");
						break;
					case MdiTabMenuItems.CloseAllButThis:
						this.menuItems[index] = new ContextMenuItem(SR.GetString("MenuItemCloseAllButThis"), this.MenuItemClickHandler);
						break;
					case MdiTabMenuItems.Close:
						this.menuItems[index] = new ContextMenuItem(SR.GetString("MenuItemClose"), this.MenuItemClickHandler);
						break;
					case MdiTabMenuItems.CloseSeparator:
						this.menuItems[index] = ContextMenuManager.CreateSeparator();
						break;
					case MdiTabMenuItems.NewHorizontalGroup:
						this.menuItems[index] = new ContextMenuItem(SR.GetString("MenuItemNewHorizontalGroup"), this.MenuItemClickHandler);
						this.menuItems[index].Image = this.NewHorizontalGroupImage;
						break;
					case MdiTabMenuItems.NewVerticalGroup:
						this.menuItems[index] = new ContextMenuItem(SR.GetString("MenuItemNewVerticalGroup"), this.MenuItemClickHandler);
						this.menuItems[index].Image = this.NewVerticalGroupImage;
						break;
					case MdiTabMenuItems.MoveToNextGroup:
						this.menuItems[index] = new ContextMenuItem(SR.GetString("MenuItemMoveToNextGroup"), this.MenuItemClickHandler);
						break;
					case MdiTabMenuItems.MoveToPreviousGroup:
						this.menuItems[index] = new ContextMenuItem(SR.GetString("MenuItemMoveToPreviousGroup"), this.MenuItemClickHandler);
						break;
					case MdiTabMenuItems.CancelSeparator:
						this.menuItems[index] = ContextMenuManager.CreateSeparator();
						break;
					case MdiTabMenuItems.Cancel:
						this.menuItems[index] = new ContextMenuItem(SR.GetString("MenuItemCancel"), this.MenuItemClickHandler);
						break;
					case MdiTabMenuItems.Maximize:
						this.menuItems[index] = new ContextMenuItem(SR.GetString("MenuItemMaximize"), this.MenuItemClickHandler);
						// The check mark mirrors whether the active tab group is maximized when
						// the item is built.
						this.menuItems[index].Checked = this.IsActiveTabGroupMaximized;
						break;
					case MdiTabMenuItems.MaximizeSeparator:
						this.menuItems[index] = ContextMenuManager.CreateSeparator();
						break;
				}

				// Each new item reports its disposal, so OnMenuItemDisposed can clear the slot and
				// GetMenuItem creates a fresh item on the next request.
				this.menuItems[index].SubObjectDisposed += this.MenuItemDisposedHandler;
			}
			else
			{
				switch (menuItem)
				{
					case MdiTabMenuItems.CopyFullPath:
						this.menuItems[index].Text = SR.GetString("MenuItemCopyFullPath");
						break;
					case MdiTabMenuItems.OpenContainingFolder:
						this.menuItems[index].Text = SR.GetString("MenuItemOpenContainingFolder");
						break;
					case MdiTabMenuItems.CloseAllButThis:
						this.menuItems[index].Text = SR.GetString("MenuItemCloseAllButThis");
						break;
					case MdiTabMenuItems.Close:
						this.menuItems[index].Text = SR.GetString("MenuItemClose");
						break;
					case MdiTabMenuItems.NewHorizontalGroup:
						this.menuItems[index].Text = SR.GetString("MenuItemNewHorizontalGroup");
						break;
					case MdiTabMenuItems.NewVerticalGroup:
						this.menuItems[index].Text = SR.GetString("MenuItemNewVerticalGroup");
						break;
					case MdiTabMenuItems.MoveToNextGroup:
						this.menuItems[index].Text = SR.GetString("MenuItemMoveToNextGroup");
						break;
					case MdiTabMenuItems.MoveToPreviousGroup:
						this.menuItems[index].Text = SR.GetString("MenuItemMoveToPreviousGroup");
						break;
					case MdiTabMenuItems.Cancel:
						this.menuItems[index].Text = SR.GetString("MenuItemCancel");
						break;
					case MdiTabMenuItems.Maximize:
						this.menuItems[index].Text = SR.GetString("MenuItemMaximize");
						// Checked is reset on every reuse, because the maximized state may have
						// changed since the item was built.
						this.menuItems[index].Checked = this.IsActiveTabGroupMaximized;
						break;
				}
			}

			return this.menuItems[index];
		}
		#endregion GetMenuItem

		#region OnContextMenuPopup
		/// <summary>
		/// Runs when a context menu pops up, unless ignoreContextMenuPopup is set. For the tab
		/// menu, the tab is found at the current screen mouse position, and the menu is emptied
		/// when none is there. The Default items are built first, then the tab's custom
		/// implementation may adjust them, then InitializeContextMenu is raised. If a handler
		/// cancels that event, the menu is emptied. A popup from any other sender resets
		/// tabForContextMenu, so later clicks do nothing.
		/// </summary>
		private void OnContextMenuPopup(object sender, EventArgs e)
		{
			if (this.ignoreContextMenuPopup)
				return;

			if (sender == this.tabContextMenuManager)
			{
				MdiTab tab = this.TabFromPoint(Control.MousePosition);
				if (null == tab)
				{
					this.TabContextMenuManager.MenuItems.Clear();
					return;
				}
				this.InitializeTabContextMenu(tab, MdiTabContextMenu.Default);
				ICustomMdiTab customMdiTab = tab.CustomMdiTab;
				if (null != customMdiTab)
				{
					customMdiTab.InitializeMenu(this.TabContextMenuManager);
				}
				// Stored before the event is raised; OnMenuItemClick acts on this tab, not on
				// whatever is under the mouse at click time.
				this.tabForContextMenu = tab;

				MdiTabContextMenuEventArgs customEventArgs = new MdiTabContextMenuEventArgs(this, tab, this.TabContextMenuManager.ContextMenu, MdiTabContextMenu.Default);
				this.InvokeEvent(TabbedMdiEventIds.InitializeContextMenu, customEventArgs);

				if (customEventArgs.Cancel)
				{
					this.TabContextMenuManager.MenuItems.Clear();
				}
			}
			else
				this.tabForContextMenu = null;
		}
		#endregion OnContextMenuPopup

		#region OnMenuItemClick
		/// <summary>
		/// Reads the Windows directory into a 260-character buffer. The Win32 call returns 0 on
		/// failure, or the required size when the buffer is too small, so both cases are treated as
		/// failure. A failure shows a message box and returns false with an empty string.
		/// </summary>
		private bool GetWindowsDirectory(out string windowsDir)
		{
			StringBuilder sb = new StringBuilder(260);
			int result = GetWindowsDirectoryW(sb, 260);
			if (result == 0 || result >= 260)
			{
				MessageBox.Show("GetWindowsDirectory() failed while trying to launch explorer.exe");
				windowsDir = string.Empty;
				return false;
			}

			windowsDir = sb.ToString();
			return true;
		}

		/// <summary>
		/// Maps the clicked item back to its MdiTabMenuItems value and applies it to the tab saved
		/// at popup. Cancel does nothing. Move and new-group actions activate the tab afterward,
		/// only when it can be activated. Maximize toggles the active group's maximized state.
		/// </summary>
		private void OnMenuItemClick(object sender, EventArgs e)
		{
			if (null == this.tabForContextMenu)
				return;

			MdiTabMenuItems menuItem = this.GetMenuType(sender as ContextMenuItem);
			MdiTab tab = this.tabForContextMenu;

			if (tab == null)
				return;

			switch (menuItem)
			{
				case MdiTabMenuItems.Cancel:
					break;
				case MdiTabMenuItems.CopyFullPath:
					if (this.TabGetFullPathEventHandler != null)
					{
						// The path handler is asked again at click time rather than reusing the
						// value seen when the menu opened.
						string fullPath = this.TabGetFullPathEventHandler(tab);
						if (!string.IsNullOrEmpty(fullPath))
							Clipboard.SetText(fullPath);
					}
					break;
				case MdiTabMenuItems.OpenContainingFolder:
					if (this.TabGetFullPathEventHandler != null)
					{
						string fullPath = this.TabGetFullPathEventHandler(tab);
						string windowsDir;
						if (!string.IsNullOrEmpty(fullPath) &&
							this.GetWindowsDirectory(out windowsDir))
						using (var explorerProcess = new Process())
						{
							// Quotes are stripped from the path so the whole path stays one quoted
							// token. For example, C:\a"b.txt becomes the argument
							// /select,"C:\ab.txt". Disposing the Process object after Start
							// releases only its handle and leaves Explorer running.
							explorerProcess.StartInfo = new ProcessStartInfo(Path.Combine(windowsDir, "explorer.exe"), "/select,\"" + fullPath.Replace("\"", string.Empty) + "\"");
							explorerProcess.Start();
						}
					}
					break;
				case MdiTabMenuItems.CloseAllButThis:
					// Each listed tab is closed through the parameterless Close, while the single
					// Close item passes the CloseMenuItem reason.
					List<MdiTab> tabsToClose = this.GetTabsToCloseForCloseAllButThis(tab);
					foreach (MdiTab tabToClose in tabsToClose)
					{
						tabToClose.Close();
					}
					break;
				case MdiTabMenuItems.Close:
					tab.Close(MdiTabCloseReason.CloseMenuItem);
					break;
				case MdiTabMenuItems.MoveToNextGroup:
					this.MoveToGroup(tab, tab.TabGroup.NextLeafTabGroup);
					if (tab.CanActivate)
						tab.Activate();
					break;
				case MdiTabMenuItems.MoveToPreviousGroup:
					this.MoveToGroup(tab, tab.TabGroup.PreviousLeafTabGroup);
					if (tab.CanActivate)
						tab.Activate();
					break;
				case MdiTabMenuItems.NewHorizontalGroup:
					this.MoveToNewGroup(tab, tab.TabGroup, RelativePosition.AfterElement, Orientation.Horizontal);
					if (tab.CanActivate)
						tab.Activate();
					break;
				case MdiTabMenuItems.NewVerticalGroup:
					this.MoveToNewGroup(tab, tab.TabGroup, RelativePosition.AfterElement, Orientation.Vertical);
					if (tab.CanActivate)
						tab.Activate();
					break;
				case MdiTabMenuItems.Maximize:
					this.IsActiveTabGroupMaximized = !this.IsActiveTabGroupMaximized;
					break;
			}
		}

		#endregion OnMenuItemClick

		#region OnMenuItemDisposed
		/// <summary>
		/// Unhooks the disposal handler. It detaches the click handler only while the manager
		/// itself is not disposing. It then clears the item's slot so GetMenuItem builds a new one.
		/// An item not found in the cache maps to -1 and clears nothing.
		/// </summary>
		private void OnMenuItemDisposed(SubObjectBase notifier)
		{
			ContextMenuItem menuItem = notifier as ContextMenuItem;

			if (null == menuItem)
				return;

			menuItem.SubObjectDisposed -= this.MenuItemDisposedHandler;

			if (!this.IsDisposing)
			{
				try
				{
					menuItem.Click -= this.MenuItemClickHandler;
				}
				catch (NullReferenceException){}
			}

			MdiTabMenuItems menuType = this.GetMenuType(menuItem);

			if (Enum.IsDefined(typeof(MdiTabMenuItems), menuType))
				this.menuItems[(int)menuType] = null;
		} 
		#endregion //OnMenuItemDisposed

		#region CanSetAllowDrop

		private bool CanSetAllowDrop 
		{ 
			get 
			{
				// We need to set AllowDrop on the MdiTabGroupControls the first time they are created at run time. We will need to specifically
				// check for this situation because when we are one STA (required for drag and drop), the DesignMode flag will be false.
				return 
					this.DesignMode == false && 
					Thread.CurrentThread.GetApartmentState() == ApartmentState.STA; 
			} 
		}

		#endregion CanSetAllowDrop

		#region InitializeAllowDrop

		/// <summary>
		/// Does nothing during initialization, in design mode, or off an STA thread. Otherwise it
		/// applies value to every existing tab group control.
		/// </summary>
		private void InitializeAllowDrop(bool value)
		{
			if (this.IsInitializing || this.DesignMode)
				return;

			if (false == this.CanSetAllowDrop)
				return;

			// There's no reason to check the value of the value parameter here because the control will already suface it as a change notification.
			// This is particularly useful so that the first time controls are create at run time, AllowDrop will be set.
			//
			foreach (MdiTabGroupControl mdiTabGroupControl in this.TabGroupControls.Values)
			{
				mdiTabGroupControl.AllowDrop = value;
			}
		}

		#endregion InitializeAllowDrop

		#region ViewStyleChangeDirtyHelper
		/// <summary>
		/// Cached style values are cleared before the tab groups are dirtied for metrics and font,
		/// so metrics recomputed afterward read current values. The controls are then repainted,
		/// and the ViewStyle change is reported last.
		/// </summary>
		private void ViewStyleChangeDirtyHelper()
		{
			StyleUtils.DirtyCachedPropertyVals(this);
			this.DirtyTabGroups(MdiTabGroup.TabManagerChangeType.AllMetrics | MdiTabGroup.TabManagerChangeType.Font);
			this.InvalidateControls();
			this.NotifyPropChange(TabbedMdiPropertyIds.ViewStyle);
		} 
		#endregion //ViewStyleChangeDirtyHelper

		#region OnOffice2007ColorSchemeChanged

		/// <summary>
		/// A color-scheme change matters only when the resolved view style is Office2007; under any
		/// other style it is ignored.
		/// </summary>
		private void OnOffice2007ColorSchemeChanged(object sender, EventArgs e)
		{
			if (this.ViewStyleResolved == ViewStyle.Office2007)
				this.ViewStyleChangeDirtyHelper();
		}

		#endregion //OnOffice2007ColorSchemeChanged

		#endregion Private methods that do not refernece the instance variables directly

		#region IImageListProvider Members

		ImageList IImageListProvider.ImageList
		{
			get { return this.imageList; }
		} 
		#endregion //IImageListProvider Members

		#region System.Configuration.IPersistComponentSettings Members

		/// <summary>
		/// Loads the saved binary or xml settings using the current SaveSettingsFormat value
		/// </summary>
		public void LoadComponentSettings()
		{
			// Tries the format chosen by saveSettingsFormat first; any value other than Xml starts
			// with binary. If that load returns false, the other format is tried. For example,
			// with Xml set and no XML settings saved, binary settings are loaded instead. The
			// result of the second attempt is not checked.
			bool loaded = false;
			bool tryBinaryOnFailure = false;
			bool tryXmlOnFailure = false;

			bool useBinaryFormat = true;
			switch (this.saveSettingsFormat)
			{
				case SaveSettingsFormat.Binary:
					useBinaryFormat = true;
					break;
				case SaveSettingsFormat.Xml:
					useBinaryFormat = false;
					break;
			}

			if (useBinaryFormat)
			{
				tryBinaryOnFailure = true;
				loaded = this.LoadComponentSettingsFromBinary();
				if (false == loaded && false == tryXmlOnFailure)
				{
					this.LoadComponentSettingsFromXml();	
				}
			}
			else
			{
				tryXmlOnFailure = true;
				loaded = this.LoadComponentSettingsFromXml();
				if (false == loaded && false == tryBinaryOnFailure)
				{
					this.LoadComponentSettingsFromBinary();
				}
			}
		}
		#endregion //System.Configuration.IPersistComponentSettings Members
	}

	#endregion //UltraTabbedMdiManager Class
}
