namespace Infragistics.Win.UltraWinTabbedMdi
{
	/// <summary>
	/// What a user may do with a tab.
	/// </summary>
	public class MdiTabSettings
	{
		private bool allowClose = true;
		private MdiTabDragStyle allowDrag = MdiTabDragStyle.WithinAndAcrossGroups;

		/// <summary>
		/// Whether the tab may be closed from its context menu.
		/// </summary>
		public bool AllowClose { get { return this.allowClose; } set { this.allowClose = value; } }

		/// <summary>
		/// Where the tab may be dragged.
		/// </summary>
		public MdiTabDragStyle AllowDrag { get { return this.allowDrag; } set { this.allowDrag = value; } }
	}
}
