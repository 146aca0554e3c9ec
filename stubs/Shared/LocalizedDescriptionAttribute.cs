// Stand-in for the framework's LocalizedDescriptionAttribute: this stand-in has no localized
// description table, so the resource key is the description.
using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// A property description named by a resource key.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	public sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		/// <summary>Creates the attribute for a resource key.</summary>
		public LocalizedDescriptionAttribute(string description) : base(description)
		{
		}
	}
}
