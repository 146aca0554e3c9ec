using System.Configuration;

namespace Infragistics.Win.UltraWinTabbedMdi
{
	/// <summary>
	/// The saved layout of a manager, stored under its SettingsKey.
	/// </summary>
	internal class UltraTabbedMdiManagerSettings : ApplicationSettingsBase
	{
		internal UltraTabbedMdiManagerSettings(string settingsKey) : base(settingsKey)
		{
		}

		/// <summary>
		/// The layout in binary form, base-64 encoded, or null.
		/// </summary>
		[UserScopedSetting]
		public string BinaryLayout
		{
			get { return (string)this["BinaryLayout"]; }
			set { this["BinaryLayout"] = value; }
		}

		/// <summary>
		/// The layout in SOAP XML form, or null.
		/// </summary>
		[UserScopedSetting]
		public string XmlLayout
		{
			get { return (string)this["XmlLayout"]; }
			set { this["XmlLayout"] = value; }
		}
	}
}
