/*
 * Supplies the tree list's popup settings by overriding the grid base's four Create factory
 * methods so that they return tree-list-specific child settings objects. Each factory builds its
 * child from the TreeList property, which casts the base Owner to ASPxTreeList. The public
 * EditForm, CustomizationWindow, HeaderFilter and FilterControl properties expose the base's
 * instances under the narrower tree-list types by an as-cast. Each of them returns null if the
 * base holds an object of another type.
 */
namespace DevExpress.Web.ASPxTreeList {
	using System.ComponentModel;
	using System.Web.UI;
	using DevExpress.Web.Internal;
	using DevExpress.Web.ASPxTreeList;
	public class TreeListPopupControlSettings : ASPxGridPopupControlSettings {
		public TreeListPopupControlSettings(IPropertiesOwner treeList)
			: base(treeList) {
		}
		[PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		AutoFormatDisable, NotifyParentProperty(true)]
		public TreeListSettingsPopupEditForm EditForm {
			get {
				// The as-cast gives null instead of throwing on a type mismatch; the type it
				// expects is the one CreateEditFormSettings below returns.
				return base.EditForm as TreeListSettingsPopupEditForm;
			}
		}
		[PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		AutoFormatDisable, NotifyParentProperty(true)]
		public TreeListCustomizationWindowPopupSettings CustomizationWindow {
			get {
				// Matches the type returned by CreateCustomizationPopupSettings; any other
				// instance makes this property return null.
				return base.CustomizationWindow as TreeListCustomizationWindowPopupSettings;
			}
		}
		[PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		AutoFormatDisable, NotifyParentProperty(true)]
		public TreeListHeaderFilterPopupSettings HeaderFilter {
			get {
				return base.HeaderFilter as TreeListHeaderFilterPopupSettings;
			}
		}
		[PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		AutoFormatDisable, NotifyParentProperty(true)]
		public TreeListFilterControlPopupSettings FilterControl {
			get {
				return base.FilterControl as TreeListFilterControlPopupSettings;
			}
		}
		/// <summary>
		/// This is null when the owner is not an ASPxTreeList, even though the constructor accepts
		/// any IPropertiesOwner; the factories below pass that null on to their children.
		/// </summary>
		protected DevExpress.Web.ASPxTreeList.ASPxTreeList TreeList { get { return base.Owner as DevExpress.Web.ASPxTreeList.ASPxTreeList; } }
		/// <summary>
		/// The child settings get the same owner as this object, taken through the TreeList cast.
		/// </summary>
		protected override GridEditFormPopupSettings CreateEditFormSettings() {
			return new TreeListSettingsPopupEditForm(TreeList);
		}
		protected override GridCustomizationWindowPopupSettings CreateCustomizationPopupSettings() {
			return new TreeListCustomizationWindowPopupSettings(TreeList);
		}
		protected override GridHeaderFilterPopupSettings CreateHeaderFilterPopupSettings() {
			return new TreeListHeaderFilterPopupSettings(TreeList);
		}
		protected override GridFilterControlPopupSettings CreateFilterControlPopupSettings() {
			return new TreeListFilterControlPopupSettings(TreeList);
		}
		/// <summary>
		/// Adds nothing to the base copy, so the override has the same effect as the inherited
		/// Assign.
		/// </summary>
		public override void Assign(PropertiesBase source) {
			base.Assign(source);
		}
	}
}
