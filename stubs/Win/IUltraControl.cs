// Stand-in for the framework's IUltraControl interface.

namespace Infragistics.Win
{
	/// <summary>A control or component that owns framework controls.</summary>
	public interface IUltraControl
	{
	}
}
