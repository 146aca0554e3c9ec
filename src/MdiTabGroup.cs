using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabbedMdi
{
	/// <summary>
	/// A group of tabs shown in one tab strip, or a group of child groups.
	/// </summary>
	public class MdiTabGroup
	{
		#region TabManagerChangeType

		/// <summary>
		/// What changed that the tab strips must measure again.
		/// </summary>
		[Flags]
		public enum TabManagerChangeType
		{
			/// <summary>The sizes of the groups and tabs.</summary>
			AllMetrics = 1,
			/// <summary>The tab texts and fonts.</summary>
			Font = 2,
		}

		#endregion //TabManagerChangeType

		#region Private Vars

		private readonly UltraTabbedMdiManager manager;
		private readonly MdiTabsCollection tabs;
		private readonly MdiTabGroupsCollection tabGroups;
		private readonly MdiTabGroupSettings settings = new MdiTabGroupSettings();
		private MdiTabGroupsCollection parentCollection;
		private MdiTab selectedTab;
		private int extent;

		#endregion //Private Vars

		#region Constructor

		internal MdiTabGroup(UltraTabbedMdiManager manager)
		{
			this.manager = manager;
			this.tabs = new MdiTabsCollection(this);
			this.tabGroups = new MdiTabGroupsCollection(this);
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// The tabs of the group; empty when the group holds child groups.
		/// </summary>
		public MdiTabsCollection Tabs { get { return this.tabs; } }

		/// <summary>
		/// The child groups; empty when the group holds tabs.
		/// </summary>
		public MdiTabGroupsCollection TabGroups { get { return this.tabGroups; } }

		/// <summary>
		/// The parent group, or null for a group of the manager's TabGroups.
		/// </summary>
		public MdiTabGroup Parent { get { return this.parentCollection.Owner; } }

		/// <summary>
		/// How the group and its siblings are laid out: Vertical is side by side, Horizontal stacked.
		/// </summary>
		public Orientation ParentOrientation { get { return this.parentCollection.Orientation; } }

		/// <summary>
		/// The size of the group along its ParentOrientation, in pixels; the last sibling takes the rest.
		/// </summary>
		public int Extent { get { return this.extent; } set { this.extent = value; } }

		/// <summary>
		/// What a user may do with the group.
		/// </summary>
		public MdiTabGroupSettings SettingsResolved { get { return this.settings; } }

		/// <summary>
		/// The group that holds tabs before this one in layout order, or null.
		/// </summary>
		public MdiTabGroup PreviousLeafTabGroup { get { return this.GetLeafTabGroup(-1); } }

		/// <summary>
		/// The group that holds tabs after this one in layout order, or null.
		/// </summary>
		public MdiTabGroup NextLeafTabGroup { get { return this.GetLeafTabGroup(1); } }

		/// <summary>
		/// The tab whose form the group shows.
		/// </summary>
		public MdiTab SelectedTab
		{
			get
			{
				if (null == this.selectedTab || this.selectedTab.TabGroup != this)
					this.selectedTab = this.tabs.Count > 0 ? this.tabs[0] : null;

				return this.selectedTab;
			}
			internal set { this.selectedTab = value; }
		}

		internal MdiTabGroupsCollection ParentCollection { get { return this.parentCollection; } set { this.parentCollection = value; } }

		#endregion //Properties

		#region GetLeafTabGroup

		private MdiTabGroup GetLeafTabGroup(int offset)
		{
			MdiTabGroup[] leafGroups = this.manager.TabGroups.GetNestedTabGroups(true);
			int index = Array.IndexOf(leafGroups, this);

			if (index < 0 || index + offset < 0 || index + offset >= leafGroups.Length)
				return null;

			return leafGroups[index + offset];
		}

		#endregion //GetLeafTabGroup
	}
}
