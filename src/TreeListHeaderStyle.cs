/*
 * Header style for the tree list that exposes the inherited image spacing under the name
 * SortImageSpacing and republishes Paddings with designer persistence attributes.
 */
namespace DevExpress.Web.ASPxTreeList {
	using System.Web.UI;
	using System.ComponentModel;
	using System.Web.UI.WebControls;
	using System.Drawing.Design;
	using DevExpress.Utils;
	using DevExpress.Web.Internal;
	using DevExpress.Data;
	using DevExpress.Web;
	public class TreeListHeaderStyle : AppearanceStyleBase {
		protected internal const string MSTouchDraggableMarkerCssClassName = "dxtlHDR_MSDraggable";
		/// <summary>
		/// SortImageSpacing has no storage of its own: reading or writing it goes straight to
		/// ImageSpacing, so the two always hold the same value.
		/// </summary>
		[
		AutoFormatEnable(), NotifyParentProperty(true), DevExpressWebASPxTreeListLocalizedDescription("TreeListHeaderStyleSortImageSpacing"),
		DefaultValue(typeof(Unit), ""),
		]
		public Unit SortImageSpacing { get { return ImageSpacing; } set { ImageSpacing = value; } }
		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), AutoFormatEnable(),
		DevExpressWebASPxTreeListLocalizedDescription("TreeListHeaderStylePaddings")]
		public new Paddings Paddings { get { return base.Paddings; } }
	}
}
