/*
 * Walks a node subtree in depth-first preorder, moving one node per GetNext or GetNextVisible call
 * and keeping its position in Current. Each step tries the first child, then the right sibling,
 * then climbs toward the start node looking for an ancestor's right sibling. Three predicates
 * decide which nodes may be entered, which nodes' children are descended into, and which nodes are
 * returned rather than stepped over. The filtering subclass picks predicates by the tree's filter
 * mode and flags first and last children on the way. All and Visible share Current with the step
 * methods, so a second enumeration continues from the current position; it yields nothing once the
 * walk has ended, unless Reset is called first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.Web.ASPxTreeList {
    public class TreeListNodeIterator {
        TreeListNode startNode;
        TreeListNode currentNode;
        Stack<int> indexStack;
        IEnumerable<TreeListNode> allNodes;
        IEnumerable<TreeListNode> visibleNodes;
        public TreeListNodeIterator(TreeListNode startNode) {
            this.indexStack = new Stack<int>();
            this.startNode = this.currentNode = startNode;
            FillIteratorPredicates();
        }
        [DevExpressWebASPxTreeListLocalizedDescription("TreeListNodeIteratorCurrent")]
        public TreeListNode Current { get { return currentNode; } }
        protected TreeListNode StartNode { get { return startNode; } }
        /// <summary>
        /// Read from the start node on each step, so a change of the tree's filter mode applies
        /// from the next step. It is null when there is no start node.
        /// </summary>
        protected DevExpress.Web.ASPxTreeList.Internal.TreeListFilterMode? FilterMode {
            get {
                if(StartNode == null) return null;
                return StartNode.TreeListData.FilterMode;
            }
        }
        public void Reset() {
            currentNode = StartNode;
        }
        public IEnumerable<TreeListNode> All {
            get {
                if(allNodes == null) {
                    allNodes = CreateNodeList(GetNext);
                }
                return allNodes;
            }
        }
        public IEnumerable<TreeListNode> Visible {
            get {
                if(visibleNodes == null) {
                    visibleNodes = CreateNodeList(GetNextVisible);
                }
                return visibleNodes;
            }
        }
        /// <summary>
        /// Lazy: nothing moves until the sequence is enumerated. Each item is read from Current
        /// after the step method has advanced it, and the sequence stops once a step returns null.
        /// </summary>
        IEnumerable<TreeListNode> CreateNodeList(Func<TreeListNode> action) {
            while(action() != null)
                yield return Current;
        }
        IteratingPredicates IterateAllPredicate { get; set; }
        IteratingPredicates IterateExpandedPredicate { get; set; }
        protected bool IsExpanded(TreeListNode node) {
            return node.Expanded;
        }
        protected virtual void FillIteratorPredicates() {
            IterateAllPredicate = new IteratingPredicates();

            IterateExpandedPredicate = new IteratingPredicates() {
                NeedVisitChildren = IsExpanded,
            };
        }
        /// <summary>
        /// GetNext ignores Expanded, while GetNextVisible descends only into expanded nodes; the
        /// start node itself is never returned.
        /// </summary>
        public virtual TreeListNode GetNext() {
            return GetNextCore(IterateAllPredicate);
        }
        public virtual TreeListNode GetNextVisible() {
            return GetNextCore(IterateExpandedPredicate);
        }
        /// <summary>
        /// A null Current means the walk has already finished, so further calls keep returning
        /// null.
        /// </summary>
        protected virtual TreeListNode GetNextCore(IteratingPredicates p) {
            if(Current == null)
                return null;
            TreeListNode result;
            // Steps repeatedly past nodes that NeedReturn rejects, updating Current each time so
            // the next step continues from the skipped node.
            do {
                result = GetFirstChild(Current, p);
                if(result == null)
                    result = GetRightSibling(Current, p);
                TreeListNode upCurrent = Current;
                // Climbs one level for each failed attempt to find the parent's right sibling. It
                // stops at the start node so the walk never leaves its subtree. For example, from
                // the last leaf under the start node's last child, the climb finds nothing and the
                // walk ends.
                while(result == null && upCurrent != startNode) {
                    result = GetRightSibling(upCurrent.ParentNode, p);
                    if(result == null)
                        upCurrent = upCurrent.ParentNode;
                }
                // Setting Current to null here is what marks the walk as finished.
                if(result == null)
                    return UpdateCurrent(result);
                UpdateCurrent(result);
            }
            while(!p.NeedReturn(result));
            return result;
        }
        protected virtual TreeListNode GetFirstChild(TreeListNode node, IteratingPredicates p) {
            TreeListNode result = null;
            // Children are entered only if the node itself passes both NeedVisitNode and
            // NeedVisitChildren. The first child that passes NeedVisitNode is taken.
            if(node.HasChildren && p.NeedVisitChildren(node) && p.NeedVisitNode(node))
                result = node.ChildNodes.AsList().FirstOrDefault(n => p.NeedVisitNode(n));
            return result;
        }
        protected virtual TreeListNode GetRightSibling(TreeListNode node, IteratingPredicates p) {
            TreeListNode result = null;
            // The start node's own siblings are never considered, which keeps the walk inside the
            // subtree. A node without a parent has no right sibling.
            if(node.ParentNode != null && node != StartNode) {
                // The index is looked up in the filtered sibling list, so rejected siblings in
                // between are skipped. If the node itself fails NeedVisitNode, IndexOf gives -1
                // and the first visitable sibling is returned.
                var children = node.ParentNode.ChildNodes.Where(n => p.NeedVisitNode(n)).ToList();
                int currentIndex = children.IndexOf(node);
                if(currentIndex + 1 < children.Count)
                    result = children[currentIndex + 1];
            }
            return result;
        }
        TreeListNode UpdateCurrent(TreeListNode node) {
            return currentNode = node;
        }
        protected class IteratingPredicates {
            public IteratingPredicates() {
                // Every predicate starts out accepting all nodes, so the unfiltered walk returns
                // every node; each filter mode replaces only the predicates it needs.
                NeedReturn = NeedVisitNode = NeedVisitChildren = n => true;
            }
            public Predicate<TreeListNode> NeedReturn { get; set; }
            public Predicate<TreeListNode> NeedVisitNode { get; set; }
            public Predicate<TreeListNode> NeedVisitChildren { get; set; }
        }
    }
    /// <summary>
    /// Chooses predicates by the filter mode of the start node's tree data. It falls back to the
    /// unfiltered walk when that mode is null.
    /// </summary>
    public class TreeListFilterNodeIterator : TreeListNodeIterator {
        public TreeListFilterNodeIterator(TreeListNode startNode) : base(startNode) { }
        //for iteration
        Dictionary<DevExpress.Web.ASPxTreeList.Internal.TreeListFilterMode, IteratingPredicates> FilteringPredicates { get; set; }
        //for visibility
        Dictionary<DevExpress.Web.ASPxTreeList.Internal.TreeListFilterMode, IteratingPredicates> FilteringVisibilityPredicates { get; set; }

        protected bool IsFit(TreeListNode node) {
            return node.IsFit;
        }
        protected bool IsFitByChild(TreeListNode node) {
            return node.IsFitByChild;
        }
        protected bool IsFitOrIsFitByChild(TreeListNode node) {
            return IsFit(node) || IsFitByChild(node);
        }

        protected bool IsExpandedAndFit(TreeListNode node) {
            return IsExpanded(node) && IsFit(node);
        }

        protected bool IsExpandedAndFitOrFitByChild(TreeListNode node) {
            return IsExpanded(node) && IsFitOrIsFitByChild(node);
        }

        protected override void FillIteratorPredicates() {
            base.FillIteratorPredicates();
            FilteringPredicates = new Dictionary<DevExpress.Web.ASPxTreeList.Internal.TreeListFilterMode,IteratingPredicates>();
            FilteringVisibilityPredicates= new Dictionary<DevExpress.Web.ASPxTreeList.Internal.TreeListFilterMode,IteratingPredicates>();
            // Standard: only IsFit nodes are entered or descended into, so an IsFit node below a
            // parent that is not IsFit is never reached.
            FilteringPredicates[DevExpress.Web.ASPxTreeList.Internal.TreeListFilterMode.Standard] = new IteratingPredicates() {
                NeedVisitChildren = IsFit,
                NeedVisitNode = IsFit
            };
            // Extended: nodes that are IsFit or IsFitByChild are entered and returned, and their
            // children are always considered.
            FilteringPredicates[DevExpress.Web.ASPxTreeList.Internal.TreeListFilterMode.Extended] = new IteratingPredicates() {
                NeedVisitNode = IsFitOrIsFitByChild
            };
            // Smart: children are walked only under IsFit or IsFitByChild nodes, and only IsFit
            // nodes are returned; the rest are passed through without being yielded.
            FilteringPredicates[DevExpress.Web.ASPxTreeList.Internal.TreeListFilterMode.Smart] = new IteratingPredicates() {
                NeedVisitChildren = IsFitOrIsFitByChild,
                NeedReturn = IsFit
            };

            // The visibility variants add the Expanded check to NeedVisitChildren, so a collapsed
            // node's children are skipped.
            FilteringVisibilityPredicates[DevExpress.Web.ASPxTreeList.Internal.TreeListFilterMode.Standard] = new IteratingPredicates() {
                NeedVisitChildren = IsExpandedAndFit,
                NeedVisitNode = node => node.IsFit
            };
            FilteringVisibilityPredicates[DevExpress.Web.ASPxTreeList.Internal.TreeListFilterMode.Extended] = new IteratingPredicates() {
                NeedVisitChildren = IsExpandedAndFitOrFitByChild,
                NeedVisitNode = IsFitOrIsFitByChild
            };
            FilteringVisibilityPredicates[DevExpress.Web.ASPxTreeList.Internal.TreeListFilterMode.Smart] = new IteratingPredicates() {
                NeedVisitChildren = IsExpandedAndFitOrFitByChild,
                NeedVisitNode = IsFitOrIsFitByChild,
                NeedReturn = IsFit
            };
        }
        public override TreeListNode GetNext() {
            if(FilterMode == null) return base.GetNext();
            return GetNextCore(FilteringPredicates[FilterMode.Value]);
        }
        public override TreeListNode GetNextVisible() {
            if(FilterMode == null) return base.GetNextVisible();
            return GetNextCore(FilteringVisibilityPredicates[FilterMode.Value]);
        }
        /// <summary>
        /// IsFirstChild is set on whichever child the walk enters first under the current
        /// predicates; these overrides only ever set the flags to true.
        /// </summary>
        protected override TreeListNode GetFirstChild(TreeListNode node, IteratingPredicates p) {
            var firstChild = base.GetFirstChild(node, p);
            if(firstChild != null) {
                firstChild.IsFirstChild = true;
            }
            return firstChild;
        }
        protected override TreeListNode GetRightSibling(TreeListNode node, IteratingPredicates p) {
            var rightSibling = base.GetRightSibling(node, p);
            // Marks the node as last when no following sibling will be returned under these
            // predicates, e.g. in Smart mode when the following siblings only fit by a child. This also
            // runs for ancestors while climbing.
            if(rightSibling == null || !node.ParentNode.ChildNodes.AsList().SkipWhile(n => n != node).Skip(1).Any(n => p.NeedVisitNode(n) && p.NeedReturn(n)))
                if(node.ParentNode != null)
                    node.IsLastChild = true;
            return rightSibling;
        }

    }
}
