// Stand-in for the framework's AppearanceHolder: holds one appearance and passes its changes on.
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Holds an appearance and forwards its property changes.
	/// </summary>
	public class AppearanceHolder : SubObjectBase
	{
		private AppearanceBase appearance;

		/// <summary>The held appearance, created on first use.</summary>
		public AppearanceBase Appearance
		{
			get
			{
				if (null == this.appearance)
					this.Appearance = new AppearanceBase();

				return this.appearance;
			}
			set
			{
				if (null != this.appearance)
					this.appearance.SubObjectPropChanged -= this.NotifyPropChange;

				this.appearance = value;

				if (null != this.appearance)
					this.appearance.SubObjectPropChanged += this.NotifyPropChange;
			}
		}

		/// <summary>Whether an appearance is held.</summary>
		public bool HasAppearance { get { return null != this.appearance; } }

		/// <summary>The appearance whose changes this holder forwards.</summary>
		public AppearanceBase RootAppearance { get { return this.appearance; } }

		/// <summary>The shared appearances collection the appearance comes from; this stand-in has none.</summary>
		public object Collection { get { return null; } }

		/// <summary>Whether the held appearance has any property set.</summary>
		public bool ShouldSerialize()
		{
			return this.HasAppearance && this.appearance.ShouldSerialize();
		}

		/// <summary>Clears the held appearance's properties.</summary>
		public void Reset()
		{
			if (this.HasAppearance)
				this.appearance.Reset();
		}
	}
}
