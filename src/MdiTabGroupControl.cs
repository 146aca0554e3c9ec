/*
 * Draws one group's tab strip with headers laid out left to right, and activates the tab that is
 * pressed. A left press followed by movement past the system drag size starts a drag of the
 * MdiTab. A drop from another group asks the manager to move the tab here. Header rectangles are
 * cached in tabRects and rebuilt on demand. DirtyMetrics and OnResize discard the cache.
 * TabFromPoint and OnPaint rely on rectangle i belonging to Tabs[i].
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabbedMdi
{
	/// <summary>
	/// The tab strip of one tab group: a header for each tab, the selected one marked.
	/// </summary>
	[ToolboxItem(false)]
	public class MdiTabGroupControl : Control, IUltraControlElement
	{
		#region Private Vars

		private readonly UltraTabbedMdiManager manager;
		private readonly MdiTabGroup tabGroup;
		private readonly ControlUIElementBase controlUIElement;
		/// <summary>
		/// Null means stale. It must be discarded whenever tabs are added, removed or renamed, or
		/// OnPaint and TabFromPoint index the wrong tab or run past Tabs.
		/// </summary>
		private List<Rectangle> tabRects;
		/// <summary>
		/// Set only by a left press and cleared on release or once a drag begins, so only one drag
		/// starts per press.
		/// </summary>
		private MdiTab dragTab;
		private Point dragStart;

		#endregion //Private Vars

		#region Constructor

		internal MdiTabGroupControl(UltraTabbedMdiManager manager, MdiTabGroup tabGroup)
		{
			this.manager = manager;
			this.tabGroup = tabGroup;
			this.controlUIElement = new ControlUIElementBase(this);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.Selectable, false);
			// Every group's strip shows the manager's single shared menu.
			this.ContextMenu = manager.TabContextMenuManager.ContextMenu;
		}

		#endregion //Constructor

		#region Properties

		UIElement IUltraControlElement.MainUIElement { get { return this.controlUIElement; } }

		private List<Rectangle> TabRects
		{
			get
			{
				if (null == this.tabRects)
				{
					this.tabRects = new List<Rectangle>();
					// Worked example: a tab whose text measures 40 px and that has an icon is 40 +
					// 12 + 20 = 72 wide, so the next header starts at 2 + 72 = 74.
					int x = 2;

					foreach (MdiTab tab in this.tabGroup.Tabs)
					{
						int width = TextRenderer.MeasureText(tab.TextResolved, this.Font).Width + 12;

						if (null != tab.GetResolvedImage())
							width += 20;

						// Each header spans from y = 2 to the bottom of the control, so the cache
						// depends on Height.
						this.tabRects.Add(new Rectangle(x, 2, width, this.Height - 2));
						x += width;
					}
				}

				return this.tabRects;
			}
		}

		#endregion //Properties

		#region Methods

		internal void DirtyMetrics()
		{
			this.tabRects = null;
			this.Invalidate();
		}

		internal MdiTab TabFromPoint(Point clientPoint)
		{
			List<Rectangle> rects = this.TabRects;

			for (int i = 0; i < rects.Count; i++)
			{
				if (rects[i].Contains(clientPoint))
					return this.tabGroup.Tabs[i];
			}

			return null;
		}

		internal bool CanDropTab(MdiTab tab)
		{
			// A tab is accepted only when it comes from another group, its drag style allows
			// crossing groups, and this group allows drops.
			return null != tab &&
				tab.TabGroup != this.tabGroup &&
				tab.SettingsResolved.AllowDrag == MdiTabDragStyle.WithinAndAcrossGroups &&
				this.tabGroup.SettingsResolved.AllowDrop;
		}

		#endregion //Methods

		#region Overrides

		/// <summary>
		/// Draws the tab headers.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			bool office2007 = this.manager.ViewStyleResolved == ViewStyle.Office2007;
			e.Graphics.Clear(office2007 ? Office2007ColorTable.TabAreaBackColor : SystemColors.Control);

			List<Rectangle> rects = this.TabRects;

			for (int i = 0; i < rects.Count; i++)
			{
				MdiTab tab = this.tabGroup.Tabs[i];
				Rectangle rect = rects[i];
				// The 6 px text inset, plus the 20 px added when there is an icon, matches the
				// extra width reserved in TabRects.
				Rectangle textRect = Rectangle.FromLTRB(rect.Left + 6, rect.Top, rect.Right, rect.Bottom);

				if (tab == this.tabGroup.SelectedTab)
				{
					e.Graphics.FillRectangle(office2007 ? Brushes.White : SystemBrushes.Window, rect);
					ControlPaint.DrawBorder(e.Graphics, rect, SystemColors.ControlDark, ButtonBorderStyle.Solid);
				}

				Image image = tab.GetResolvedImage();

				if (null != image)
				{
					// Centers the 16 px icon vertically; for example, a header 22 px tall puts it
					// 3 px below the top.
					e.Graphics.DrawImage(image, rect.Left + 4, rect.Top + (rect.Height - 16) / 2, 16, 16);
					textRect.X += 20;
				}

				TextRenderer.DrawText(e.Graphics, tab.TextResolved, this.Font, textRect, SystemColors.ControlText,
					TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
			}
		}

		/// <summary>
		/// Measures the headers again for the new height.
		/// </summary>
		protected override void OnResize(System.EventArgs e)
		{
			base.OnResize(e);
			// No Invalidate is needed because ResizeRedraw already repaints; the cache is dropped
			// only so that headers take the new height.
			this.tabRects = null;
		}

		/// <summary>
		/// Activates the tab under the mouse and remembers it for a drag.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			MdiTab tab = this.TabFromPoint(e.Location);

			if (null != tab && tab.CanActivate)
				tab.Activate();

			// dragStart is recorded on every press, but only a left press arms a drag.
			this.dragTab = e.Button == MouseButtons.Left ? tab : null;
			this.dragStart = e.Location;
		}

		/// <summary>
		/// Starts dragging the pressed tab once the mouse moved far enough.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			Size dragSize = SystemInformation.DragSize;

			// The drag begins once movement reaches the system drag size on either axis; with a 4
			// by 4 size, a move of 3,3 waits and a move of 4,0 starts it.
			if (null == this.dragTab ||
				(System.Math.Abs(e.X - this.dragStart.X) < dragSize.Width && System.Math.Abs(e.Y - this.dragStart.Y) < dragSize.Height))
				return;

			MdiTab tab = this.dragTab;
			// Cleared before DoDragDrop, which blocks until the drop ends, so later moves cannot
			// start a second drag.
			this.dragTab = null;
			this.DoDragDrop(tab, DragDropEffects.Move);
		}

		/// <summary>
		/// Forgets the pressed tab.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			this.dragTab = null;
		}

		/// <summary>
		/// Allows a move when the dragged tab may go into this group.
		/// </summary>
		protected override void OnDragOver(DragEventArgs e)
		{
			base.OnDragOver(e);
			// Data that is not an MdiTab gives null, which CanDropTab rejects.
			e.Effect = this.CanDropTab(e.Data.GetData(typeof(MdiTab)) as MdiTab) ? DragDropEffects.Move : DragDropEffects.None;
		}

		/// <summary>
		/// Moves the dropped tab into this group.
		/// </summary>
		protected override void OnDragDrop(DragEventArgs e)
		{
			base.OnDragDrop(e);

			MdiTab tab = e.Data.GetData(typeof(MdiTab)) as MdiTab;

			// Checked again because the tab or the group's settings may have changed since the
			// last DragOver.
			if (!this.CanDropTab(tab))
				return;

			this.manager.MoveToGroup(tab, this.tabGroup);

			if (tab.CanActivate)
				tab.Activate();
		}

		#endregion //Overrides
	}
}
