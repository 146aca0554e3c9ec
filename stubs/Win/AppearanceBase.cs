// Stand-in for the framework's AppearanceBase: an appearance that holds the colours set on it
// and merges them into a resolve.
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// A set of appearance properties; a colour left Empty is not set.
	/// </summary>
	public class AppearanceBase : SubObjectBase
	{
		private Color backColor = Color.Empty;
		private Color borderColor = Color.Empty;
		private Color borderColor3DBase = Color.Empty;

		/// <summary>The back colour.</summary>
		public Color BackColor
		{
			get { return this.backColor; }
			set { this.SetColor(ref this.backColor, value, AppearancePropFlags.BackColor); }
		}

		/// <summary>The flat border colour.</summary>
		public Color BorderColor
		{
			get { return this.borderColor; }
			set { this.SetColor(ref this.borderColor, value, AppearancePropFlags.BorderColor); }
		}

		/// <summary>The base colour of 3D borders.</summary>
		public Color BorderColor3DBase
		{
			get { return this.borderColor3DBase; }
			set { this.SetColor(ref this.borderColor3DBase, value, AppearancePropFlags.BorderColor3DBase); }
		}

		/// <summary>Copies each requested property that is set here into data and marks it resolved.</summary>
		public void MergeData(ref AppearanceData data, ref AppearancePropFlags requestedProps)
		{
			MergeColor(ref data.BackColor, this.backColor, AppearancePropFlags.BackColor, ref requestedProps);
			MergeColor(ref data.BorderColor, this.borderColor, AppearancePropFlags.BorderColor, ref requestedProps);
			MergeColor(ref data.BorderColor3DBase, this.borderColor3DBase, AppearancePropFlags.BorderColor3DBase, ref requestedProps);
		}

		internal bool ShouldSerialize()
		{
			return !this.backColor.IsEmpty || !this.borderColor.IsEmpty || !this.borderColor3DBase.IsEmpty;
		}

		internal void Reset()
		{
			this.backColor = this.borderColor = this.borderColor3DBase = Color.Empty;
		}

		private void SetColor(ref Color field, Color value, AppearancePropFlags propId)
		{
			if (field == value)
				return;

			field = value;
			this.NotifyPropChange(propId);
		}

		private static void MergeColor(ref Color target, Color value, AppearancePropFlags prop, ref AppearancePropFlags requestedProps)
		{
			if ((requestedProps & prop) == 0 || value.IsEmpty)
				return;

			target = value;
			requestedProps &= ~prop;
		}
	}
}
