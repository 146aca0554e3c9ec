/*
 * Checks the manager's basic handling of MDI children: one tab per child with its text, activation
 * kept in step between forms and tabs, and closing. It also checks that disabling and re-enabling
 * removes and rebuilds tabs, strips and child borders with one event pair per real change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabbedMdi;
using Xunit;

namespace TabbedMdi.Tests
{
	public class TabbedMdiTests
	{
		[Fact]
		public void EachChildFormIsATabWithItsText()
		{
			using (Mdi mdi = new Mdi(3))
			{
				ITabbedMdiManager manager = mdi.Manager;
				MdiTabGroup tabGroup = Assert.Single(mdi.Manager.TabGroups);

				Assert.Equal(new[] { "Form 0", "Form 1", "Form 2" }, Array.ConvertAll(new MdiTab[] { tabGroup.Tabs[0], tabGroup.Tabs[1], tabGroup.Tabs[2] }, t => t.TextResolved));
				Assert.Equal("Form 1", manager.GetFormText(mdi.Children[1]));
				// The parent is not a child, so it gets an empty text and tooltip and no image.
				Assert.Equal(string.Empty, manager.GetFormText(mdi.Parent));
				Assert.Equal(string.Empty, manager.GetFormToolTipText(mdi.Parent));
				Assert.Null(manager.GetFormImage(mdi.Parent));
				Assert.Same(mdi.Parent, manager.MdiParent);
				Assert.True(manager.Enabled);
				Assert.Equal(FormBorderStyle.None, mdi.Children[0].FormBorderStyle);
				// Children lose their borders, and their top edge sits at the bottom of the tab
				// strip.
				Assert.Equal(mdi.Strip(tabGroup).Bottom, mdi.Parent.PointToClient(mdi.Children[0].PointToScreen(Point.Empty)).Y);

				mdi.Children[0].Text = new string('W', 40);
				// A 40-character title widens the first tab so that it still covers x = 300 on the
				// strip.
				Assert.Same(mdi.Tab(0), mdi.Strip(tabGroup).TabFromPoint(new Point(300, 8)));
			}
		}

		[Fact]
		public void ActivationFollowsTheFormAndTheTab()
		{
			using (Mdi mdi = new Mdi(3))
			{
				MdiTabGroup tabGroup = mdi.Manager.TabGroups[0];
				MdiTabGroupControl strip = mdi.Strip(tabGroup);

				mdi.Children[2].Activate();
				Assert.Same(mdi.Tab(2), tabGroup.SelectedTab);
				// A left click at (20,8) falls on the first tab. It selects that tab and activates
				// its form.
				Mdi.Call(strip, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 20, 8, 0));
				Assert.Same(mdi.Tab(0), tabGroup.SelectedTab);
				Assert.Same(mdi.Children[0], mdi.Parent.ActiveMdiChild);
				mdi.Children[1].Activate();
				Assert.Same(mdi.Tab(1), tabGroup.SelectedTab);
			}
		}

		[Fact]
		public void ClosingAFormRemovesItsTabAndTheEmptiedGroup()
		{
			using (Mdi mdi = new Mdi(2))
			{
				mdi.Children[0].Close();
				Assert.Null(mdi.Tab(0));
				Assert.Single(mdi.Manager.TabGroups[0].Tabs);
				// Closing the last tab removes the emptied group along with its control.
				mdi.Tab(1).Close();
				Assert.Empty(mdi.Manager.TabGroups);
				Assert.Empty(mdi.Manager.TabGroupControls);
			}
		}

		[Fact]
		public void EnabledEventsFireOncePerRealChange()
		{
			using (Mdi mdi = new Mdi(2))
			{
				ITabbedMdiManager manager = mdi.Manager;
				string log = string.Empty;
				manager.EnabledChanging += (s, e) => log += "changing(" + manager.Enabled + ") ";
				manager.EnabledChanged += (s, e) => log += "changed(" + manager.Enabled + ") ";

				manager.Enabled = false;
				// Setting the same value again raises no events, as the log shows. Changing
				// reports the old value and Changed reports the new one.
				manager.Enabled = false;
				Assert.Null(mdi.Tab(0));
				Assert.Empty(mdi.Manager.TabGroupControls);
				// While disabled, the manager removes tabs and strips and gives children back
				// their sizable border. Re-enabling rebuilds both tabs in one group.
				Assert.Equal(FormBorderStyle.Sizable, mdi.Children[0].FormBorderStyle);

				manager.Enabled = true;
				Assert.Equal("changing(True) changed(False) changing(False) changed(True) ", log);
				Assert.Equal(2, mdi.Manager.TabGroups[0].Tabs.Count);
			}
		}
	}
}
