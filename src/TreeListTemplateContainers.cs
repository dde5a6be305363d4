/*
 * Naming containers that ASP.NET templates are instantiated into; the data and edit cell
 * containers expose the node's data item and one index to binding expressions, while header and
 * footer containers carry no data.
 */
using System.Web.UI;

namespace DevExpress.Web.ASPxTreeList {
	public class TreeListDataCellTemplateContainer : Control, IDataItemContainer, INamingContainer {
		public TreeListDataCellTemplateContainer(TreeListNode node, int itemIndex) {
			Node = node;
			ItemIndex = itemIndex;
		}
		public TreeListNode Node { get; private set; }
		public int ItemIndex { get; private set; }
		/// <summary>
		/// Read through the node on every access, so a null node fails here rather than in the
		/// constructor.
		/// </summary>
		public object DataItem { get { return Node.DataItem; } }
		int IDataItemContainer.DataItemIndex { get { return ItemIndex; } }
		int IDataItemContainer.DisplayIndex { get { return ItemIndex; } }
	}
	public class TreeListEditCellTemplateContainer : TreeListDataCellTemplateContainer {
		public TreeListEditCellTemplateContainer(TreeListNode node, int itemIndex) : base(node, itemIndex) { }
	}
	public class TreeListHeaderTemplateContainer : Control, INamingContainer { }
	public class TreeListFooterCellTemplateContainer : Control, INamingContainer { }
}
