// Stand-in for the framework's sub-object event delegates.
namespace Infragistics.Shared
{
	/// <summary>Handles a property change of a sub object.</summary>
	public delegate void SubObjectPropChangeEventHandler(PropChangeInfo propChange);

	/// <summary>Handles the disposal of a sub object.</summary>
	public delegate void SubObjectDisposedEventHandler(SubObjectBase sender);
}
