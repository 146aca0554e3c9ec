// Stand-in for the framework's licence type. No licence provider or key exists in this project:
// the component's licence field stays null.
namespace Infragistics.Shared
{
	/// <summary>
	/// The licence of a licensed component.
	/// </summary>
	public abstract class UltraLicense : System.ComponentModel.License
	{
	}
}
