/*
 * Enumerations for command-button kinds, custom-button visibility, edit caption placement, column
 * sort mode and edit mode, plus an internal filter mode.
 */
namespace DevExpress.Web.ASPxTreeList {
	public enum TreeListCommandColumnButtonType { Edit, New, Delete, Update, Cancel, ApplyFilter, ClearFilter, ApplySearchPanelFilter, ClearSearchPanelFilter }
	/// <summary>
	/// IsVisible shows AllNodes on every row.
	/// </summary>
	public enum TreeListCustomButtonVisibility { AllNodes, BrowsableNode, EditableNode, Hidden }
	public enum TreeListColumnEditCaptionLocation { Near, Top, None }
	public enum TreeListColumnSortMode { Default, Value, DisplayText }
	public enum TreeListEditMode { Inline, EditForm, PopupEditForm }
}
namespace DevExpress.Web.ASPxTreeList.Internal {
	public enum TreeListFilterMode { Standard, Extended, Smart }
}
