/*
 * Acts as the tree's root node: it is keyed by a shared marker object, always reports itself
 * expanded, is marked as fitting when built and holds no field values.
 */
namespace DevExpress.Web.ASPxTreeList.Internal {
    public class TreeListRootNode : TreeListNode {
        internal TreeListRootNode(IWebTreeListData treeListData)
            : base(RootNodeMarker, treeListData) {
            this.IsFit = true;
        }
        public override bool Expanded { get { return true; } set { } }
        internal static readonly object RootNodeMarker = new object();
        public override object GetValue(string fieldName) {
            return null;
        }
    }
}
