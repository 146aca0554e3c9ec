// Stand-in for the framework's ITabbedMdiManager interface.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win
{
	/// <summary>What other managers ask of a tabbed MDI manager.</summary>
	public interface ITabbedMdiManager
	{
		/// <summary>Whether the manager shows the MDI children as tabs.</summary>
		bool Enabled { get; set; }

		/// <summary>The managed MDI parent form.</summary>
		Form MdiParent { get; }

		/// <summary>The toolbars manager of the MDI parent.</summary>
		IToolbarsManager ToolbarsManager { get; set; }

		/// <summary>Raised before Enabled changes.</summary>
		event EventHandler EnabledChanging;

		/// <summary>Raised after Enabled changed.</summary>
		event EventHandler EnabledChanged;

		/// <summary>The image of a child form's tab.</summary>
		Image GetFormImage(Form mdiChildForm);

		/// <summary>The text of a child form's tab.</summary>
		string GetFormText(Form mdiChildForm);

		/// <summary>The tool tip of a child form's tab.</summary>
		string GetFormToolTipText(Form mdiChildForm);
	}
}
