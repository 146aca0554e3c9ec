// Stand-in for the framework's Office 2007 colour table: the colours of the scheme in effect and
// the notice of a scheme change.
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>The colours of the Office 2007 look and the notice of a scheme change.</summary>
	public static class Office2007ColorTable
	{
		private static Office2007ColorScheme colorScheme;

		/// <summary>Raised after ColorScheme changed.</summary>
		public static event System.EventHandler ColorSchemeChanged;

		/// <summary>The colour scheme in effect.</summary>
		public static Office2007ColorScheme ColorScheme
		{
			get { return colorScheme; }
			set
			{
				if (colorScheme == value)
					return;

				colorScheme = value;

				if (null != ColorSchemeChanged)
					ColorSchemeChanged(null, System.EventArgs.Empty);
			}
		}

		/// <summary>The back colour of a tab area in the current scheme.</summary>
		public static Color TabAreaBackColor
		{
			get
			{
				switch (colorScheme)
				{
					case Office2007ColorScheme.Black:
						return Color.FromArgb(83, 83, 83);
					case Office2007ColorScheme.Silver:
						return Color.FromArgb(208, 212, 221);
					default:
						return Color.FromArgb(191, 219, 255);
				}
			}
		}
	}
}
