/*
 * Checks how tab groups nest, lay out and respond to splitter drags, maximizing, emptying and tab
 * drops. Split builds the common starting point: the first group on the left, with two groups
 * stacked on the right. The stacked pair is wrapped in a new parent group that takes the
 * right-hand group's place at the top level. Splitter bars are looked up in SplitterControls by
 * the group they follow.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabbedMdi;
using Xunit;

namespace TabbedMdi.Tests
{
	public class TabGroupTests
	{
		/// <summary>
		/// Splits four tabs into a group on the left and two stacked groups on the right.
		/// </summary>
		private static MdiTabGroup[] Split(Mdi mdi)
		{
			MdiTabGroup left = mdi.Manager.TabGroups[0];
			// Vertical puts the new group beside the left one, and Horizontal later stacks a group
			// under it. This leaves tabs 0 and 1 on the left, tab 2 top right and tab 3 bottom
			// right.
			MdiTabGroup right = mdi.Manager.MoveToNewGroup(mdi.Tab(2), left, RelativePosition.AfterElement, Orientation.Vertical);
			mdi.Manager.MoveToGroup(mdi.Tab(3), right);
			MdiTabGroup bottom = mdi.Manager.MoveToNewGroup(mdi.Tab(3), right, RelativePosition.AfterElement, Orientation.Horizontal);
			return new[] { left, right, bottom };
		}

		[Fact]
		public void GroupsSplitSideBySideAndNestStacked()
		{
			using (Mdi mdi = new Mdi(4))
			{
				MdiTabGroup[] groups = Split(mdi);
				MdiTabGroup parent = groups[1].Parent;

				Assert.Equal(new[] { groups[0], parent }, mdi.Manager.TabGroups);
				Assert.Equal(new[] { groups[1], groups[2] }, parent.TabGroups);
				Assert.Equal(Orientation.Horizontal, groups[2].ParentOrientation);
				Assert.True(mdi.Manager.HasNestedTabGroups);
				Assert.Same(groups[2], groups[1].NextLeafTabGroup);
				Assert.Same(groups[0], groups[1].PreviousLeafTabGroup);

				// The bar after the left group runs vertically between the left strip and both
				// right strips. The bar after the upper right group runs horizontally.
				SplitterBarControl bar = (SplitterBarControl)mdi.Manager.SplitterControls[groups[0]];
				Rectangle leftStrip = mdi.Strip(groups[0]).Bounds, topStrip = mdi.Strip(groups[1]).Bounds, bottomStrip = mdi.Strip(groups[2]).Bounds;
				Assert.Equal(Orientation.Vertical, bar.Orientation);
				Assert.Equal(leftStrip.Right, bar.Left);
				Assert.Equal(bar.Right, topStrip.Left);
				Assert.Equal(topStrip.Left, bottomStrip.Left);
				Assert.True(bottomStrip.Top > topStrip.Bottom);
				Assert.Equal(Orientation.Horizontal, ((SplitterBarControl)mdi.Manager.SplitterControls[groups[1]]).Orientation);
			}
		}

		[Fact]
		public void NestedSplitterRecordsTheCrossingOnlyWithABorder()
		{
			using (Mdi mdi = new Mdi(4))
			{
				MdiTabGroup[] groups = Split(mdi);
				SplitterBarControl bar = (SplitterBarControl)mdi.Manager.SplitterControls[groups[0]];
				SplitterBarControl nestedBar = (SplitterBarControl)mdi.Manager.SplitterControls[groups[1]];

				// With the default border style, the nested bar's crossing is stored as a
				// one-pixel column at the bar's last x. It spans the nested bar's height, offset
				// into the vertical bar's coordinates.
				Rectangle intersection = (Rectangle)Assert.Single(bar.IntersectionList);
				Assert.Equal(new Rectangle(bar.Width - 1, nestedBar.Top - bar.Top, 1, nestedBar.Height), intersection);

				mdi.Manager.SplitterBorderStyle = UIElementBorderStyle.Solid;
				intersection = (Rectangle)Assert.Single(bar.IntersectionList);
				// A solid border shrinks the crossing by one pixel at each end, so the height
				// drops by 2.
				Assert.Equal(new Rectangle(bar.Width - 1, nestedBar.Top + 1 - bar.Top, 1, nestedBar.Height - 2), intersection);

				mdi.Manager.SplitterBorderStyle = UIElementBorderStyle.None;
				// Without a border, no crossing is recorded.
				Assert.Empty(bar.IntersectionList);
			}
		}

		[Fact]
		public void DraggingABarResizesTheGroupsBesideIt()
		{
			using (Mdi mdi = new Mdi(4))
			{
				MdiTabGroup[] groups = Split(mdi);
				SplitterBarControl bar = (SplitterBarControl)mdi.Manager.SplitterControls[groups[0]];
				int left = mdi.Strip(groups[0]).Width, right = mdi.Strip(groups[1]).Width;

				// Dragging 30 pixels to the right widens the left group by 30. It narrows both
				// stacked groups by the same amount, since they share the column.
				Mdi.Drag(bar, new Point(1, 10), new Point(31, 10));

				Assert.Equal(left + 30, mdi.Strip(groups[0]).Width);
				Assert.Equal(right - 30, mdi.Strip(groups[1]).Width);
				Assert.Equal(right - 30, mdi.Strip(groups[2]).Width);
			}
		}

		[Fact]
		public void MaximizeGivesTheActiveGroupTheWholeArea()
		{
			using (Mdi mdi = new Mdi(4))
			{
				MdiTabGroup[] groups = Split(mdi);
				Rectangle before = mdi.Strip(groups[2]).Bounds;
				// Activating tab 3 makes the bottom group the active one that gets maximized.
				mdi.Tab(3).Activate();

				mdi.Manager.IsActiveTabGroupMaximized = true;
				// The maximized strip spans the parent's client width minus 4. The other strips
				// and every splitter bar are hidden.
				Assert.Equal(mdi.Parent.ClientRectangle.Width, mdi.Strip(groups[2]).Width + 4);
				Assert.False(mdi.Strip(groups[0]).Visible);
				foreach (Control bar in mdi.Manager.SplitterControls.Values)
					Assert.False(bar.Visible);

				mdi.Manager.IsActiveTabGroupMaximized = false;
				// Restoring brings back the exact bounds the strip had before.
				Assert.Equal(before, mdi.Strip(groups[2]).Bounds);
				Assert.True(mdi.Strip(groups[0]).Visible);
			}
		}

		[Fact]
		public void MovingTheLastTabOutRemovesTheGroupAndCollapsesItsParent()
		{
			using (Mdi mdi = new Mdi(4))
			{
				MdiTabGroup[] groups = Split(mdi);
				// Emptying the bottom group removes it, and its parent collapses so the upper
				// group returns to the top level. No bar remains after that group, which is now
				// the last one.
				mdi.Manager.MoveToGroup(mdi.Tab(3), groups[1]);

				Assert.Equal(new[] { groups[0], groups[1] }, mdi.Manager.TabGroups);
				Assert.False(mdi.Manager.HasNestedTabGroups);
				Assert.Null(mdi.Manager.SplitterControls[groups[1]]);
			}
		}

		[Fact]
		public void DroppingATabMovesItWhenDragAndDropAllow()
		{
			using (Mdi mdi = new Mdi(4))
			{
				MdiTabGroup[] groups = Split(mdi);
				MdiTabGroupControl target = mdi.Strip(groups[2]);
				DragEventArgs drop = new DragEventArgs(new DataObject(mdi.Tab(0)), 0, 0, 0, DragDropEffects.Move, DragDropEffects.None);

				// Dragging only within a group rules out a drop on another group. A target that
				// forbids drops refuses the tab even when cross-group dragging is allowed, so the
				// tab stays on the left after both attempts.
				mdi.Tab(0).SettingsResolved.AllowDrag = MdiTabDragStyle.WithinGroup;
				Mdi.Call(target, "OnDragDrop", drop);
				groups[2].SettingsResolved.AllowDrop = false;
				mdi.Tab(0).SettingsResolved.AllowDrag = MdiTabDragStyle.WithinAndAcrossGroups;
				Mdi.Call(target, "OnDragDrop", drop);
				Assert.Same(groups[0], mdi.Tab(0).TabGroup);

				groups[2].SettingsResolved.AllowDrop = true;
				Mdi.Call(target, "OnDragDrop", drop);
				Assert.Same(groups[2], mdi.Tab(0).TabGroup);
			}
		}
	}
}
