using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabbedMdi
{
	/// <summary>
	/// The tab groups laid out side by side or stacked in the manager or in a parent group.
	/// </summary>
	public class MdiTabGroupsCollection : ReadOnlyCollection<MdiTabGroup>
	{
		private readonly MdiTabGroup owner;
		private Orientation orientation = Orientation.Vertical;

		internal MdiTabGroupsCollection(MdiTabGroup owner) : base(new List<MdiTabGroup>())
		{
			this.owner = owner;
		}

		internal MdiTabGroup Owner { get { return this.owner; } }

		internal Orientation Orientation { get { return this.orientation; } set { this.orientation = value; } }

		/// <summary>
		/// The groups of this collection and all their descendants, depth first; only the groups that hold tabs when leafGroupsOnly is true.
		/// </summary>
		public MdiTabGroup[] GetNestedTabGroups(bool leafGroupsOnly)
		{
			List<MdiTabGroup> groups = new List<MdiTabGroup>();
			this.AddNestedTabGroups(groups, leafGroupsOnly);
			return groups.ToArray();
		}

		private void AddNestedTabGroups(List<MdiTabGroup> groups, bool leafGroupsOnly)
		{
			foreach (MdiTabGroup group in this)
			{
				if (!leafGroupsOnly || group.TabGroups.Count == 0)
					groups.Add(group);

				group.TabGroups.AddNestedTabGroups(groups, leafGroupsOnly);
			}
		}

		internal void Insert(int index, MdiTabGroup group)
		{
			this.Items.Insert(index, group);
			group.ParentCollection = this;
		}

		internal void Remove(MdiTabGroup group)
		{
			this.Items.Remove(group);
		}

		internal void Replace(MdiTabGroup oldGroup, MdiTabGroup newGroup)
		{
			this.Items[this.IndexOf(oldGroup)] = newGroup;
			newGroup.ParentCollection = this;
		}
	}
}
