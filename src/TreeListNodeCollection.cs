/*
 * Wraps a list of tree list nodes. Outside callers can only count, index and enumerate it. Library
 * code adds, removes, sorts and queries it through protected internal members. Nothing here
 * rejects duplicates or nulls, so the list keeps whatever is added.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.Web.ASPxTreeList {
    public class TreeListNodeCollection: System.Collections.IEnumerable {
        List<TreeListNode> innerList;
        internal TreeListNodeCollection() {
            this.innerList = new List<TreeListNode>();
        }

        [DevExpressWebASPxTreeListLocalizedDescription("TreeListNodeCollectionCount")]
        public int Count { get { return InnerList.Count; } }
        [DevExpressWebASPxTreeListLocalizedDescription("TreeListNodeCollectionItem")]
        public TreeListNode this[int index] { get { return InnerList[index]; } }

        #region Internal and Protected API

        protected List<TreeListNode> InnerList { get { return this.innerList; } }
        protected internal void Clear() {
            InnerList.Clear();
        }
        protected internal void Add(TreeListNode node) {
            InnerList.Add(node);
        }
        /// <summary>
        /// List.Remove drops only the first matching entry; a node that is not in the list is
        /// ignored.
        /// </summary>
        protected internal void Remove(TreeListNode node) {
            InnerList.Remove(node);
        }
        /// <summary>
        /// List.Sort is not stable, so nodes the comparer treats as equal may change their relative
        /// order.
        /// </summary>
        protected internal void Sort(IComparer<TreeListNode> comparer) {
            InnerList.Sort(comparer);
        }
        protected internal int IndexOf(TreeListNode node) {
            return InnerList.IndexOf(node);
        }
        protected internal IEnumerable<TreeListNode> Where(Func<TreeListNode, bool> predicate) {
            return InnerList.Where(predicate);
        }
        /// <summary>
        /// Hands out the live inner list rather than a copy, so later changes show through to
        /// whoever holds it.
        /// </summary>
        protected internal IEnumerable<TreeListNode> AsList() {
            return InnerList;
        }

        #endregion
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return ((System.Collections.IEnumerable)InnerList).GetEnumerator();
        }
    }
}
