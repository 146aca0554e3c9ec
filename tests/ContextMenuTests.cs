/*
 * Tests the tab context menu of the tabbed MDI manager without a real mouse. PopUp finds a tab's
 * header on its strip, sends a right press there, moves the cursor over it, raises the strip
 * menu's popup by reflection and reads the captions. Click clicks the manager's menu items by
 * caption. Each test changes tab groups, paths or settings and checks which items appear and what
 * they do.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabbedMdi;
using Xunit;

namespace TabbedMdi.Tests
{
	public class ContextMenuTests
	{
		/// <summary>
		/// Right-clicks the header of a tab and pops the menu up; returns the captions shown.
		/// </summary>
		private static List<string> PopUp(Mdi mdi, MdiTab tab)
		{
			MdiTabGroupControl strip = mdi.Strip(tab.TabGroup);
			Point header = new Point(4, 8);

			// Steps right from (4, 8) in 10-pixel moves until the point hits the wanted tab's
			// header.
			while (strip.TabFromPoint(header) != tab)
				header.X += 10;

			// OnMouseDown is protected, so Mdi.Call invokes it by reflection to deliver a right
			// press at the header.
			Mdi.Call(strip, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, header.X, header.Y, 0));
			Cursor.Position = strip.PointToScreen(header);
			// Raising OnPopup directly fills the menu without showing it on screen.
			Mdi.Call(strip.ContextMenu, "OnPopup", System.EventArgs.Empty);

			List<string> captions = new List<string>();
			foreach (MenuItem item in strip.ContextMenu.MenuItems)
				captions.Add(item.Text.Replace("&", string.Empty));
			return captions;
		}

		private static void Click(Mdi mdi, string caption)
		{
			// Clicks every item with a matching caption, not only the first.
			foreach (ContextMenuItem item in mdi.Manager.TabContextMenuManager.MenuItems)
			{
				if (item.Text.Replace("&", string.Empty) == caption)
					item.View.PerformClick();
			}
		}

		[Fact]
		public void RightClickOnATabShowsItsMenuAndCloseClosesIt()
		{
			using (Mdi mdi = new Mdi(2))
			{
				Assert.Equal(new[] { "Close", "Close All But This", "-", "New Horizontal Tab Group", "New Vertical Tab Group", "-", "Maximize" }, PopUp(mdi, mdi.Tab(0)));

				// GetMenuType maps the WinForms item back to the menu entry it stands for.
				Assert.Equal(MdiTabMenuItems.Close, mdi.Manager.GetMenuType(mdi.Manager.TabContextMenuManager.MenuItems[0].View));
				Click(mdi, "Close");
				Assert.True(mdi.Children[0].IsDisposed);
				// With one tab left, the close-others, new-group and move items are gone.
				Assert.Equal(new[] { "Close", "-", "Maximize" }, PopUp(mdi, mdi.Tab(1)));
			}
		}

		[Fact]
		public void ItemsFollowTheTabGroupsPathAndSettings()
		{
			using (Mdi mdi = new Mdi(3))
			{
				// Only tab 2 has a path, so only its menu shows the path items.
				mdi.Manager.TabGetFullPathEventHandler = tab => tab == mdi.Tab(2) ? "/tmp/file.txt" : null;
				mdi.Manager.AllowMaximize = false;
				PopUp(mdi, mdi.Tab(1));
				Click(mdi, "New Vertical Tab Group");
				PopUp(mdi, mdi.Tab(2));
				Click(mdi, "New Vertical Tab Group");
				// The two moves leave three single-tab groups, in the order tab 0, tab 2, tab 1.
				Assert.Equal(new[] { mdi.Tab(0), mdi.Tab(2), mdi.Tab(1) }, System.Array.ConvertAll(mdi.Manager.TabGroups.GetNestedTabGroups(true), g => Assert.Single(g.Tabs)));
				Assert.Same(mdi.Children[2], mdi.Parent.ActiveMdiChild);

				// Tab 2's group is in the middle, so both move items appear. Maximize is absent
				// because AllowMaximize is false.
				Assert.Equal(new[] { "Close", "Close All But This", "-", "Copy Full Path", "Open Containing Folder", "-", "Move to Next Tab Group", "Move to Previous Tab Group" }, PopUp(mdi, mdi.Tab(2)));
				Click(mdi, "Copy Full Path");
				Assert.Equal("/tmp/file.txt", Clipboard.GetText());

				// Group 2 holds tab 1 and now refuses drops, and the other two tabs cannot close,
				// so "Move to Next Tab Group" and "Close All But This" drop out.
				mdi.Manager.TabGroups[2].SettingsResolved.AllowDrop = false;
				mdi.Tab(0).SettingsResolved.AllowClose = false;
				mdi.Tab(1).SettingsResolved.AllowClose = false;
				Assert.Equal(new[] { "Close", "-", "Copy Full Path", "Open Containing Folder", "-", "Move to Previous Tab Group" }, PopUp(mdi, mdi.Tab(2)));
				mdi.Tab(2).SettingsResolved.AllowDrag = MdiTabDragStyle.WithinGroup;
				Assert.Equal(new[] { "Close", "-", "Copy Full Path", "Open Containing Folder" }, PopUp(mdi, mdi.Tab(2)));

				mdi.Manager.AllowMaximize = true;
				Assert.Equal(new[] { "Close All But This", "-", "Move to Next Tab Group", "-", "Maximize" }, PopUp(mdi, mdi.Tab(0)));
				Click(mdi, "Maximize");
				Assert.True(mdi.Manager.IsActiveTabGroupMaximized);
				PopUp(mdi, mdi.Tab(0));
				// Index 4 is Maximize in the list above, and it is checked while the group is
				// maximized.
				Assert.True(mdi.Manager.TabContextMenuManager.MenuItems[4].Checked);
			}
		}

		[Fact]
		public void CloseAllButThisKeepsTheTabAndTheUnclosableOnes()
		{
			using (Mdi mdi = new Mdi(4))
			{
				// Tab 3 goes into its own group, so the close covers tabs in another group too.
				mdi.Manager.MoveToNewGroup(mdi.Tab(3), mdi.Manager.TabGroups[0], RelativePosition.AfterElement, Orientation.Vertical);
				mdi.Tab(1).SettingsResolved.AllowClose = false;
				PopUp(mdi, mdi.Tab(0));
				Click(mdi, "Close All But This");

				Assert.False(mdi.Children[0].IsDisposed || mdi.Children[1].IsDisposed);
				Assert.True(mdi.Children[2].IsDisposed && mdi.Children[3].IsDisposed);
			}
		}

		[Fact]
		public void CancelledInitializeContextMenuLeavesTheMenuEmpty()
		{
			using (Mdi mdi = new Mdi(2))
			{
				MdiTab menuTab = null;
				mdi.Manager.InitializeContextMenu += (s, e) =>
				{
					menuTab = e.Tab;
					// Cancelling leaves the menu empty, and the handler still receives the
					// right-clicked tab.
					e.Cancel = true;
				};

				Assert.Empty(PopUp(mdi, mdi.Tab(1)));
				Assert.Same(mdi.Tab(1), menuTab);
			}
		}
	}
}
