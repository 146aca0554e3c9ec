/*
 * Keeps the tab groups as a tree, where each MdiTabGroup holds tabs or a child collection with its
 * own orientation and an Extent along that orientation. MoveToGroup, MoveToNewGroup and
 * RemoveTabGroup reshape the tree and share out extents; a group never stays empty, and a non-root
 * collection never keeps a single child. PositionControls asks TabGroupManager for rectangles over
 * the MdiClient area. It then reuses or creates one strip control for each leaf group and a
 * splitter bar for each group that needs one, and disposes the rest. Both maps are keyed by group,
 * and splitter drags feed new extents back into the tree.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabbedMdi
{
	public partial class UltraTabbedMdiManager
	{
		#region Private Vars

		/// <summary>
		/// Smallest size, in pixels, that each half of a split must keep.
		/// </summary>
		private const int MinimumTabGroupSize = 40;

		/// <summary>
		/// The root collection has no owner, so RemoveTabGroup never collapses it into a parent.
		/// </summary>
		private MdiTabGroupsCollection tabGroups = new MdiTabGroupsCollection(null);
		private readonly Hashtable tabGroupControls = new Hashtable();
		/// <summary>
		/// Each bar is keyed by the group before it, and OnSplitterDragged resizes that group and
		/// the next one.
		/// </summary>
		private readonly Hashtable splitterControls = new Hashtable();
		private readonly TabGroupManager tabGroupManager = new TabGroupManager();
		private bool isActiveTabGroupMaximized;
		private bool allowMaximize = true;
		private UIElementBorderStyle splitterBorderStyle;

		#endregion //Private Vars

		#region Properties

		/// <summary>
		/// The top-level tab groups.
		/// </summary>
		public MdiTabGroupsCollection TabGroups { get { return this.tabGroups; } }

		/// <summary>
		/// Whether any tab group holds child groups.
		/// </summary>
		public bool HasNestedTabGroups
		{
			get
			{
				// Only the top-level groups are checked for children.
				foreach (MdiTabGroup tabGroup in this.TabGroups)
				{
					if (tabGroup.TabGroups.Count > 0)
						return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Whether the tab context menu offers Maximize.
		/// </summary>
		public bool AllowMaximize { get { return this.allowMaximize; } set { this.allowMaximize = value; } }

		/// <summary>
		/// Whether the active tab's group fills the whole MDI area, hiding the other groups and the splitters.
		/// </summary>
		public bool IsActiveTabGroupMaximized
		{
			get { return this.isActiveTabGroupMaximized; }
			set
			{
				if (this.isActiveTabGroupMaximized == value)
					return;

				this.isActiveTabGroupMaximized = value;
				this.DirtyTabGroups(MdiTabGroup.TabManagerChangeType.AllMetrics);
			}
		}

		/// <summary>
		/// The border style of the splitter bars between the groups.
		/// </summary>
		public UIElementBorderStyle SplitterBorderStyle
		{
			get { return this.splitterBorderStyle; }
			set
			{
				if (this.splitterBorderStyle == value)
					return;

				this.splitterBorderStyle = value;
				this.DirtyTabGroups(MdiTabGroup.TabManagerChangeType.AllMetrics);
				this.NotifyPropChange(TabbedMdiPropertyIds.SplitterBorderStyle);
			}
		}

		/// <summary>
		/// The splitter border style in effect: Raised when SplitterBorderStyle is Default.
		/// </summary>
		public UIElementBorderStyle SplitterBorderStyleResolved
		{
			get { return this.splitterBorderStyle == UIElementBorderStyle.Default ? UIElementBorderStyle.Raised : this.splitterBorderStyle; }
		}

		internal Hashtable TabGroupControls { get { return this.tabGroupControls; } }

		internal Hashtable SplitterControls { get { return this.splitterControls; } }

		internal TabGroupManager TabGroupManager { get { return this.tabGroupManager; } }

		private bool CanCreateHorizontalGroup { get { return this.CanSplitActiveTabGroup(Orientation.Horizontal); } }

		private bool CanCreateVerticalGroup { get { return this.CanSplitActiveTabGroup(Orientation.Vertical); } }

		#endregion //Properties

		#region Moving Tabs

		/// <summary>
		/// Moves a tab into another group; a group left empty is removed.
		/// </summary>
		public void MoveToGroup(MdiTab tab, MdiTabGroup tabGroup)
		{
			// Does nothing when the target is null or already holds the tab.
			if (null == tabGroup || tab.TabGroup == tabGroup)
				return;

			// When the tab was the last in its old group, that group is removed. The target is a
			// different group, so it survives.
			this.RemoveTab(tab);
			tabGroup.Tabs.Add(tab);
			tabGroup.SelectedTab = tab;
			this.DirtyTabGroups(MdiTabGroup.TabManagerChangeType.AllMetrics);
		}

		/// <summary>
		/// Moves a tab into a new group before or after relativeTabGroup: a sibling when orientation is its ParentOrientation, else nested with it in a new parent group.
		/// </summary>
		public MdiTabGroup MoveToNewGroup(MdiTab tab, MdiTabGroup relativeTabGroup, RelativePosition relativePosition, Orientation orientation)
		{
			MdiTabGroupsCollection siblings = relativeTabGroup.ParentCollection;
			// The rectangle is read before the tree changes and is later split between the two
			// groups.
			Rectangle rect = this.TabGroupManager.GetTabGroupRectangle(relativeTabGroup);
			MdiTabGroup newTabGroup = new MdiTabGroup(this);

			// A lone group's collection can take any orientation, so the new group becomes a plain
			// sibling.
			if (1 == siblings.Count)
				siblings.Orientation = orientation;

			// Otherwise a new parent takes the relative group's place and extent, and that parent
			// holds the relative group first in the requested orientation.
			if (relativeTabGroup.ParentOrientation != orientation)
			{
				MdiTabGroup parent = new MdiTabGroup(this);
				parent.Extent = relativeTabGroup.Extent;
				siblings.Replace(relativeTabGroup, parent);
				siblings = parent.TabGroups;
				siblings.Orientation = orientation;
				siblings.Insert(0, relativeTabGroup);
			}

			siblings.Insert(siblings.IndexOf(relativeTabGroup) + (relativePosition == RelativePosition.AfterElement ? 1 : 0), newTabGroup);
			// For example, a 500-pixel-wide group split vertically gives each half (500 −
			// SplitterWidth) / 2 pixels, and integer division drops any odd pixel.
			relativeTabGroup.Extent = newTabGroup.Extent = ((orientation == Orientation.Vertical ? rect.Width : rect.Height) - TabGroupManager.SplitterWidth) / 2;
			this.MoveToGroup(tab, newTabGroup);
			return newTabGroup;
		}

		private void RemoveTab(MdiTab tab)
		{
			MdiTabGroup tabGroup = tab.TabGroup;
			tabGroup.Tabs.Remove(tab);

			// A group that runs out of tabs is removed at once.
			if (0 == tabGroup.Tabs.Count)
				this.RemoveTabGroup(tabGroup);
		}

		private void RemoveTabGroup(MdiTabGroup tabGroup)
		{
			MdiTabGroupsCollection siblings = tabGroup.ParentCollection;
			// The index is read before removal. Removing index 2 of [A,B,C,D] gives B as the
			// neighbour; removing index 0 gives the new first group, B.
			int index = siblings.IndexOf(tabGroup);
			siblings.Remove(tabGroup);

			if (0 == siblings.Count)
				return;

			// The neighbour before the group (or after the first) takes its room.
			MdiTabGroup neighbour = siblings[Math.Max(0, index - 1)];
			// The neighbour takes the removed group's extent plus the splitter that sat between
			// them.
			neighbour.Extent += tabGroup.Extent + TabGroupManager.SplitterWidth;

			MdiTabGroup parent = siblings.Owner;

			// A non-root collection left with one child hands that child its parent's place and
			// extent, which flattens the tree.
			if (1 == siblings.Count && null != parent)
			{
				neighbour.Extent = parent.Extent;
				parent.ParentCollection.Replace(parent, neighbour);
			}
		}

		/// <summary>
		/// The sibling before or after a group, or the group itself when there is none.
		/// </summary>
		internal MdiTabGroup TabGroupFromPosition(MdiTabGroup tabGroup, MdiTabGroupPosition position)
		{
			MdiTabGroupsCollection siblings = tabGroup.ParentCollection;
			// In [A,B,C], Previous of A and Next of C give the group itself; Next of A gives B.
			int index = siblings.IndexOf(tabGroup) + (position == MdiTabGroupPosition.Previous ? -1 : 1);

			return index < 0 || index >= siblings.Count ? tabGroup : siblings[index];
		}

		private bool CanSplitActiveTabGroup(Orientation orientation)
		{
			// No split is offered without an active group or while a group is maximized.
			if (null == this.activeTab || null == this.activeTab.TabGroup || this.isActiveTabGroupMaximized)
				return false;

			Rectangle rect = this.TabGroupManager.GetTabGroupRectangle(this.activeTab.TabGroup);
			int size = orientation == Orientation.Vertical ? rect.Width : rect.Height;

			// The side must fit two 40-pixel groups and one splitter, that is 80 plus
			// SplitterWidth pixels.
			return size >= 2 * MinimumTabGroupSize + TabGroupManager.SplitterWidth;
		}

		#endregion //Moving Tabs

		#region Layout

		private void DirtyTabGroups(MdiTabGroup.TabManagerChangeType changeType)
		{
			// This is a bitwise flag test: only AllMetrics repositions the controls, and every
			// call marks the strips' metrics dirty.
			if ((changeType & MdiTabGroup.TabManagerChangeType.AllMetrics) != 0)
				this.PositionControls();

			foreach (MdiTabGroupControl control in this.TabGroupControls.Values)
				control.DirtyMetrics();
		}

		private void InvalidateControls()
		{
			this.InvalidateControls(true, true, true, true);
		}

		/// <summary>
		/// Lays the groups out over the MdiClient: a tab strip and the child forms in each group's rectangle, a splitter bar between neighbours.
		/// </summary>
		private void PositionControls()
		{
			// The copies let controls be reused by group. Whatever is left in them afterwards is
			// disposed.
			Hashtable oldTabGroupControls = (Hashtable)this.tabGroupControls.Clone();
			Hashtable oldSplitterControls = (Hashtable)this.splitterControls.Clone();
			bool tabGroupControlsCreated = false;

			this.tabGroupControls.Clear();
			this.splitterControls.Clear();

			if (null != this.mdiClient)
			{
				// The area is in the parent's client coordinates because the strips and bars are
				// children of mdiParent.
				Rectangle area = this.mdiParent.RectangleToClient(this.mdiClient.RectangleToScreen(this.mdiClient.ClientRectangle));
				MdiTabGroup maximizedTabGroup = this.isActiveTabGroupMaximized && null != this.activeTab ? this.activeTab.TabGroup : null;
				this.TabGroupManager.Layout(this.TabGroups, area, maximizedTabGroup);

				foreach (MdiTabGroup tabGroup in this.TabGroups.GetNestedTabGroups(false))
				{
					// Only groups without child groups get a strip.
					if (0 == tabGroup.TabGroups.Count)
					{
						MdiTabGroupControl control = (MdiTabGroupControl)oldTabGroupControls[tabGroup];
						oldTabGroupControls.Remove(tabGroup);

						if (null == control)
						{
							control = new MdiTabGroupControl(this, tabGroup);
							this.mdiParent.Controls.Add(control);
							// New strips are set up for drag and drop after the loop.
							tabGroupControlsCreated = true;
						}

						this.tabGroupControls[tabGroup] = control;
						this.PositionTabGroup(tabGroup, control, area);
					}

					if (this.TabGroupManager.NeedsSplitter(tabGroup))
					{
						SplitterBarControl control = (SplitterBarControl)oldSplitterControls[tabGroup];
						oldSplitterControls.Remove(tabGroup);

						if (null == control)
						{
							control = new SplitterBarControl(this);
							control.SplitterDragged += this.OnSplitterDragged;
							this.mdiParent.Controls.Add(control);
						}

						this.splitterControls[tabGroup] = control;
						control.Orientation = tabGroup.ParentOrientation;
						control.BorderStyle = this.SplitterBorderStyleResolved;
						control.Bounds = this.TabGroupManager.GetSplitterControlRectangle(tabGroup);
						// A bar with an empty rectangle is hidden but kept.
						control.Visible = !control.Bounds.IsEmpty;
						control.BringToFront();
					}
				}
			}

			// Controls of groups that no longer exist are disposed here.
			foreach (Control control in oldTabGroupControls.Values)
				control.Dispose();

			foreach (Control control in oldSplitterControls.Values)
				control.Dispose();

			if (tabGroupControlsCreated)
				this.InitializeAllowDrop(true);

			this.RefreshSplitterIntersections();
		}

		private void PositionTabGroup(MdiTabGroup tabGroup, MdiTabGroupControl control, Rectangle area)
		{
			Rectangle rect = this.TabGroupManager.GetTabGroupRectangle(tabGroup);
			control.Visible = !rect.IsEmpty;

			if (rect.IsEmpty)
				return;

			// The strip height is the font height plus 8, so a 12-pixel font gives a 20-pixel
			// strip.
			int stripHeight = control.Font.Height + 8;
			control.Bounds = new Rectangle(rect.X, rect.Y, rect.Width, stripHeight);
			control.BringToFront();

			// The forms are children of the MdiClient, so the area origin is subtracted. With the
			// area at (0,50), a group at (0,50,400,300) and a 20-pixel strip, the form rectangle
			// is (0,20,400,280).
			Rectangle formRect = new Rectangle(rect.X - area.X, rect.Y + stripHeight - area.Y, rect.Width, Math.Max(0, rect.Height - stripHeight));

			foreach (MdiTab tab in tabGroup.Tabs)
			{
				tab.Form.FormBorderStyle = FormBorderStyle.None;
				// The state is set to Normal so that the bounds that follow take effect.
				tab.Form.WindowState = FormWindowState.Normal;
				tab.Form.Bounds = formRect;
			}

			// Every form in the group shares one rectangle, and the selected one is brought in
			// front of the others.
			tabGroup.SelectedTab.Form.BringToFront();
		}

		private void OnSplitterDragged(object sender, SplitterDraggedEventArgs e)
		{
			// Finds the group whose bar raised the drag.
			foreach (DictionaryEntry entry in this.splitterControls)
			{
				if (entry.Value != sender)
					continue;

				MdiTabGroup tabGroup = (MdiTabGroup)entry.Key;
				MdiTabGroup nextTabGroup = this.TabGroupFromPosition(tabGroup, MdiTabGroupPosition.Next);
				int extent = this.GetTabGroupExtent(tabGroup);
				int nextExtent = this.GetTabGroupExtent(nextTabGroup);
				// The distance is clamped so neither extent goes below zero. With extents 200 and
				// 100, a drag of 150 becomes 100, which gives 300 and 0.
				int distance = Math.Max(-extent, Math.Min(e.Distance, nextExtent));

				tabGroup.Extent = extent + distance;
				nextTabGroup.Extent = nextExtent - distance;
				this.DirtyTabGroups(MdiTabGroup.TabManagerChangeType.AllMetrics);
				return;
			}
		}

		private int GetTabGroupExtent(MdiTabGroup tabGroup)
		{
			Rectangle rect = this.TabGroupManager.GetTabGroupRectangle(tabGroup);
			// The extent is measured along the parent's orientation: width for Vertical, height
			// otherwise.
			return tabGroup.ParentOrientation == Orientation.Vertical ? rect.Width : rect.Height;
		}

		#endregion //Layout
	}
}
