using System.Resources;

namespace Infragistics.Shared
{
	/// <summary>
	/// The string resources of this assembly.
	/// </summary>
	internal static class SR
	{
		private static readonly ResourceManager resources = new ResourceManager("Infragistics.Win.UltraWinTabbedMdi.Strings", typeof(SR).Assembly);

		/// <summary>
		/// The string stored under a key.
		/// </summary>
		public static string GetString(string name)
		{
			return resources.GetString(name);
		}
	}
}
