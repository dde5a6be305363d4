/*
 * Style types for tree-list nodes and cells, plus a container holding the alternating-node,
 * pager-panel and popup edit-form styles. The three node and cell styles add nothing to
 * AppearanceStyle beyond their own type.
 */
using System.ComponentModel;
using System.Web.UI;
using DevExpress.Web.Internal;

namespace DevExpress.Web.ASPxTreeList {
	public class TreeListNodeStyle : AppearanceStyle { }
	public class TreeListCellStyle : AppearanceStyle { }
	public class TreeListFilterCellStyle : TreeListCellStyle { }
	public class TreeListStyles : PropertiesBase {
		readonly TreeListAlternatingNodeStyle alternatingNode;
		readonly TreeListPagerPanelStyle pagerPanel = new TreeListPagerPanelStyle();
		readonly TreeListPopupEditFormStyle popupEditForm = new TreeListPopupEditFormStyle();
		/// <summary>
		/// Only the alternating-node style is bound to the tree list. The pager-panel and popup
		/// edit-form styles are built by field initializers without it.
		/// </summary>
		public TreeListStyles(ASPxTreeList treeList) : base(treeList) {
			this.alternatingNode = new TreeListAlternatingNodeStyle(treeList);
		}
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public TreeListAlternatingNodeStyle AlternatingNode { get { return alternatingNode; } }
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public TreeListPagerPanelStyle PagerPanel { get { return pagerPanel; } }
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public TreeListPopupEditFormStyle PopupEditForm { get { return popupEditForm; } }
		/// <summary>
		/// Adds the three sub-styles to the base state objects, so their changes are tracked with
		/// the container.
		/// </summary>
		protected override IStateManager[] GetStateManagedObjects() {
			return ViewStateUtils.GetMergedStateManagedObjects(base.GetStateManagedObjects(), AlternatingNode, PagerPanel, PopupEditForm);
		}
	}
}
