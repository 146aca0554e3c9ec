// Stand-in for the framework's ILayoutItem interface.
using System.Drawing;

namespace Infragistics.Win.Layout
{
	/// <summary>An item a layout places.</summary>
	public interface ILayoutItem
	{
		/// <summary>Whether the item takes space.</summary>
		bool IsVisible { get; }

		/// <summary>The smallest size of the item.</summary>
		Size MinimumSize { get; }

		/// <summary>The size the item wants.</summary>
		Size PreferredSize { get; }
	}
}
