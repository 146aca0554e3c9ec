// Stand-in for the framework's UIElement: the part of a control that draws it and takes its
// mouse input.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Draws a control's client area and takes its mouse input.
	/// </summary>
	public abstract class UIElement
	{
		private readonly Control control;
		private bool isDrawing;

		/// <summary>Creates the element of a control.</summary>
		protected UIElement(Control control)
		{
			this.control = control;
		}

		/// <summary>The control the element draws.</summary>
		public Control Control { get { return this.control; } }

		/// <summary>The element's rectangle in the control's client coordinates.</summary>
		public Rectangle Rect { get { return this.control.ClientRectangle; } }

		/// <summary>Whether the element is drawing now.</summary>
		public bool IsDrawing { get { return this.isDrawing; } }

		/// <summary>Marks the element for a new layout, repainting it when invalidate is true.</summary>
		public void DirtyChildElements(bool invalidate)
		{
			if (invalidate)
				this.control.Invalidate();
		}

		/// <summary>Repaints the element.</summary>
		public void Invalidate(bool invalidateChildren)
		{
			this.control.Invalidate(invalidateChildren);
		}

		/// <summary>Draws the element into graphics, clipped to invalidRect.</summary>
		public void Draw(Graphics graphics, Rectangle invalidRect, bool eraseBackground, AlphaBlendMode alphaBlendMode)
		{
			if (this.isDrawing)
				return;

			this.isDrawing = true;
			try
			{
				graphics.SetClip(invalidRect);
				graphics.CompositingMode = alphaBlendMode == AlphaBlendMode.Disabled ? CompositingMode.SourceCopy : CompositingMode.SourceOver;

				if (eraseBackground)
				{
					using (SolidBrush brush = new SolidBrush(this.control.BackColor))
						graphics.FillRectangle(brush, invalidRect);
				}

				this.DrawElement(graphics);
			}
			finally
			{
				this.isDrawing = false;
			}
		}

		/// <summary>Draws what the element shows.</summary>
		protected virtual void DrawElement(Graphics graphics)
		{
		}

		/// <summary>Takes a mouse button press.</summary>
		protected internal virtual void OnMouseDown(MouseEventArgs e)
		{
		}

		/// <summary>Takes a mouse move.</summary>
		protected internal virtual void OnMouseMove(MouseEventArgs e)
		{
		}

		/// <summary>Takes a mouse button release.</summary>
		protected internal virtual void OnMouseUp(MouseEventArgs e)
		{
		}
	}
}
