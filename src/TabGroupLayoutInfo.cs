using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabbedMdi
{
	/// <summary>
	/// The saved form of a tab group tree: each group's orientation of its children, its extent and the names of its tabs' forms.
	/// </summary>
	[Serializable]
	internal class TabGroupLayoutInfo
	{
		public Orientation Orientation;
		public int Extent;
		public string[] FormNames;
		public TabGroupLayoutInfo[] TabGroups;
	}
}
