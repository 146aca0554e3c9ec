/*
 * Round-trips the tab-group layout through the manager's saved settings and checks a view-style
 * notification. Describe flattens the group tree to text, so a layout captured before saving can
 * be compared with the one after loading. SaveAndRearrange starts from reset settings, builds
 * three groups, saves them in the given format and then collapses everything back into one group.
 * Each settings test then loads and compares the text.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabbedMdi;
using Xunit;

namespace TabbedMdi.Tests
{
	public class SettingsTests
	{
		/// <summary>
		/// The group tree as text: orientation, extent and form names of each group.
		/// </summary>
		private static string Describe(MdiTabGroupsCollection tabGroups)
		{
			string text = string.Empty;

			foreach (MdiTabGroup tabGroup in tabGroups)
			{
				text += tabGroup.ParentOrientation + " " + tabGroup.Extent + " (";
				foreach (MdiTab tab in tabGroup.Tabs)
					text += tab.Form.Name + " ";
				text += Describe(tabGroup.TabGroups) + ") ";
			}

			return text;
		}

		private static string SaveAndRearrange(Mdi mdi, SaveSettingsFormat format)
		{
			mdi.Manager.ResetComponentSettings();
			// Tab 1 goes to a new group beside the first one, and tab 2 joins it. Tab 2 is then
			// split off below that group, which leaves three groups holding one tab each.
			MdiTabGroup right = mdi.Manager.MoveToNewGroup(mdi.Tab(1), mdi.Manager.TabGroups[0], RelativePosition.AfterElement, Orientation.Vertical);
			mdi.Manager.MoveToGroup(mdi.Tab(2), right);
			mdi.Manager.MoveToNewGroup(mdi.Tab(2), right, RelativePosition.AfterElement, Orientation.Horizontal);
			// The layout is captured before saving, so the text a caller gets back is the layout
			// that was saved.
			string saved = Describe(mdi.Manager.TabGroups);

			mdi.Manager.SaveSettingsFormat = format;
			mdi.Manager.SaveComponentSettings();
			// Moving both tabs back empties and removes the other groups, so a later load must
			// rebuild them to pass the comparison.
			mdi.Manager.MoveToGroup(mdi.Tab(1), mdi.Manager.TabGroups[0]);
			mdi.Manager.MoveToGroup(mdi.Tab(2), mdi.Manager.TabGroups[0]);
			Assert.Single(mdi.Manager.TabGroups);
			return saved;
		}

		[Fact]
		public void SavedLayoutComesBackInBothFormats()
		{
			using (Mdi mdi = new Mdi(3, "layout"))
			{
				string saved = SaveAndRearrange(mdi, SaveSettingsFormat.Binary);
				Assert.True(mdi.Manager.LoadComponentSettingsFromBinary());
				Assert.Equal(saved, Describe(mdi.Manager.TabGroups));
				// There is one tab group control per leaf group, which makes three here.
				Assert.Equal(3, mdi.Manager.TabGroupControls.Count);

				saved = SaveAndRearrange(mdi, SaveSettingsFormat.Xml);
				// Once the layout has been saved as XML, a binary load reports failure.
				Assert.False(mdi.Manager.LoadComponentSettingsFromBinary());
				Assert.True(mdi.Manager.LoadComponentSettingsFromXml());
				Assert.Equal(saved, Describe(mdi.Manager.TabGroups));
			}
		}

		[Fact]
		public void LoadFallsBackToTheOtherFormat()
		{
			using (Mdi mdi = new Mdi(3, "fallback"))
			{
				foreach (SaveSettingsFormat format in new[] { SaveSettingsFormat.Binary, SaveSettingsFormat.Xml })
				{
					string saved = SaveAndRearrange(mdi, format);
					// Switches the format to the one not used for saving, so the load below must
					// still find the settings in the format they were written in.
					mdi.Manager.SaveSettingsFormat = format == SaveSettingsFormat.Xml ? SaveSettingsFormat.Binary : SaveSettingsFormat.Xml;
					mdi.Manager.LoadComponentSettings();
					Assert.Equal(saved, Describe(mdi.Manager.TabGroups));
				}
			}
		}

		[Fact]
		public void NothingSavedUnderTheKeyChangesNothing()
		{
			// The two instances use different key strings. Settings saved by the first must not
			// reach the second.
			using (Mdi mdi = new Mdi(3, "saved"))
			using (Mdi other = new Mdi(3, "other"))
			{
				SaveAndRearrange(mdi, SaveSettingsFormat.Binary);
				other.Manager.ResetComponentSettings();
				string layout = Describe(other.Manager.TabGroups);

				other.Manager.LoadComponentSettings();
				// Both format-specific loads report nothing found, and the layout text is
				// unchanged.
				Assert.False(other.Manager.LoadComponentSettingsFromBinary() || other.Manager.LoadComponentSettingsFromXml());
				Assert.Equal(layout, Describe(other.Manager.TabGroups));
				Assert.True(mdi.Manager.LoadComponentSettingsFromBinary());

				// Resetting discards what was saved, so the binary load that succeeded above now
				// fails.
				mdi.Manager.ResetComponentSettings();
				Assert.False(mdi.Manager.LoadComponentSettingsFromBinary());
			}
		}

		[Fact]
		public void ViewStyleNotifiesOnceAndFollowsTheColourScheme()
		{
			using (Mdi mdi = new Mdi(1))
			{
				List<object> changes = new List<object>();
				mdi.Manager.PropertyChanged += change => changes.Add(change.PropId);

				// While ViewStyle still resolves to Standard, a colour-scheme change raises no
				// notification. A scheme change after Office2007 is chosen raises one, which gives
				// the two ViewStyle entries.
				Office2007ColorTable.ColorScheme = Office2007ColorScheme.Black;
				Assert.Empty(changes);
				Assert.Equal(ViewStyle.Standard, mdi.Manager.ViewStyleResolved);
				mdi.Manager.ViewStyle = ViewStyle.Office2007;
				Office2007ColorTable.ColorScheme = Office2007ColorScheme.Blue;

				Assert.Equal(new object[] { TabbedMdiPropertyIds.ViewStyle, TabbedMdiPropertyIds.ViewStyle }, changes);
			}
		}
	}
}
