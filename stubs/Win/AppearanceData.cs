// Stand-in for the framework's AppearanceData: the resolved appearance values.
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// The values of a resolved appearance.
	/// </summary>
	public struct AppearanceData
	{
		/// <summary>The back colour.</summary>
		public Color BackColor;

		/// <summary>The flat border colour.</summary>
		public Color BorderColor;

		/// <summary>The base colour of 3D borders.</summary>
		public Color BorderColor3DBase;
	}
}
