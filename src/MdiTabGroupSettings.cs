namespace Infragistics.Win.UltraWinTabbedMdi
{
	/// <summary>
	/// What a user may do with a tab group.
	/// </summary>
	public class MdiTabGroupSettings
	{
		private bool allowDrop = true;

		/// <summary>
		/// Whether tabs from other groups may be moved into the group.
		/// </summary>
		public bool AllowDrop { get { return this.allowDrop; } set { this.allowDrop = value; } }
	}
}
