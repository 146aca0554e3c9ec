using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTabbedMdi
{
	/// <summary>
	/// The tab that shows one MDI child form.
	/// </summary>
	public class MdiTab : SubObjectBase
	{
		#region Private Vars

		private readonly UltraTabbedMdiManager manager;
		private readonly Form form;
		private readonly FormBorderStyle formBorderStyle;
		private readonly MdiTabSettings settings = new MdiTabSettings();
		private MdiTabGroup tabGroup;
		private Icon imageIcon;
		private Image image;

		#endregion //Private Vars

		#region Constructor

		internal MdiTab(UltraTabbedMdiManager manager, Form form)
		{
			this.manager = manager;
			this.form = form;
			this.formBorderStyle = form.FormBorderStyle;
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// The MDI child form the tab shows.
		/// </summary>
		public Form Form { get { return this.form; } }

		/// <summary>
		/// The group that holds the tab.
		/// </summary>
		public MdiTabGroup TabGroup { get { return this.tabGroup; } internal set { this.tabGroup = value; } }

		/// <summary>
		/// The tab's settings in effect.
		/// </summary>
		public MdiTabSettings SettingsResolved { get { return this.settings; } }

		/// <summary>
		/// The text shown on the tab: the form's text.
		/// </summary>
		public string TextResolved { get { return this.form.Text; } }

		/// <summary>
		/// The tool tip of the tab: the form's text.
		/// </summary>
		public string ToolTipResolved { get { return this.form.Text; } }

		/// <summary>
		/// The form itself when it adds its own items to the tab's context menu, otherwise null.
		/// </summary>
		public ICustomMdiTab CustomMdiTab { get { return this.form as ICustomMdiTab; } }

		/// <summary>
		/// Whether the tab's form can be activated.
		/// </summary>
		public bool CanActivate { get { return !this.form.IsDisposed && this.form.Enabled && this.form.Visible; } }

		internal FormBorderStyle FormBorderStyle { get { return this.formBorderStyle; } }

		#endregion //Properties

		#region Methods

		/// <summary>
		/// The image shown on the tab: the form's icon, or null when it shows none.
		/// </summary>
		public Image GetResolvedImage()
		{
			if (!this.form.ShowIcon || null == this.form.Icon)
				return null;

			if (this.imageIcon != this.form.Icon)
			{
				this.imageIcon = this.form.Icon;
				this.image = new Icon(this.imageIcon, 16, 16).ToBitmap();
			}

			return this.image;
		}

		/// <summary>
		/// Activates the tab's form and selects the tab in its group.
		/// </summary>
		public void Activate()
		{
			this.form.Activate();
			this.manager.OnTabActivated(this);
		}

		/// <summary>
		/// Closes the tab's form.
		/// </summary>
		public void Close()
		{
			this.Close(MdiTabCloseReason.Programmatic);
		}

		/// <summary>
		/// Closes the tab's form for the given reason.
		/// </summary>
		public void Close(MdiTabCloseReason reason)
		{
			this.form.Close();
		}

		#endregion //Methods
	}
}
