namespace Infragistics.Win.UltraWinTabbedMdi
{
	/// <summary>
	/// The items of the tab context menu; the values index the cached items, so they run from zero with no gap.
	/// </summary>
	public enum MdiTabMenuItems
	{
		/// <summary>Copies the tab's full path to the clipboard.</summary>
		CopyFullPath,
		/// <summary>Opens the folder that holds the tab's file.</summary>
		OpenContainingFolder,
		/// <summary>The separator after the folder item.</summary>
		OpenContainingFolderSeparator,
		/// <summary>Closes every other closable tab.</summary>
		CloseAllButThis,
		/// <summary>Closes the tab.</summary>
		Close,
		/// <summary>The separator after the close items.</summary>
		CloseSeparator,
		/// <summary>Moves the tab to a new stacked group.</summary>
		NewHorizontalGroup,
		/// <summary>Moves the tab to a new side-by-side group.</summary>
		NewVerticalGroup,
		/// <summary>Moves the tab to the next group.</summary>
		MoveToNextGroup,
		/// <summary>Moves the tab to the previous group.</summary>
		MoveToPreviousGroup,
		/// <summary>The separator before Cancel.</summary>
		CancelSeparator,
		/// <summary>Closes the menu.</summary>
		Cancel,
		/// <summary>Maximizes or restores the active group.</summary>
		Maximize,
		/// <summary>The separator before Maximize.</summary>
		MaximizeSeparator,
	}

	/// <summary>
	/// The kind of tab context menu.
	/// </summary>
	public enum MdiTabContextMenu
	{
		/// <summary>The menu of a right click on a tab.</summary>
		Default,
		/// <summary>The menu that asks where to move a tab.</summary>
		Reposition,
	}

	/// <summary>
	/// A group's position relative to another.
	/// </summary>
	public enum MdiTabGroupPosition
	{
		/// <summary>The sibling before the group.</summary>
		Previous,
		/// <summary>The sibling after the group.</summary>
		Next,
	}

	/// <summary>
	/// Why a tab was closed.
	/// </summary>
	public enum MdiTabCloseReason
	{
		/// <summary>Closed by code.</summary>
		Programmatic,
		/// <summary>Closed from the tab context menu.</summary>
		CloseMenuItem,
	}

	/// <summary>
	/// Where a tab may be dragged.
	/// </summary>
	public enum MdiTabDragStyle
	{
		/// <summary>Within its group and into other groups.</summary>
		WithinAndAcrossGroups,
		/// <summary>Within its group only.</summary>
		WithinGroup,
		/// <summary>Not at all.</summary>
		None,
	}

	/// <summary>
	/// The events the manager raises through InvokeEvent.
	/// </summary>
	public enum TabbedMdiEventIds
	{
		/// <summary>The InitializeContextMenu event.</summary>
		InitializeContextMenu,
	}

	/// <summary>
	/// The properties of the manager that report changes.
	/// </summary>
	public enum TabbedMdiPropertyIds
	{
		/// <summary>The ViewStyle property.</summary>
		ViewStyle,
		/// <summary>The SplitterBorderStyle property.</summary>
		SplitterBorderStyle,
	}

	/// <summary>
	/// The properties of the splitter bar that report changes.
	/// </summary>
	public enum SplitterBarPropertyIds
	{
		/// <summary>The Orientation property.</summary>
		Orientation,
		/// <summary>The BorderStyle property.</summary>
		BorderStyle,
		/// <summary>The Appearance property.</summary>
		Appearance,
	}

	/// <summary>
	/// The events of the splitter bar.
	/// </summary>
	public enum SplitterBarEventIds
	{
		/// <summary>The SplitterDragging event.</summary>
		SplitterDragging,
		/// <summary>The SplitterMove event.</summary>
		SplitterMove,
		/// <summary>The SplitterDragged event.</summary>
		SplitterDragged,
	}
}
