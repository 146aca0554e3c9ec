// Stand-in for the framework's UltraControlBase: a control that paints and takes mouse input
// through its control element, and reports its property changes.
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// A control drawn by its control UI element.
	/// </summary>
	public abstract class UltraControlBase : Control, IUltraControl, IUltraControlElement
	{
		private int updateCount;
		private AlphaBlendMode alphaBlendMode;

		/// <summary>Raised when a property of the control changes.</summary>
		public event SubObjectPropChangeEventHandler PropertyChanged;

		/// <summary>The element that draws the control.</summary>
		protected abstract ControlUIElementBase ControlUIElement { get; }

		/// <summary>Whether painting is suspended.</summary>
		public bool IsUpdating { get { return this.updateCount > 0; } }

		/// <summary>How translucent colours are drawn.</summary>
		public AlphaBlendMode AlphaBlendMode
		{
			get { return this.alphaBlendMode; }
			set { this.alphaBlendMode = value; }
		}

		UIElement IUltraControlElement.MainUIElement { get { return this.ControlUIElement; } }

		/// <summary>Suspends painting until EndUpdate.</summary>
		public void BeginUpdate()
		{
			this.updateCount++;
		}

		/// <summary>Resumes painting.</summary>
		public void EndUpdate()
		{
			this.updateCount--;
			this.Invalidate();
		}

		/// <summary>Raises PropertyChanged for a property of this control.</summary>
		protected void NotifyPropChange(object propId)
		{
			this.NotifyPropChange(propId, null);
		}

		/// <summary>Raises PropertyChanged for a property changed by another change.</summary>
		protected void NotifyPropChange(object propId, PropChangeInfo trigger)
		{
			SubObjectPropChangeEventHandler handler = this.PropertyChanged;

			if (null != handler)
				handler(new PropChangeInfo(this, propId, trigger));
		}

		/// <summary>Draws the control through its element.</summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			this.ControlUIElement.Draw(e.Graphics, e.ClipRectangle, true, this.AlphaBlendMode);
		}

		/// <summary>Passes the press to the element.</summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			this.ControlUIElement.OnMouseDown(e);
		}

		/// <summary>Passes the move to the element.</summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			this.ControlUIElement.OnMouseMove(e);
		}

		/// <summary>Passes the release to the element.</summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			this.ControlUIElement.OnMouseUp(e);
		}
	}
}
