/*
 * Gives the tree list its own filter-control popup settings type, which adds nothing to the grid
 * base it hands the owner to.
 */
namespace DevExpress.Web.ASPxTreeList {
	using System.Web.UI;
	using DevExpress.Web.ASPxTreeList;
	using DevExpress.Web.Internal;
	public class TreeListFilterControlPopupSettings : GridFilterControlPopupSettings {
		public TreeListFilterControlPopupSettings(IPropertiesOwner treeList)
			: base(treeList) {
		}
	}
}
