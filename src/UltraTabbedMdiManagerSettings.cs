using System.Configuration;

namespace Infragistics.Win.UltraWinTabbedMdi
{
	/// <summary>
	/// The saved layout of a manager, stored under setting names that end in its SettingsKey, so that managers with different keys keep separate layouts.
	/// </summary>
	internal class UltraTabbedMdiManagerSettings : ApplicationSettingsBase
	{
		private readonly string binaryLayoutName;
		private readonly string xmlLayoutName;

		internal UltraTabbedMdiManagerSettings(string settingsKey) : base(settingsKey)
		{
			LocalFileSettingsProvider provider = new LocalFileSettingsProvider();
			provider.Initialize(null, null);
			this.Providers.Add(provider);
			this.binaryLayoutName = this.AddLayoutProperty("BinaryLayout" + settingsKey, provider);
			this.xmlLayoutName = this.AddLayoutProperty("XmlLayout" + settingsKey, provider);
		}

		/// <summary>
		/// The layout in binary form, base-64 encoded, or null.
		/// </summary>
		public string BinaryLayout
		{
			get { return (string)this[this.binaryLayoutName]; }
			set { this[this.binaryLayoutName] = value; }
		}

		/// <summary>
		/// The layout in SOAP XML form, or null.
		/// </summary>
		public string XmlLayout
		{
			get { return (string)this[this.xmlLayoutName]; }
			set { this[this.xmlLayoutName] = value; }
		}

		private string AddLayoutProperty(string name, SettingsProvider provider)
		{
			SettingsProperty property = new SettingsProperty(name, typeof(string), provider, false, null, SettingsSerializeAs.String, new SettingsAttributeDictionary(), false, false);
			property.Attributes.Add(typeof(UserScopedSettingAttribute), new UserScopedSettingAttribute());
			this.Properties.Add(property);
			return name;
		}
	}
}
