/*
 * Keeps a group's ordered tab list and each tab's TabGroup back-reference in step: Add points the
 * tab at the owning group and Remove sets it to null.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Infragistics.Win.UltraWinTabbedMdi
{
	/// <summary>
	/// The tabs of a tab group, in order.
	/// </summary>
	public class MdiTabsCollection : ReadOnlyCollection<MdiTab>
	{
		private readonly MdiTabGroup owner;

		internal MdiTabsCollection(MdiTabGroup owner) : base(new List<MdiTab>())
		{
			this.owner = owner;
		}

		internal void Add(MdiTab tab)
		{
			this.Items.Add(tab);
			tab.TabGroup = this.owner;
		}

		internal void Remove(MdiTab tab)
		{
			this.Items.Remove(tab);
			tab.TabGroup = null;
		}
	}
}
