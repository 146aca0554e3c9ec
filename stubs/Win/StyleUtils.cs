// Stand-in for the framework's StyleUtils. The application styling library is not rebuilt here.

namespace Infragistics.Win
{
	/// <summary>Application style helpers.</summary>
	public static class StyleUtils
	{
		/// <summary>Drops a component's cached style values; this stand-in caches none, so there is nothing to drop.</summary>
		public static void DirtyCachedPropertyVals(object component)
		{
		}
	}
}
