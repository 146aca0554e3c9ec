using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabbedMdi
{
	/// <summary>
	/// Computes the rectangles of the tab groups and of the splitters between them.
	/// </summary>
	internal class TabGroupManager
	{
		#region Private Vars

		internal const int SplitterWidth = 4;

		private readonly Dictionary<MdiTabGroup, Rectangle> tabGroupRects = new Dictionary<MdiTabGroup, Rectangle>();
		private readonly Dictionary<MdiTabGroup, Rectangle> splitterRects = new Dictionary<MdiTabGroup, Rectangle>();

		#endregion //Private Vars

		#region Layout

		/// <summary>
		/// Lays the groups out in area; a maximized group takes the whole area and the others none.
		/// </summary>
		internal void Layout(MdiTabGroupsCollection tabGroups, Rectangle area, MdiTabGroup maximizedTabGroup)
		{
			this.tabGroupRects.Clear();
			this.splitterRects.Clear();

			if (null != maximizedTabGroup)
				this.tabGroupRects[maximizedTabGroup] = area;
			else
				this.LayoutTabGroups(tabGroups, area);
		}

		private void LayoutTabGroups(MdiTabGroupsCollection tabGroups, Rectangle area)
		{
			bool sideBySide = tabGroups.Orientation == Orientation.Vertical;
			int position = sideBySide ? area.Left : area.Top;
			int end = sideBySide ? area.Right : area.Bottom;

			for (int i = 0; i < tabGroups.Count; i++)
			{
				MdiTabGroup tabGroup = tabGroups[i];
				bool isLast = i == tabGroups.Count - 1;
				int size = isLast
					? Math.Max(0, end - position)
					: Math.Max(0, Math.Min(tabGroup.Extent, end - position - SplitterWidth));

				Rectangle rect = sideBySide
					? new Rectangle(position, area.Top, size, area.Height)
					: new Rectangle(area.Left, position, area.Width, size);

				this.tabGroupRects[tabGroup] = rect;
				position += size;

				if (!isLast)
				{
					this.splitterRects[tabGroup] = sideBySide
						? new Rectangle(position, area.Top, SplitterWidth, area.Height)
						: new Rectangle(area.Left, position, area.Width, SplitterWidth);
					position += SplitterWidth;
				}

				this.LayoutTabGroups(tabGroup.TabGroups, rect);
			}
		}

		#endregion //Layout

		#region Rectangles

		/// <summary>
		/// The rectangle of a group, or Rectangle.Empty when it isn't laid out.
		/// </summary>
		internal Rectangle GetTabGroupRectangle(MdiTabGroup tabGroup)
		{
			Rectangle rect;
			this.tabGroupRects.TryGetValue(tabGroup, out rect);
			return rect;
		}

		/// <summary>
		/// The rectangle of the splitter after a group, or Rectangle.Empty when there is none.
		/// </summary>
		internal Rectangle GetSplitterControlRectangle(MdiTabGroup tabGroup)
		{
			Rectangle rect;
			this.splitterRects.TryGetValue(tabGroup, out rect);
			return rect;
		}

		/// <summary>
		/// Whether a group has a splitter after it: it has a next sibling.
		/// </summary>
		internal bool NeedsSplitter(MdiTabGroup tabGroup)
		{
			MdiTabGroupsCollection siblings = tabGroup.ParentCollection;
			return siblings.IndexOf(tabGroup) < siblings.Count - 1;
		}

		#endregion //Rectangles
	}
}
