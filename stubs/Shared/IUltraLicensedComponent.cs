// Stand-in for the framework's IUltraLicensedComponent.
namespace Infragistics.Shared
{
	/// <summary>
	/// A component that carries a licence.
	/// </summary>
	public interface IUltraLicensedComponent
	{
		/// <summary>The component's licence.</summary>
		UltraLicense License { get; }
	}
}
