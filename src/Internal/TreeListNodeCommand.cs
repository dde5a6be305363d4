/*
 * Base for callback commands. The tree list creates one with a node key, calls Execute and then
 * reads GetCallbackResult. The default result re-renders the whole control into an "html" entry,
 * while CreatePartialCallbackResult shapes a reply that replaces only one node's rows.
 */
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.Web.ASPxTreeList.Internal {
	public abstract class TreeListNodeCommand {
		protected TreeListNodeCommand(ASPxTreeList treeList, string args) {
			TreeList = treeList;
			NodeKey = args;
		}
		public ASPxTreeList TreeList { get; private set; }
		public string NodeKey { get; private set; }
		protected TreeListRenderHelper RenderHelper { get { return TreeList.RenderHelper; } }
		protected TreeListDataHelper TreeDataHelper { get { return TreeList.TreeDataHelper; } }
		public virtual bool PartialUpdatePossible { get { return false; } }
		public abstract void Execute();
		public virtual IDictionary GetCallbackResult() {
			return new Dictionary<string, object> { { "html", RenderHelper.GetFullRenderResult() } };
		}
		protected IDictionary CreatePartialCallbackResult(string nodeKey, string html, int removeCount) {
			return new Dictionary<string, object> { { "nodeKey", nodeKey }, { "html", html }, { "removeCount", removeCount } };
		}
	}
}
