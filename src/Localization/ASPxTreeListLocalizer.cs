/*
 * Maps every tree-list string identifier to a fixed English text and returns it through one static
 * lookup. The description attribute below passes its key straight to the standard
 * DescriptionAttribute, so the key string itself is what it reports as the description. Nothing
 * here looks that key up in the string table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DevExpress.Web.ASPxTreeList.Localization {
	public enum ASPxTreeListStringId {
		ConfirmDelete, CommandEdit, CommandNew, CommandDelete, CommandUpdate, CommandCancel, RecursiveDeleteError,
		Toolbar_FullExpand, Toolbar_FullCollapse, Toolbar_ClearSorting, Toolbar_ShowFooter, Toolbar_ShowCustomizationWindow,
		Toolbar_ExpandNode, Toolbar_CollapseNode, Toolbar_Refresh, Toolbar_NewRoot, Toolbar_New, Toolbar_Edit,
		Toolbar_Delete, Toolbar_Update, Toolbar_Cancel, Toolbar_ExportTo
	}
	public static class ASPxTreeListLocalizer {
		/// <summary>
		/// Holds one entry per member of ASPxTreeListStringId, 22 in all. A member added to the
		/// enum without a matching entry here makes GetString throw.
		/// </summary>
		static readonly Dictionary<ASPxTreeListStringId, string> strings = new Dictionary<ASPxTreeListStringId, string> {
			{ ASPxTreeListStringId.ConfirmDelete, "Confirm Delete?" },
			{ ASPxTreeListStringId.CommandEdit, "Edit" },
			{ ASPxTreeListStringId.CommandNew, "New" },
			{ ASPxTreeListStringId.CommandDelete, "Delete" },
			{ ASPxTreeListStringId.CommandUpdate, "Update" },
			{ ASPxTreeListStringId.CommandCancel, "Cancel" },
			{ ASPxTreeListStringId.RecursiveDeleteError, "The node has descendant nodes." },
			{ ASPxTreeListStringId.Toolbar_FullExpand, "Expand All" },
			{ ASPxTreeListStringId.Toolbar_FullCollapse, "Collapse All" },
			{ ASPxTreeListStringId.Toolbar_ClearSorting, "Clear Sorting" },
			{ ASPxTreeListStringId.Toolbar_ShowFooter, "Show Footer" },
			{ ASPxTreeListStringId.Toolbar_ShowCustomizationWindow, "Column Chooser" },
			{ ASPxTreeListStringId.Toolbar_ExpandNode, "Expand" },
			{ ASPxTreeListStringId.Toolbar_CollapseNode, "Collapse" },
			{ ASPxTreeListStringId.Toolbar_Refresh, "Refresh" },
			{ ASPxTreeListStringId.Toolbar_NewRoot, "New Root" },
			{ ASPxTreeListStringId.Toolbar_New, "New" },
			{ ASPxTreeListStringId.Toolbar_Edit, "Edit" },
			{ ASPxTreeListStringId.Toolbar_Delete, "Delete" },
			{ ASPxTreeListStringId.Toolbar_Update, "Update" },
			{ ASPxTreeListStringId.Toolbar_Cancel, "Cancel" },
			{ ASPxTreeListStringId.Toolbar_ExportTo, "Export to" }
		};
		/// <summary>
		/// Uses plain dictionary indexing, so an identifier with no entry throws
		/// KeyNotFoundException; an integer cast to the enum outside its range is one example.
		/// Different identifiers may share text: CommandEdit and Toolbar_Edit both give "Edit".
		/// </summary>
		public static string GetString(ASPxTreeListStringId id) {
			return strings[id];
		}
	}
}
namespace DevExpress.Web.ASPxTreeList {
	[AttributeUsage(AttributeTargets.All)]
	public sealed class DevExpressWebASPxTreeListLocalizedDescriptionAttribute : DescriptionAttribute {
		public DevExpressWebASPxTreeListLocalizedDescriptionAttribute(string key) : base(key) { }
	}
}
