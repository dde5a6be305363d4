/*
 * Supplies tree-list-specific versions of the grid popup styles. TreeListPopupControlStyles
 * overrides the base factory methods so that the common, edit form, customization window, filter
 * builder and header filter styles are created as the tree list types below, each given the same
 * tree list. Its typed properties cast the base instances back to those types. Most of the popup
 * styles here also append a "MainArea" entry after the inherited style entries, pairing that name
 * with a factory for GridViewPopupMainAreaStyle.
 */
namespace DevExpress.Web.ASPxTreeList {
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;
using DevExpress.Web.Internal;


#region TreeListCustomizationWindowPopupStyle
/// <summary>
/// Exposes PopupControl and hides Footer and ModalBackground from the designer and serialization.
/// The hidden styles stay reachable from code. Unlike the other popup styles here, it adds no
/// MainArea entry.
/// </summary>
public class TreeListCustomizationWindowPopupStyle : GridPopupControlStyle {
	public TreeListCustomizationWindowPopupStyle(ASPxTreeList treeList) : base(treeList) { }
	[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), AutoFormatEnable(), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	public AppearanceStyle PopupControl { get { return base.PopupControl; } }
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
	public new PopupWindowFooterStyle Footer { get { return base.Footer; } }
	[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
	public new PopupControlModalBackgroundStyle ModalBackground { get { return base.ModalBackground; } }
}
#endregion
#region TreeListEditFormPopupStyle
public class TreeListEditFormPopupStyle : GridPopupControlStyle {
	/// <summary>
	/// One static handler is shared by every instance, and each call creates a new
	/// GridViewPopupMainAreaStyle, so instances never share a main area style object.
	/// </summary>
	private static CreateStyleHandler createMainAreaStyle = new CreateStyleHandler(delegate() { return new GridViewPopupMainAreaStyle(); });
	public TreeListEditFormPopupStyle(ASPxTreeList treeList) : base(treeList) { }
	[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), AutoFormatEnable(), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	public AppearanceStyle PopupControl { get { return base.PopupControl; } }
	/// <summary>
	/// The as cast yields null if base.MainArea does not hold a GridViewPopupMainAreaStyle, rather
	/// than throwing.
	/// </summary>
	[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), AutoFormatEnable(), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	public new GridViewPopupMainAreaStyle MainArea { get { return base.MainArea as GridViewPopupMainAreaStyle; } }
	/// <summary>
	/// The base entries are added first, so the inherited entries keep their order and MainArea is
	/// appended after them.
	/// </summary>
	protected override void PopulateStyleInfoList(List<StyleInfo> list) {
		base.PopulateStyleInfoList(list);
		list.Add(new StyleInfo("MainArea", createMainAreaStyle));
	}
}
#endregion
#region TreeListFilterBuilderPopupStyle
public class TreeListFilterBuilderPopupStyle : GridFilterBuilderPopupStyle {
	/// <summary>
	/// Follows the same MainArea pattern as the edit form style, and additionally republishes
	/// ButtonPanel so that it persists as inner markup.
	/// </summary>
	private static CreateStyleHandler createMainAreaStyle = new CreateStyleHandler(delegate() { return new GridViewPopupMainAreaStyle(); });
	public TreeListFilterBuilderPopupStyle(ASPxTreeList treeList) : base(treeList) { }
	[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), AutoFormatEnable(), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	public AppearanceStyle PopupControl { get { return base.PopupControl; } }
	[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), AutoFormatEnable(), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	public new GridViewPopupMainAreaStyle MainArea { get { return base.MainArea as GridViewPopupMainAreaStyle; } }
	[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), AutoFormatEnable(), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	public new AppearanceStyle ButtonPanel { get { return base.ButtonPanel; } }
	protected override void PopulateStyleInfoList(List<StyleInfo> list) {
		base.PopulateStyleInfoList(list);
		list.Add(new StyleInfo("MainArea", createMainAreaStyle));
	}
}
#endregion
#region TreeListHeaderFilterPopupStyle
/// <summary>
/// Like the filter builder style, but here ButtonPanel is typed as HeaderFilterButtonPanelStyles.
/// </summary>
public class TreeListHeaderFilterPopupStyle : GridHeaderFilterPopupStyle {
	private static CreateStyleHandler createMainAreaStyle = new CreateStyleHandler(delegate() { return new GridViewPopupMainAreaStyle(); });
	public TreeListHeaderFilterPopupStyle(ASPxTreeList treeList) : base(treeList) { }
	[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), AutoFormatEnable(), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	public AppearanceStyle PopupControl { get { return base.PopupControl; } }
	[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), AutoFormatEnable(), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	public new HeaderFilterButtonPanelStyles ButtonPanel { get { return base.ButtonPanel; } }
	protected override void PopulateStyleInfoList(List<StyleInfo> list) {
		base.PopulateStyleInfoList(list);
		list.Add(new StyleInfo("MainArea", createMainAreaStyle));
	}
}
#endregion
#region TreeListPopupControlStyles
/// <summary>
/// Each Create override returns the tree list subtype, and the typed properties downcast the base
/// instances with as. If a base instance is of another type, for example one set by other code, the
/// typed property returns null instead of failing.
/// </summary>
public class TreeListPopupControlStyles : GridPopupControlStyles {
	public TreeListPopupControlStyles(ASPxTreeList treeList) : base(treeList) { }
	/// <summary>
	/// A direct cast, unlike the as casts below: if Owner is not an ASPxTreeList, it throws
	/// InvalidCastException. The factory methods pass this value to every style they create.
	/// </summary>
	public ASPxTreeList TreeList { get { return (ASPxTreeList)Owner; } }
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true), AutoFormatEnable(), PersistenceMode(PersistenceMode.InnerProperty)]
	public new TreeListPopupControlStyle Common { get { return base.Common as TreeListPopupControlStyle; } }
	[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), AutoFormatEnable(), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	public new TreeListEditFormPopupStyle EditForm { get { return base.EditForm as TreeListEditFormPopupStyle; } }
	[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), AutoFormatEnable(), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	public new TreeListCustomizationWindowPopupStyle CustomizationWindow { get { return base.CustomizationWindow as TreeListCustomizationWindowPopupStyle; } }
	[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), AutoFormatEnable(), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	public new TreeListFilterBuilderPopupStyle FilterBuilder { get { return base.FilterBuilder as TreeListFilterBuilderPopupStyle; } }
	[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), AutoFormatEnable(), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	public new TreeListHeaderFilterPopupStyle HeaderFilter { get { return base.HeaderFilter as TreeListHeaderFilterPopupStyle; } }
	/// <summary>
	/// Each factory creates a fresh style on every call, so the caller is responsible for keeping
	/// the instance it receives.
	/// </summary>
	protected override GridPopupControlStyle CreateCommonStyle() {
		return new TreeListPopupControlStyle(this.TreeList);
	}
	protected override GridPopupControlStyle CreateCustomizationWindowStyle() {
		return new TreeListCustomizationWindowPopupStyle(this.TreeList);
	}
	protected override GridPopupControlStyle CreateEditFormStyle() {
		return new TreeListEditFormPopupStyle(this.TreeList);
	}
	protected override GridFilterBuilderPopupStyle CreateFilterBuilderStyle() {
		return new TreeListFilterBuilderPopupStyle(this.TreeList);
	}
	protected override GridHeaderFilterPopupStyle CreateHeaderFilterStyle() {
		return new TreeListHeaderFilterPopupStyle(this.TreeList);
	}
}
#endregion
#region TreeListPopupControlStyle
/// <summary>
/// The common popup style uses the same MainArea registration as the edit form, filter builder and
/// header filter styles.
/// </summary>
public class TreeListPopupControlStyle : GridPopupControlStyle {
	private static CreateStyleHandler createMainAreaStyle = new CreateStyleHandler(delegate() { return new GridViewPopupMainAreaStyle(); });
	public TreeListPopupControlStyle(ASPxTreeList treeList) : base(treeList) { }
	[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), AutoFormatEnable(), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	public AppearanceStyle PopupControl { get { return base.PopupControl; } }
	protected override void PopulateStyleInfoList(List<StyleInfo> list) {
		base.PopulateStyleInfoList(list);
		list.Add(new StyleInfo("MainArea", createMainAreaStyle));
	}
}
#endregion
}
