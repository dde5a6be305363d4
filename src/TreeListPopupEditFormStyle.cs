/*
 * Appearance style for the tree list popup edit form that keeps Spacing, ImageSpacing and
 * HoverStyle working in code, but hides all three from the property grid, IntelliSense and
 * designer serialization.
 */
namespace DevExpress.Web.ASPxTreeList {
	using System.Web.UI;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Web.UI.WebControls;
	public class TreeListPopupEditFormStyle : AppearanceStyle {
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
		public override Unit Spacing { get { return base.Spacing; } set { base.Spacing = value; } }
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
		public override Unit ImageSpacing { get { return base.ImageSpacing; } set { base.ImageSpacing = value; } }
		/// <summary>
		/// HoverStyle stays read-only; the override only returns the base instance and adds the
		/// hiding attributes.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
		public override AppearanceSelectedStyle HoverStyle { get { return base.HoverStyle; } }
	}
}
