// Stand-in for the framework's IImageListProvider interface.
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>Provides an image list.</summary>
	public interface IImageListProvider
	{
		/// <summary>The image list.</summary>
		ImageList ImageList { get; }
	}
}
