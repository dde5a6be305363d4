/*
 * Event argument classes for tree-list events. Each takes its data in the constructor and exposes
 * it through properties with private setters, so handlers can read the data but not replace it.
 * Most extend the matching grid argument types and add the tree-list column or a node key.
 */
using System;
using System.ComponentModel;
using DevExpress.Data.Filtering;

namespace DevExpress.Web.ASPxTreeList {
	public class TreeListNodeEventArgs : EventArgs {
		public TreeListNodeEventArgs(TreeListNode node) {
			Node = node;
		}
		public TreeListNode Node { get; private set; }
	}
	/// <summary>
	/// Carries the same node payload as TreeListNodeEventArgs, but derives from CancelEventArgs so
	/// a handler can set Cancel.
	/// </summary>
	public class TreeListNodeCancelEventArgs : CancelEventArgs {
		public TreeListNodeCancelEventArgs(TreeListNode node) {
			Node = node;
		}
		public TreeListNode Node { get; private set; }
	}
	public class ASPxTreeListEditorCreateEventArgs : ASPxGridEditorCreateEventArgs {
		public ASPxTreeListEditorCreateEventArgs(TreeListDataColumn column, EditPropertiesBase editorProperties, object value)
			: base(editorProperties, value) {
			Column = column;
		}
		public TreeListDataColumn Column { get; private set; }
	}
	public class ASPxTreeListEditorEventArgs : ASPxGridEditorEventArgs {
		/// <summary>
		/// The editor and value go to the grid base class; the column and the node key are kept
		/// here.
		/// </summary>
		public ASPxTreeListEditorEventArgs(TreeListDataColumn column, ASPxEditBase editor, object nodeKey, object value)
			: base(editor, value) {
			Column = column;
			NodeKey = nodeKey;
		}
		public TreeListDataColumn Column { get; private set; }
		public object NodeKey { get; private set; }
	}
	public class ASPxTreeListAutoFilterEventArgs : GridAutoFilterEventArgs {
		public ASPxTreeListAutoFilterEventArgs(TreeListDataColumn column, CriteriaOperator criteria, GridViewAutoFilterEventKind kind, string value)
			: base(criteria, kind, value) {
			Column = column;
		}
		public TreeListDataColumn Column { get; private set; }
	}
	public class ASPxTreeListOnClickRowFilterEventArgs : GridOnClickRowFilterEventArgs {
		public ASPxTreeListOnClickRowFilterEventArgs(GridViewAutoFilterEventKind kind) : base(kind) { }
	}
}
