using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;
using System.Text;
using System.Xml;

namespace Infragistics.Win.UltraWinTabbedMdi
{
	public partial class UltraTabbedMdiManager
	{
		#region Private Vars

		private SaveSettingsFormat saveSettingsFormat;
		private string settingsKey = string.Empty;
		private bool saveSettings;
		private UltraTabbedMdiManagerSettings settings;

		#endregion //Private Vars

		#region Properties

		/// <summary>
		/// The key under which the layout is saved; managers with different keys keep separate layouts.
		/// </summary>
		public string SettingsKey
		{
			get { return this.settingsKey; }
			set
			{
				this.settingsKey = value;
				this.settings = null;
			}
		}

		/// <summary>
		/// Whether the layout is saved when the MDI parent form closes.
		/// </summary>
		public bool SaveSettings { get { return this.saveSettings; } set { this.saveSettings = value; } }

		/// <summary>
		/// The format in which the layout is saved and first loaded.
		/// </summary>
		public SaveSettingsFormat SaveSettingsFormat { get { return this.saveSettingsFormat; } set { this.saveSettingsFormat = value; } }

		private UltraTabbedMdiManagerSettings Settings
		{
			get
			{
				if (null == this.settings)
					this.settings = new UltraTabbedMdiManagerSettings(this.settingsKey);

				return this.settings;
			}
		}

		#endregion //Properties

		#region Save, Reset and Load

		/// <summary>
		/// Saves the tab group layout in the SaveSettingsFormat format.
		/// </summary>
		public void SaveComponentSettings()
		{
			bool xml = this.saveSettingsFormat == SaveSettingsFormat.Xml;

			using (MemoryStream stream = new MemoryStream())
			{
				CreateFormatter(xml).Serialize(stream, CreateLayoutInfo(this.TabGroups, null));
				this.Settings.BinaryLayout = xml ? null : Convert.ToBase64String(stream.ToArray());
				this.Settings.XmlLayout = xml ? Encoding.UTF8.GetString(stream.ToArray()) : null;
			}

			this.Settings.Save();
		}

		/// <summary>
		/// Clears the saved layout.
		/// </summary>
		public void ResetComponentSettings()
		{
			this.Settings.BinaryLayout = null;
			this.Settings.XmlLayout = null;
			this.Settings.Save();
		}

		/// <summary>
		/// Restores the layout saved in binary form; false when none is saved or it can't be read.
		/// </summary>
		public bool LoadComponentSettingsFromBinary()
		{
			this.Settings.Reload();
			string data = this.Settings.BinaryLayout;

			return !string.IsNullOrEmpty(data) && this.LoadLayout(false, data);
		}

		/// <summary>
		/// Restores the layout saved in XML form; false when none is saved or it can't be read.
		/// </summary>
		public bool LoadComponentSettingsFromXml()
		{
			this.Settings.Reload();
			string data = this.Settings.XmlLayout;

			return !string.IsNullOrEmpty(data) && this.LoadLayout(true, data);
		}

		private static IFormatter CreateFormatter(bool xml)
		{
			return xml ? (IFormatter)new SoapFormatter() : new BinaryFormatter();
		}

		private bool LoadLayout(bool xml, string data)
		{
			TabGroupLayoutInfo layout;

			try
			{
				using (MemoryStream stream = new MemoryStream(xml ? Encoding.UTF8.GetBytes(data) : Convert.FromBase64String(data)))
					layout = CreateFormatter(xml).Deserialize(stream) as TabGroupLayoutInfo;
			}
			catch (Exception ex) when (ex is SerializationException || ex is FormatException || ex is XmlException)
			{
				return false;
			}

			if (null == layout)
				return false;

			this.RestoreLayout(layout);
			return true;
		}

		#endregion //Save, Reset and Load

		#region Layout Info

		private static TabGroupLayoutInfo CreateLayoutInfo(MdiTabGroupsCollection tabGroups, MdiTabGroup owner)
		{
			TabGroupLayoutInfo layout = new TabGroupLayoutInfo();
			layout.Orientation = tabGroups.Orientation;
			layout.Extent = null == owner ? 0 : owner.Extent;
			layout.FormNames = new string[null == owner ? 0 : owner.Tabs.Count];
			layout.TabGroups = new TabGroupLayoutInfo[tabGroups.Count];

			for (int i = 0; i < layout.FormNames.Length; i++)
				layout.FormNames[i] = owner.Tabs[i].Form.Name;

			for (int i = 0; i < tabGroups.Count; i++)
				layout.TabGroups[i] = CreateLayoutInfo(tabGroups[i].TabGroups, tabGroups[i]);

			return layout;
		}

		/// <summary>
		/// Rebuilds the group tree from a saved layout and moves each open form's tab to its saved group; other tabs go to the first group, and empty groups are removed.
		/// </summary>
		private void RestoreLayout(TabGroupLayoutInfo layout)
		{
			List<MdiTab> tabs = this.AllTabs;
			Dictionary<string, MdiTab> tabsByName = new Dictionary<string, MdiTab>();

			foreach (MdiTab tab in tabs)
			{
				tabsByName[tab.Form.Name] = tab;
				tab.TabGroup.Tabs.Remove(tab);
			}

			this.tabGroups = new MdiTabGroupsCollection(null);
			this.RestoreTabGroups(this.tabGroups, layout, tabsByName);

			MdiTabGroup[] leafGroups = this.TabGroups.GetNestedTabGroups(true);

			foreach (MdiTab tab in tabs)
			{
				if (null == tab.TabGroup)
					this.GetTabGroupForNewTab().Tabs.Add(tab);
			}

			foreach (MdiTabGroup tabGroup in leafGroups)
			{
				if (0 == tabGroup.Tabs.Count)
					this.RemoveTabGroup(tabGroup);
			}

			if (null != this.activeTab)
				this.activeTab.TabGroup.SelectedTab = this.activeTab;

			this.DirtyTabGroups(MdiTabGroup.TabManagerChangeType.AllMetrics);
		}

		private void RestoreTabGroups(MdiTabGroupsCollection tabGroups, TabGroupLayoutInfo layout, Dictionary<string, MdiTab> tabsByName)
		{
			tabGroups.Orientation = layout.Orientation;

			foreach (TabGroupLayoutInfo childLayout in layout.TabGroups)
			{
				MdiTabGroup tabGroup = new MdiTabGroup(this);
				tabGroup.Extent = childLayout.Extent;
				tabGroups.Insert(tabGroups.Count, tabGroup);
				this.RestoreTabGroups(tabGroup.TabGroups, childLayout, tabsByName);

				foreach (string formName in childLayout.FormNames)
				{
					MdiTab tab;

					if (tabsByName.TryGetValue(formName, out tab) && null == tab.TabGroup)
						tabGroup.Tabs.Add(tab);
				}
			}
		}

		#endregion //Layout Info
	}
}
