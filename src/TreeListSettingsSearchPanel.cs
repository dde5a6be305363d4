/*
 * Tree list search panel settings whose ColumnNames redeclares the base property to carry
 * tree-list designer attributes. Get and set pass straight through to the base property.
 */
namespace DevExpress.Web.ASPxTreeList {
	using DevExpress.Web;
	using System.ComponentModel;
	public class TreeListSettingsSearchPanel : ASPxGridSearchPanelSettings {
		public TreeListSettingsSearchPanel(IPropertiesOwner treeList)
			: base(treeList) {
		}
		[LocalizableAttribute(false),
		 DefaultValue("*"), NotifyParentProperty(true)]
		public string ColumnNames {
			get { return base.ColumnNames; }
			set {
				base.ColumnNames = value;
			}
		}
	}
}
