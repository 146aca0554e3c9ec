/*
 * Exercises SplitterBarControl on its own, both with and without an owning manager. It checks the
 * drag event sequence and cancelling, painting, how appearance values are resolved, property
 * validation and notifications, and how crossings are stored relative to the bar. Mouse input is
 * fed through the Mdi helpers.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabbedMdi;
using Xunit;

namespace TabbedMdi.Tests
{
	public class SplitterBarTests
	{
		[Fact]
		public void DraggingRaisesDraggingMoveAndDragged()
		{
			using (Form form = new Form())
			{
				SplitterBarControl bar = new SplitterBarControl { Bounds = new Rectangle(100, 0, 4, 200) };
				form.Controls.Add(bar);
				form.Show();
				string log = string.Empty;
				bar.SplitterDragging += (s, e) => log += "dragging ";
				bar.SplitterMove += (s, e) => log += "move " + e.Distance + " ";
				bar.SplitterDragged += (s, e) => log += "dragged " + e.Distance;

				// The bar is vertical, so only x counts. The drag runs from 2 to -8, a distance of
				// -10, and the change in y is ignored.
				Mdi.Drag(bar, new Point(2, 10), new Point(-8, 40));

				Assert.Equal("dragging move -10 dragged -10", log);
				Assert.False(bar.IsDragging);
			}
		}

		[Fact]
		public void CancelledDragRaisesNoDragged()
		{
			using (Form form = new Form())
			using (UltraTabbedMdiManager owner = new UltraTabbedMdiManager())
			{
				SplitterBarControl bar = new SplitterBarControl(owner) { Orientation = Orientation.Horizontal, Bounds = new Rectangle(0, 100, 200, 4) };
				form.Controls.Add(bar);
				form.Show();
				bool cancel = true;
				int dragged = 0;
				// Cancelling in SplitterDragging stops the drag, so no SplitterDragged follows.
				bar.SplitterDragging += (s, e) => e.Cancel = cancel;
				bar.SplitterDragged += (s, e) => dragged++;

				Mdi.Drag(bar, new Point(2, 1), new Point(2, 30));
				cancel = false;
				Mdi.Call(bar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 2, 1, 0));
				Assert.True(bar.IsDragging);
				// A drag that has started and then ends through EndDrag(true) also raises no
				// SplitterDragged, as the count of zero shows.
				bar.EndDrag(true);

				Assert.False(bar.IsDragging);
				Assert.Equal(0, dragged);
			}
		}

		[Fact]
		public void BarPaintsItsAppearanceAndBorderWithOrWithoutOwner()
		{
			using (UltraTabbedMdiManager owner = new UltraTabbedMdiManager())
			{
				foreach (SplitterBarControl bar in new[] { new SplitterBarControl(), new SplitterBarControl(owner) })
				using (Bitmap bitmap = new Bitmap(20, 10))
				{
					bar.Size = bitmap.Size;
					bar.BorderStyle = UIElementBorderStyle.Solid;
					bar.Appearance.BackColor = Color.Red;
					bar.Appearance.BorderColor = Color.Blue;
					bar.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));

					// The 20x10 bitmap's centre at (10,5) shows the back colour. The left edge at
					// (0,5) shows the solid border.
					Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(10, 5).ToArgb());
					Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(0, 5).ToArgb());
				}
			}
		}

		[Fact]
		public void AppearanceResolvesCallbackThenAppearanceThenDefaults()
		{
			SplitterBarControl bar = new SplitterBarControl();
			bar.Appearance.BackColor = Color.Red;
			bar.Appearance.BorderColor = Color.Blue;
			// The callback is consulted first. It supplies a green back colour and clears that
			// flag, so the control's own red is never applied.
			bar.ResolveAppearanceCallback = (ref AppearanceData data, ref AppearancePropFlags flags) =>
			{
				data.BackColor = Color.Green;
				flags &= ~AppearancePropFlags.BackColor;
			};
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requested = AppearancePropFlags.BackColor | AppearancePropFlags.BorderColor | AppearancePropFlags.BorderColor3DBase;

			bar.ResolveAppearance(ref appearance, ref requested);

			Assert.Equal(Color.Green, appearance.BackColor);
			Assert.Equal(Color.Blue, appearance.BorderColor);
			// The 3D border base is not set anywhere, so it falls back to the resolved green back
			// colour. Every requested flag ends up cleared.
			Assert.Equal(Color.Green, appearance.BorderColor3DBase);
			Assert.Equal(0, (int)requested);
		}

		[Fact]
		public void PropertiesValidateNotifyAndOffsetIntersections()
		{
			SplitterBarControl bar = new SplitterBarControl { Bounds = new Rectangle(90, 50, 20, 4) };
			List<object> changes = new List<object>();
			bar.PropertyChanged += change => changes.Add(change.PropId);

			InvalidEnumArgumentException error = Assert.Throws<InvalidEnumArgumentException>(() => bar.Orientation = (Orientation)7);
			// An invalid orientation is rejected with a message that includes this resource
			// string.
			Assert.Contains(SR.GetString("LE_V2_Exception_8"), error.Message);
			Assert.Throws<InvalidEnumArgumentException>(() => bar.BorderStyle = (UIElementBorderStyle)70);

			Cursor cursor = bar.CurrentSplitterCursor;
			bar.Orientation = Orientation.Horizontal;
			// Changing orientation switches the cursor shown while hovering.
			Assert.NotSame(cursor, bar.CurrentSplitterCursor);
			bar.Appearance.BackColor = Color.Red;
			// A change inside the appearance is reported as one Appearance change.
			Assert.Equal(new object[] { SplitterBarPropertyIds.Orientation, SplitterBarPropertyIds.Appearance }, changes);

			bar.AddIntersection(new Rectangle(100, 40, 4, 200));
			// The crossing is moved into the bar's coordinates and clipped to its height. For x,
			// 100 - 90 = 10. For y, 40 - 50 = -10, which clips to 0, and the height clips to the
			// bar's 4.
			Assert.Equal(new Rectangle(10, 0, 4, 4), Assert.Single(bar.IntersectionList));

			AppearanceBase shared = new AppearanceBase();
			bar.Appearance = shared;
			// After Dispose the bar no longer listens to the shared appearance, so changing it
			// raises nothing.
			bar.Dispose();
			changes.Clear();
			shared.BackColor = Color.Blue;
			Assert.Empty(changes);
		}
	}
}
