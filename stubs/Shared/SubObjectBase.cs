// Stand-in for the framework's SubObjectBase: the base of the sub objects that tell their
// listeners about property changes and about their disposal.
using System;

namespace Infragistics.Shared
{
	/// <summary>
	/// Base class of the sub objects that report property changes and disposal.
	/// </summary>
	public abstract class SubObjectBase : IDisposable
	{
		/// <summary>Raised when a property of this object changes.</summary>
		public event SubObjectPropChangeEventHandler SubObjectPropChanged;

		/// <summary>Raised when this object is disposed.</summary>
		public event SubObjectDisposedEventHandler SubObjectDisposed;

		/// <summary>Raises SubObjectPropChanged for a property of this object.</summary>
		protected void NotifyPropChange(object propId)
		{
			this.NotifyPropChange(new PropChangeInfo(this, propId, null));
		}

		/// <summary>Raises SubObjectPropChanged with the given change.</summary>
		protected void NotifyPropChange(PropChangeInfo propChangeInfo)
		{
			SubObjectPropChangeEventHandler handler = this.SubObjectPropChanged;

			if (null != handler)
				handler(propChangeInfo);
		}

		/// <summary>Releases the object and raises SubObjectDisposed.</summary>
		public virtual void Dispose()
		{
			SubObjectDisposedEventHandler handler = this.SubObjectDisposed;

			if (null != handler)
				handler(this);
		}
	}
}
