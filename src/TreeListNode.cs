/*
 * Represents one tree-list node with its key, data item, parent and child links, and flags set
 * from inside the assembly. Expansion state is not stored in the node; it is read and written by
 * key through the tree-list data.
 */
using System.ComponentModel;
using DevExpress.Web.ASPxTreeList.Internal;

namespace DevExpress.Web.ASPxTreeList {
	public class TreeListNode {
		readonly TreeListNodeCollection childNodes = new TreeListNodeCollection();
		internal TreeListNode(object key, IWebTreeListData treeListData) {
			Key = key;
			TreeListData = treeListData;
		}
		public object Key { get; private set; }
		public object DataItem { get; internal set; }
		public TreeListNode ParentNode { get; internal set; }
		public TreeListNodeCollection ChildNodes { get { return childNodes; } }
		public bool HasChildren { get { return ChildNodes.Count > 0; } }
		/// <summary>
		/// Counts parents recursively: a root is 0, and a child of a root's child is 2. Each call
		/// walks the whole parent chain.
		/// </summary>
		public int Level { get { return ParentNode == null ? 0 : ParentNode.Level + 1; } }
		public virtual bool Expanded {
			get { return TreeListData.IsNodeExpanded(Key); }
			set { TreeListData.SetNodeExpanded(Key, value); }
		}
		public bool IsFit { get; internal set; }
		public bool IsFitByChild { get; internal set; }
		public bool IsFirstChild { get; internal set; }
		public bool IsLastChild { get; internal set; }
		internal int DataIndex { get; set; }
		protected internal IWebTreeListData TreeListData { get; private set; }
		/// <summary>
		/// Returns null for an empty field name, a missing data item, or a property the item does
		/// not have. The name match is case-sensitive, so "name" does not find "Name".
		/// </summary>
		public virtual object GetValue(string fieldName) {
			if(string.IsNullOrEmpty(fieldName) || DataItem == null) return null;
			PropertyDescriptor descriptor = TypeDescriptor.GetProperties(DataItem).Find(fieldName, false);
			return descriptor != null ? descriptor.GetValue(DataItem) : null;
		}
	}
}
