/*
 * Adapts the grid filter control settings to ASPxTreeList, taking the tree list as owner. The
 * constructor sets this class's own private AllowHierarchicalColumns and ShowAllDataSourceColumns
 * to false.
 */
using DevExpress.Data;
using System.Web.UI.WebControls;
namespace DevExpress.Web.ASPxTreeList {
    public class TreeListSettingsFilterControl : ASPxGridFilterControlSettings {
        public TreeListSettingsFilterControl(ASPxTreeList treeList) : base(treeList) {
            AllowHierarchicalColumns = false;
            ShowAllDataSourceColumns = false;
        }
        bool AllowHierarchicalColumns { get; set; }
        int HierarchicalColumnPopupHeight { get; set; }
        int MaxHierarchyDepth { get; set; }
        bool ShowAllDataSourceColumns { get; set; }
    }
}
