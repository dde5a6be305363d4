/*
 * Pager panel style for the tree list that republishes Paddings and Spacing with designer
 * attributes. It hides VerticalAlign and Wrap from the property grid and from markup
 * serialization, while still passing them through to the base style.
 */
namespace DevExpress.Web.ASPxTreeList {
	using System.Web.UI;
	using System.ComponentModel;
	using System.Web.UI.WebControls;
	using DevExpress.Utils;
	public class TreeListPagerPanelStyle : AppearanceStyleBase {
		[
		PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), AutoFormatEnable(),
		DevExpressWebASPxTreeListLocalizedDescription("TreeListPagerPanelStylePaddings")
		]
		public new Paddings Paddings { get { return base.Paddings; } }
		/// <summary>
		/// VerticalAlign and Wrap are hidden, not disabled: code can still set them and the value
		/// reaches the base style unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override VerticalAlign VerticalAlign { get { return base.VerticalAlign; } set { base.VerticalAlign = value; } }
		/// <summary>
		/// Declared with new, so these attributes apply only when Spacing is reached through this
		/// type; both paths read and write the same base value.
		/// </summary>
		[DefaultValue(typeof(Unit), ""), NotifyParentProperty(true), AutoFormatEnable(), DevExpressWebASPxTreeListLocalizedDescription("TreeListPagerPanelStyleSpacing")]
		public new Unit Spacing { get { return base.Spacing; } set { base.Spacing = value; } }
		[EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public override DefaultBoolean Wrap { get { return base.Wrap; } set { base.Wrap = value; } }
	}
}
