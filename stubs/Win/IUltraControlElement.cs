// Stand-in for the framework's IUltraControlElement interface.

namespace Infragistics.Win
{
	/// <summary>A control drawn by a main UI element.</summary>
	public interface IUltraControlElement
	{
		/// <summary>The element that draws the control.</summary>
		UIElement MainUIElement { get; }
	}
}
