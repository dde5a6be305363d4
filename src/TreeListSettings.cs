/*
 * Groups tree-list settings for filtering, behavior, editing, printing and the popup edit form.
 * Each property keeps its value in the base property store under its own name, with a default
 * matching its DefaultValue attribute. Every setter then calls Changed, even when the assigned
 * value equals the current one, unlike the command-column setters.
 */
using System.ComponentModel;
using DevExpress.Web.ASPxTreeList.Internal;

namespace DevExpress.Web.ASPxTreeList {
	/// <summary>
	/// Filter-row and header-filter display options. All of them are off unless set, and
	/// AutoFilterCondition starts at Default.
	/// </summary>
	public class TreeListSettings : PropertiesBase {
		public TreeListSettings(ASPxTreeList treeList) : base(treeList) { }
		[DefaultValue(AutoFilterCondition.Default), NotifyParentProperty(true)]
		public AutoFilterCondition AutoFilterCondition {
			get { return (AutoFilterCondition)GetEnumProperty("AutoFilterCondition", AutoFilterCondition.Default); }
			set { SetEnumProperty("AutoFilterCondition", AutoFilterCondition.Default, value); Changed(); }
		}
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool ShowFilterRow {
			get { return GetBoolProperty("ShowFilterRow", false); }
			set { SetBoolProperty("ShowFilterRow", false, value); Changed(); }
		}
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool ShowFilterRowMenu {
			get { return GetBoolProperty("ShowFilterRowMenu", false); }
			set { SetBoolProperty("ShowFilterRowMenu", false, value); Changed(); }
		}
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool ShowHeaderFilterButton {
			get { return GetBoolProperty("ShowHeaderFilterButton", false); }
			set { SetBoolProperty("ShowHeaderFilterButton", false, value); Changed(); }
		}
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool ShowHeaderFilterListBoxSearchUI {
			get { return GetBoolProperty("ShowHeaderFilterListBoxSearchUI", false); }
			set { SetBoolProperty("ShowHeaderFilterListBoxSearchUI", false, value); Changed(); }
		}
	}
	/// <summary>
	/// Both filter kinds are allowed unless turned off, and the filter mode starts at Standard.
	/// </summary>
	public class TreeListSettingsBehavior : PropertiesBase {
		public TreeListSettingsBehavior(ASPxTreeList treeList) : base(treeList) { }
		[DefaultValue(true), NotifyParentProperty(true)]
		public bool AllowAutoFilter {
			get { return GetBoolProperty("AllowAutoFilter", true); }
			set { SetBoolProperty("AllowAutoFilter", true, value); Changed(); }
		}
		[DefaultValue(true), NotifyParentProperty(true)]
		public bool AllowHeaderFilter {
			get { return GetBoolProperty("AllowHeaderFilter", true); }
			set { SetBoolProperty("AllowHeaderFilter", true, value); Changed(); }
		}
		[DefaultValue(TreeListFilterMode.Standard), NotifyParentProperty(true)]
		public TreeListFilterMode FilterMode {
			get { return (TreeListFilterMode)GetEnumProperty("FilterMode", TreeListFilterMode.Standard); }
			set { SetEnumProperty("FilterMode", TreeListFilterMode.Standard, value); Changed(); }
		}
	}
	/// <summary>
	/// Editing starts in Inline mode; EditForm and PopupEditForm are the other choices.
	/// </summary>
	public class TreeListSettingsEditing : PropertiesBase {
		public TreeListSettingsEditing(ASPxTreeList treeList) : base(treeList) { }
		[DefaultValue(TreeListEditMode.Inline), NotifyParentProperty(true)]
		public TreeListEditMode Mode {
			get { return (TreeListEditMode)GetEnumProperty("Mode", TreeListEditMode.Inline); }
			set { SetEnumProperty("Mode", TreeListEditMode.Inline, value); Changed(); }
		}
	}
	public class ASPxTreeListPrintSettings : PropertiesBase {
		public ASPxTreeListPrintSettings(IPropertiesOwner owner) : base(owner) { }
		/// <summary>
		/// Adds nothing to the base copy; this overload only narrows the source type to print
		/// settings.
		/// </summary>
		public virtual void Assign(ASPxTreeListPrintSettings source) {
			base.Assign(source);
		}
	}
	/// <summary>
	/// Takes every setting from the grid's popup edit-form settings, bound to the given tree list.
	/// </summary>
	public class TreeListSettingsPopupEditForm : GridEditFormPopupSettings {
		public TreeListSettingsPopupEditForm(ASPxTreeList treeList) : base(treeList) { }
	}
}
