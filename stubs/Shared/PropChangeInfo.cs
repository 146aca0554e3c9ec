// Stand-in for the framework's PropChangeInfo: which object changed which property, and the
// change that caused it.
namespace Infragistics.Shared
{
	/// <summary>
	/// Describes a property change.
	/// </summary>
	public class PropChangeInfo
	{
		private readonly object source;
		private readonly object propId;
		private readonly PropChangeInfo trigger;

		/// <summary>Creates the description of a change.</summary>
		public PropChangeInfo(object source, object propId, PropChangeInfo trigger)
		{
			this.source = source;
			this.propId = propId;
			this.trigger = trigger;
		}

		/// <summary>The object whose property changed.</summary>
		public object Source { get { return this.source; } }

		/// <summary>The identifier of the property that changed.</summary>
		public object PropId { get { return this.propId; } }

		/// <summary>The change that caused this one, or null.</summary>
		public PropChangeInfo Trigger { get { return this.trigger; } }
	}
}
