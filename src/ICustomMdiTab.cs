namespace Infragistics.Win.UltraWinTabbedMdi
{
	/// <summary>
	/// Implemented by an MDI child form that adds its own items to its tab's context menu.
	/// </summary>
	public interface ICustomMdiTab
	{
		/// <summary>
		/// Adds the form's items to the menu that is being built.
		/// </summary>
		void InitializeMenu(ContextMenuManager contextMenuManager);
	}
}
