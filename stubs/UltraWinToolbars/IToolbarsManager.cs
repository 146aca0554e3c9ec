// Stand-in for the framework's IToolbarsManager interface.

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>A toolbars manager that works beside a tabbed MDI manager; no toolbars manager is rebuilt here.</summary>
	public interface IToolbarsManager
	{
	}
}
