// Stand-in for the framework's UltraComponentControlManagerBase: a component that manages
// controls and reports its property changes.
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// A component that creates and manages controls.
	/// </summary>
	public abstract class UltraComponentControlManagerBase : Component, IUltraControl
	{
		private int updateCount;
		private AlphaBlendMode alphaBlendMode;

		/// <summary>Raised when a property of the component changes.</summary>
		public event SubObjectPropChangeEventHandler PropertyChanged;

		/// <summary>Whether painting of the managed controls is suspended.</summary>
		public bool IsUpdating { get { return this.updateCount > 0; } }

		/// <summary>How the managed controls draw translucent colours.</summary>
		public AlphaBlendMode AlphaBlendMode
		{
			get { return this.alphaBlendMode; }
			set { this.alphaBlendMode = value; }
		}

		/// <summary>Suspends painting until EndUpdate.</summary>
		public void BeginUpdate()
		{
			this.updateCount++;
		}

		/// <summary>Resumes painting.</summary>
		public void EndUpdate()
		{
			this.updateCount--;
		}

		/// <summary>Raises PropertyChanged for a property of this component.</summary>
		protected void NotifyPropChange(object propId)
		{
			SubObjectPropChangeEventHandler handler = this.PropertyChanged;

			if (null != handler)
				handler(new PropChangeInfo(this, propId, null));
		}

		/// <summary>Called when initialization begins.</summary>
		protected virtual void OnBeginInit()
		{
		}

		/// <summary>Called when initialization ends.</summary>
		protected virtual void OnEndInit()
		{
		}
	}
}
