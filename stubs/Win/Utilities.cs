// Stand-in for the framework's Utilities: the appearance resolve helper.

namespace Infragistics.Win
{
	/// <summary>Appearance helpers.</summary>
	public static class Utilities
	{
		/// <summary>Whether a property is still requested and so should be set.</summary>
		public static bool ShouldSetAppearanceProperty(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppearancePropFlags prop)
		{
			return (requestedProps & prop) != 0;
		}
	}
}
