/*
 * Expands a single tree node during a callback and chooses between a partial and a full re-render.
 * Execute must run first: it sets removeCount and requireFullUpdate, which GetCallbackResult then
 * reads to return either the base full result or a partial result holding the node's fresh HTML.
 */
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Web.ASPxTreeList;
using DevExpress.Web.Internal;

namespace DevExpress.Web.ASPxTreeList.Internal  {
	using DevExpress.Web.Internal;
	using System.Web.UI.WebControls;
	public class TreeListExpandCommand : TreeListNodeCommand {
		int removeCount;
		bool requireFullUpdate;
		public TreeListExpandCommand(ASPxTreeList treeList, string args)
			: base(treeList, args) {
			this.requireFullUpdate = false;
		}
		public override bool PartialUpdatePossible {
			get { return !requireFullUpdate; }
		}
		public override void Execute() {
			// The node's own row plus its auxiliary rows is how many rows the client removes
			// before inserting the new HTML; with 2 auxiliary rows this gives 3.
			this.removeCount = 1 + TreeListBuilderHelper.GetAuxRowCount(this.RenderHelper, this.NodeKey);
			// A node that is already expanded, or a key that resolves to no node, gets a full
			// re-render instead.
			if(this.TreeDataHelper.IsNodeExpanded(NodeKey)) {
				requireFullUpdate = true;
				return;
			}
			TreeListNode node = this.TreeDataHelper.GetNodeByKey(NodeKey);
			if(node == null) {
				requireFullUpdate = true;
				return;
			}
			TreeListNodeCancelEventArgs e = new TreeListNodeCancelEventArgs(node);
			this.TreeList.RaiseNodeExpanding(e);
			// A cancelled expand leaves the node collapsed and skips NodeExpanded, but the partial
			// update can still go ahead.
			if(!e.Cancel) {
				this.TreeDataHelper.SetNodeExpanded(NodeKey, true);
				TreeListNodeEventArgs ee = new TreeListNodeEventArgs(node);
				this.TreeList.RaiseNodeExpanded(ee);
			}
			// When the edit form renders as a popup, the row-level partial update is not used.
			if(this.RenderHelper.RenderPopupEditForm)
				requireFullUpdate = true;
		}
		public override IDictionary GetCallbackResult() {
			if(requireFullUpdate || !TreeList.IsPartialCallbackPossible())
				return base.GetCallbackResult();
			string htmlCode = RenderHelper.GetPartialRenderResult(NodeKey);
			// An empty partial render falls back to the full result.
			if(string.IsNullOrEmpty(htmlCode))
				return base.GetCallbackResult();
			return CreatePartialCallbackResult(NodeKey, htmlCode, this.removeCount);
		}
	}
}
