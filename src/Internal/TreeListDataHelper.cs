/*
 * Turns the bound records into a tree of nodes and holds per-tree state: a map from key strings to
 * nodes, the set of expanded keys, the data's property descriptors and the current filter
 * criteria. Bind builds the nodes in two passes and then sorts and filters the whole tree. Keys
 * are compared as invariant-culture strings throughout, so the integer 1 and the string "1" name
 * the same node.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using DevExpress.Data;
using DevExpress.Data.Filtering;

namespace DevExpress.Web.ASPxTreeList.Internal {
	public interface IWebTreeListData {
		TreeListFilterMode? FilterMode { get; }
		bool IsNodeExpanded(object key);
		void SetNodeExpanded(object key, bool expanded);
	}
	public class TreeListDataHelper : IWebTreeListData {
		/// <summary>
		/// Expansion is stored by key string rather than on the nodes. It therefore survives Bind
		/// rebuilding the nodes, and view state saves it.
		/// </summary>
		readonly HashSet<string> expandedKeys = new HashSet<string>();
		readonly Dictionary<string, TreeListNode> nodes = new Dictionary<string, TreeListNode>();
		PropertyDescriptorCollection properties;
		/// <summary>
		/// Null means no filter is active. FilterMode and UpdateFit both test for this.
		/// </summary>
		CriteriaOperator filter;
		public TreeListDataHelper(ASPxTreeList treeList) {
			TreeList = treeList;
			Root = new TreeListRootNode(this);
		}
		public ASPxTreeList TreeList { get; private set; }
		public TreeListRootNode Root { get; private set; }
		public bool IsBound { get; private set; }
		/// <summary>
		/// Returns an empty collection before binding, so lookups return null instead of failing.
		/// </summary>
		public PropertyDescriptorCollection Properties { get { return properties ?? PropertyDescriptorCollection.Empty; } }
		public TreeListFilterMode? FilterMode {
			get {
				if(ReferenceEquals(filter, null)) return null;
				return TreeList.SettingsBehavior.FilterMode;
			}
		}
		/// <summary>
		/// Uses the invariant culture, so 1.5 becomes "1.5" under any current culture. A null key
		/// becomes an empty string.
		/// </summary>
		internal static string GetKeyString(object key) {
			return Convert.ToString(key, CultureInfo.InvariantCulture);
		}
		/// <summary>
		/// Properties come from ITypedList when the data offers it, and otherwise from the first
		/// item. Null data binds an empty tree but still sorts and filters.
		/// </summary>
		public void Bind(IEnumerable data) {
			nodes.Clear();
			Root = new TreeListRootNode(this);
			ITypedList typedList = data as ITypedList;
			properties = typedList != null ? typedList.GetItemProperties(null) : null;
			List<TreeListNode> rows = new List<TreeListNode>();
			// First pass: one node per item, numbered in data order through DataIndex and indexed
			// by key. A later item with the same key replaces the earlier one in the map.
			foreach(object item in data ?? new object[0]) {
				if(properties == null) properties = TypeDescriptor.GetProperties(item);
				TreeListNode node = new TreeListNode(GetFieldValue(item, TreeList.KeyFieldName), this);
				node.DataItem = item;
				node.DataIndex = rows.Count;
				rows.Add(node);
				nodes[GetKeyString(node.Key)] = node;
			}
			// Second pass, run after every node exists so that a child may appear before its
			// parent. A null, DBNull or unknown parent key attaches the node to the root.
			foreach(TreeListNode node in rows) {
				object parentKey = node.GetValue(TreeList.ParentFieldName);
				TreeListNode parent = null;
				if(parentKey != null && !(parentKey is DBNull))
					nodes.TryGetValue(GetKeyString(parentKey), out parent);
				node.ParentNode = parent ?? Root;
				node.ParentNode.ChildNodes.Add(node);
			}
			IsBound = true;
			// Sorting and filtering run after IsBound is set, so OnSortChanged and
			// AutoFilterByColumn act from this point on.
			Sort();
			ApplyFilter();
		}
		object GetFieldValue(object item, string fieldName) {
			PropertyDescriptor descriptor = FindPropertyDescriptor(fieldName);
			return descriptor != null ? descriptor.GetValue(item) : null;
		}
		/// <summary>
		/// Returns null for a null or empty name. Find is called with ignoreCase false, so the
		/// match is case-sensitive.
		/// </summary>
		public PropertyDescriptor FindPropertyDescriptor(string fieldName) {
			if(string.IsNullOrEmpty(fieldName)) return null;
			return Properties.Find(fieldName, false);
		}
		public Type GetFieldType(string fieldName) {
			PropertyDescriptor descriptor = FindPropertyDescriptor(fieldName);
			return descriptor != null ? descriptor.PropertyType : typeof(object);
		}
		public TreeListNode GetNodeByKey(string key) {
			TreeListNode node;
			return key != null && nodes.TryGetValue(key, out node) ? node : null;
		}
		public bool IsNodeExpanded(object key) {
			return expandedKeys.Contains(GetKeyString(key));
		}
		public void SetNodeExpanded(object key, bool expanded) {
			if(expanded)
				expandedKeys.Add(GetKeyString(key));
			else
				expandedKeys.Remove(GetKeyString(key));
		}
		/// <summary>
		/// The setter replaces the whole set. The getter returns a copy, so changing the array has
		/// no effect on the set.
		/// </summary>
		internal string[] ExpandedKeys {
			get { return expandedKeys.ToArray(); }
			set {
				expandedKeys.Clear();
				expandedKeys.UnionWith(value);
			}
		}
		/// <summary>
		/// Only sorted columns take part, ordered by SortIndex, so the lowest index is the primary
		/// key. Each child list is sorted separately, so nodes never move between parents.
		/// </summary>
		public void Sort() {
			List<TreeListDataColumn> columns = TreeList.Columns.OfType<TreeListDataColumn>().Where(c => c.IsSorted()).OrderBy(c => c.SortIndex).ToList();
			SortChildren(Root, new NodeComparer(columns));
		}
		void SortChildren(TreeListNode node, IComparer<TreeListNode> comparer) {
			node.ChildNodes.Sort(comparer);
			foreach(TreeListNode child in node.ChildNodes.AsList())
				SortChildren(child, comparer);
		}
		public void ApplyFilter() {
			filter = TreeList.FilterHelper.GetFilterCriteria();
			UpdateFit(Root);
		}
		/// <summary>
		/// Children are evaluated first, and the non-short-circuit |= visits every subtree. IsFit
		/// is the node's own match and IsFitByChild records whether a descendant matches. The root
		/// is never tested. Example: if only "Build packages" matches, it returns true, so
		/// "Release" gets IsFitByChild true with IsFit false.
		/// </summary>
		bool UpdateFit(TreeListNode node) {
			bool fitByChild = false;
			foreach(TreeListNode child in node.ChildNodes.AsList())
				fitByChild |= UpdateFit(child);
			node.IsFitByChild = fitByChild;
			if(node != Root)
				node.IsFit = ReferenceEquals(filter, null) || filter.Fit(fieldName => GetFilterValue(node, fieldName));
			return node.IsFit || fitByChild;
		}
		/// <summary>
		/// In DisplayText filter mode the formatted text is matched. A Due column with format
		/// yyyy-MM-dd is therefore matched against that text rather than the DateTime.
		/// </summary>
		object GetFilterValue(TreeListNode node, string fieldName) {
			object value = node.GetValue(fieldName);
			TreeListDataColumn column = TreeList.FindDataColumn(fieldName);
			if(column != null && column.ColumnAdapter.GetFilterMode() == ColumnFilterMode.DisplayText)
				return TreeListRenderHelper.GetDisplayText(column, value);
			return value;
		}
		/// <summary>
		/// Compares by each sorted column in turn. The first non-zero result decides and is negated
		/// for Descending. Full ties fall back to DataIndex, so equal rows keep their data order.
		/// </summary>
		class NodeComparer : IComparer<TreeListNode> {
			readonly List<TreeListDataColumn> columns;
			public NodeComparer(List<TreeListDataColumn> columns) {
				this.columns = columns;
			}
			public int Compare(TreeListNode x, TreeListNode y) {
				foreach(TreeListDataColumn column in columns) {
					object left = x.GetValue(column.FieldName), right = y.GetValue(column.FieldName);
					int result = column.SortMode == TreeListColumnSortMode.DisplayText
						? string.Compare(TreeListRenderHelper.GetDisplayText(column, left), TreeListRenderHelper.GetDisplayText(column, right), StringComparison.CurrentCulture)
						: CompareValues(left, right);
					if(result != 0)
						return column.SortOrder == ColumnSortOrder.Descending ? -result : result;
				}
				return x.DataIndex.CompareTo(y.DataIndex);
			}
			/// <summary>
			/// Null and DBNull sort before any value when ascending, and two of them compare equal.
			/// Other values go to Comparer.Default, which throws when they cannot be compared, for
			/// example an int against a string.
			/// </summary>
			static int CompareValues(object left, object right) {
				bool leftNull = left == null || left is DBNull, rightNull = right == null || right is DBNull;
				if(leftNull || rightNull) return leftNull == rightNull ? 0 : leftNull ? -1 : 1;
				return Comparer.Default.Compare(left, right);
			}
		}
	}
}
