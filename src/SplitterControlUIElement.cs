using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabbedMdi
{
	/// <summary>
	/// The element that draws a SplitterBarControl and drags it.
	/// </summary>
	public class SplitterControlUIElement : ControlUIElementBase
	{
		#region Private Vars

		private readonly SplitterBarControl splitterBar;
		private bool isDragging;
		private Point dragStart;
		private Point dragPoint;

		#endregion //Private Vars

		#region Constructors

		/// <summary>
		/// Creates the element of a bar that has no owner.
		/// </summary>
		public SplitterControlUIElement(SplitterBarControl splitterBar) : base(splitterBar)
		{
			this.splitterBar = splitterBar;
		}

		/// <summary>
		/// Creates the element of a bar that an owner created.
		/// </summary>
		public SplitterControlUIElement(SplitterBarControl splitterBar, IUltraControl ultraControl) : base(splitterBar, ultraControl)
		{
			this.splitterBar = splitterBar;
		}

		#endregion //Constructors

		#region Dragging

		/// <summary>
		/// Whether the bar is being dragged.
		/// </summary>
		public bool IsDragging { get { return this.isDragging; } }

		private int DragDistance
		{
			get
			{
				return this.splitterBar.Orientation == Orientation.Vertical
					? this.dragPoint.X - this.dragStart.X
					: this.dragPoint.Y - this.dragStart.Y;
			}
		}

		/// <summary>
		/// Begins a drag at a screen point unless a SplitterDragging handler cancels it.
		/// </summary>
		public void StartDrag(Point point)
		{
			if (this.isDragging)
				return;

			CancelEventArgs e = new CancelEventArgs();
			this.splitterBar.InvokeEvent(SplitterBarEventIds.SplitterDragging, e);

			if (e.Cancel)
				return;

			this.isDragging = true;
			this.dragStart = this.dragPoint = point;
			this.splitterBar.Capture = true;
		}

		/// <summary>
		/// Ends the drag, raising SplitterDragged unless it is cancelled.
		/// </summary>
		public void EndDrag(bool cancel)
		{
			if (!this.isDragging)
				return;

			this.isDragging = false;
			this.splitterBar.Capture = false;

			if (!cancel)
				this.splitterBar.InvokeEvent(SplitterBarEventIds.SplitterDragged, new SplitterDraggedEventArgs(this.DragDistance));
		}

		/// <summary>
		/// Starts a drag on a left press.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
				this.StartDrag(this.splitterBar.PointToScreen(e.Location));
		}

		/// <summary>
		/// Shows the splitter cursor and reports the move of a drag.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			this.splitterBar.Cursor = this.splitterBar.CurrentSplitterCursor;

			if (!this.isDragging)
				return;

			this.dragPoint = this.splitterBar.PointToScreen(e.Location);
			this.splitterBar.InvokeEvent(SplitterBarEventIds.SplitterMove, new SplitterMoveEventArgs(this.DragDistance));
		}

		/// <summary>
		/// Ends a drag where the button is released.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (!this.isDragging)
				return;

			this.dragPoint = this.splitterBar.PointToScreen(e.Location);
			this.EndDrag(false);
		}

		#endregion //Dragging

		#region DrawElement

		/// <summary>
		/// Fills the bar with its resolved back colour, draws the border its style asks for and keeps the intersections clear.
		/// </summary>
		protected override void DrawElement(Graphics graphics)
		{
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.BackColor | AppearancePropFlags.BorderColor | AppearancePropFlags.BorderColor3DBase;
			this.splitterBar.ResolveAppearance(ref appearance, ref requestedProps);

			Border3DSide sides = Border3DSide.All;

			if (this.splitterBar.SuppressLeadingEdge)
				sides &= this.splitterBar.Orientation == Orientation.Vertical ? ~Border3DSide.Left : ~Border3DSide.Top;

			UIElementBorderStyle borderStyle = this.splitterBar.BorderStyle;
			Padding widths = DrawUtility.CalculateBorderWidths(borderStyle, sides);
			Color topLeft = appearance.BorderColor;
			Color bottomRight = appearance.BorderColor;
			ButtonBorderStyle lineStyle = ButtonBorderStyle.Solid;

			switch (borderStyle)
			{
				case UIElementBorderStyle.Dotted:
					lineStyle = ButtonBorderStyle.Dotted;
					break;
				case UIElementBorderStyle.Dashed:
					lineStyle = ButtonBorderStyle.Dashed;
					break;
				case UIElementBorderStyle.Inset:
					topLeft = ControlPaint.Dark(appearance.BorderColor3DBase);
					bottomRight = ControlPaint.LightLight(appearance.BorderColor3DBase);
					break;
				case UIElementBorderStyle.Raised:
					topLeft = ControlPaint.LightLight(appearance.BorderColor3DBase);
					bottomRight = ControlPaint.Dark(appearance.BorderColor3DBase);
					break;
			}

			using (SolidBrush brush = new SolidBrush(appearance.BackColor))
			{
				graphics.FillRectangle(brush, this.Rect);

				if (widths != Padding.Empty)
				{
					ControlPaint.DrawBorder(graphics, this.Rect,
						topLeft, widths.Left, lineStyle, topLeft, widths.Top, lineStyle,
						bottomRight, widths.Right, lineStyle, bottomRight, widths.Bottom, lineStyle);
				}

				foreach (Rectangle intersection in this.splitterBar.IntersectionList)
					graphics.FillRectangle(brush, intersection);
			}
		}

		#endregion //DrawElement
	}
}
