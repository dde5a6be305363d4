/*
 * Gives the tree list its own customization-window popup settings type, which adds nothing to the
 * grid base it hands the owner to.
 */
namespace DevExpress.Web.ASPxTreeList {
	using System.Web.UI;
	using DevExpress.Web.ASPxTreeList;
	using DevExpress.Web.Internal;
	public class TreeListCustomizationWindowPopupSettings : GridCustomizationWindowPopupSettings {
		public TreeListCustomizationWindowPopupSettings(IPropertiesOwner treeList)
			: base(treeList) {
		}
	}
}
