// Stand-in for the framework's small enums, the appearance callback delegate and the base
// event arguments.
using System;

namespace Infragistics.Win
{
	/// <summary>The appearance properties a resolve asks for.</summary>
	[Flags]
	public enum AppearancePropFlags
	{
		/// <summary>The back colour.</summary>
		BackColor = 1,
		/// <summary>The flat border colour.</summary>
		BorderColor = 2,
		/// <summary>The base colour of 3D borders.</summary>
		BorderColor3DBase = 4,
	}

	/// <summary>The border style of an element.</summary>
	public enum UIElementBorderStyle
	{
		/// <summary>Resolved by the owner.</summary>
		Default,
		/// <summary>No border.</summary>
		None,
		/// <summary>A dotted line.</summary>
		Dotted,
		/// <summary>A dashed line.</summary>
		Dashed,
		/// <summary>A solid line.</summary>
		Solid,
		/// <summary>A sunken 3D border.</summary>
		Inset,
		/// <summary>A raised 3D border.</summary>
		Raised,
	}

	/// <summary>The sides of a border.</summary>
	[Flags]
	public enum Border3DSide
	{
		/// <summary>The left side.</summary>
		Left = 1,
		/// <summary>The top side.</summary>
		Top = 2,
		/// <summary>The right side.</summary>
		Right = 4,
		/// <summary>The bottom side.</summary>
		Bottom = 8,
		/// <summary>All four sides.</summary>
		All = Left | Top | Right | Bottom,
	}

	/// <summary>How translucent colours are drawn.</summary>
	public enum AlphaBlendMode
	{
		/// <summary>Blended over what is below.</summary>
		Optimized,
		/// <summary>Copied without blending.</summary>
		Disabled,
	}

	/// <summary>A position relative to an element.</summary>
	public enum RelativePosition
	{
		/// <summary>Before the element.</summary>
		BeforeElement,
		/// <summary>After the element.</summary>
		AfterElement,
	}

	/// <summary>The look of a component.</summary>
	public enum ViewStyle
	{
		/// <summary>Resolved by the component.</summary>
		Default,
		/// <summary>System colours.</summary>
		Standard,
		/// <summary>The Office 2007 colour scheme.</summary>
		Office2007,
	}

	/// <summary>The colour schemes of the Office 2007 look.</summary>
	public enum Office2007ColorScheme
	{
		/// <summary>Blue.</summary>
		Blue,
		/// <summary>Black.</summary>
		Black,
		/// <summary>Silver.</summary>
		Silver,
	}

	/// <summary>The format in which settings are saved.</summary>
	public enum SaveSettingsFormat
	{
		/// <summary>Binary serialization.</summary>
		Binary,
		/// <summary>SOAP XML serialization.</summary>
		Xml,
	}

	/// <summary>Lets an owner supply appearance values before the defaults.</summary>
	public delegate void ResolveAppearanceCallback(ref AppearanceData appearance, ref AppearancePropFlags requestedProps);

	/// <summary>The base of the framework's event arguments.</summary>
	public class UltraEventArgs : System.EventArgs
	{
	}
}
