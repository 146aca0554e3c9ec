// Stand-in for the framework's design-time About dialog editor. The designer host is not
// rebuilt here, so this editor edits nothing.
using System.Drawing.Design;

namespace Infragistics.Shared
{
	/// <summary>
	/// The design-time editor of the About property.
	/// </summary>
	public class AboutDialogEditor : UITypeEditor
	{
	}
}
