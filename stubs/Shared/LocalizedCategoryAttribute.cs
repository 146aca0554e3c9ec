// Stand-in for the framework's LocalizedCategoryAttribute: this stand-in has no localized
// category table, so the resource key is the category.
using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// A property category named by a resource key.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	public sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		/// <summary>Creates the attribute for a resource key.</summary>
		public LocalizedCategoryAttribute(string category) : base(category)
		{
		}
	}
}
