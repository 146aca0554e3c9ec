// Stand-in for the framework's DrawUtility: colour and border helpers.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>Drawing helpers.</summary>
	public static class DrawUtility
	{
		/// <summary>A darker shade of a colour.</summary>
		public static Color Dark(Color color)
		{
			return ControlPaint.Dark(color);
		}

		/// <summary>The width of each requested side of a border in the given style.</summary>
		public static Padding CalculateBorderWidths(UIElementBorderStyle borderStyle, Border3DSide sides)
		{
			int width = borderStyle == UIElementBorderStyle.Default || borderStyle == UIElementBorderStyle.None ? 0 : 1;

			return new Padding(
				(sides & Border3DSide.Left) != 0 ? width : 0,
				(sides & Border3DSide.Top) != 0 ? width : 0,
				(sides & Border3DSide.Right) != 0 ? width : 0,
				(sides & Border3DSide.Bottom) != 0 ? width : 0);
		}
	}
}
