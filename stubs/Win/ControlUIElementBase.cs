// Stand-in for the framework's ControlUIElementBase: the main element of a control.
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// The element that covers a whole control.
	/// </summary>
	public class ControlUIElementBase : UIElement
	{
		/// <summary>Creates the main element of a control.</summary>
		public ControlUIElementBase(Control control) : base(control)
		{
		}

		/// <summary>Creates the main element of a control that another control owns.</summary>
		public ControlUIElementBase(Control control, IUltraControl ultraControl) : base(control)
		{
		}
	}
}
