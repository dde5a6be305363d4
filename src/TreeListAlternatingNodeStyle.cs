/*
 * Extends the tree list node style with a three-state Enabled switch stored in view state, and
 * reports changes of it to an optional owner. Both the emptiness test and copying take the switch
 * into account alongside the inherited style properties.
 */
namespace DevExpress.Web.ASPxTreeList {
	using System.Web.UI;
	using System.ComponentModel;
	using System.Web.UI.WebControls;
	using DevExpress.Utils;
	using DevExpress.Web;
	using DevExpress.Web.Internal;
	#region TreeListAlternatingNodeStyle
	public class TreeListAlternatingNodeStyle : TreeListNodeStyle {
		/// <summary>
		/// Null when the parameterless constructor is used; in that case changes to Enabled are
		/// stored but nobody is notified.
		/// </summary>
		private IPropertiesOwner owner;
		public TreeListAlternatingNodeStyle()
			: this(null) {
		}
		public TreeListAlternatingNodeStyle(IPropertiesOwner owner) {
			this.owner = owner;
		}
		protected IPropertiesOwner Owner { get { return owner; } }
		[DevExpressWebASPxTreeListLocalizedDescription("TreeListAlternatingNodeStyleEnabled"), DefaultValue(DefaultBoolean.Default)
		, NotifyParentProperty(true), AutoFormatEnable()]
		public DefaultBoolean Enabled {
			get { return (DefaultBoolean)ViewStateUtils.GetEnumProperty(ViewState, "Enabled", DefaultBoolean.Default); }
			set {
				ViewStateUtils.SetEnumProperty(ViewState, "Enabled", DefaultBoolean.Default, value);
				// Every assignment through this setter notifies the owner, including the one made
				// by CopyFrom.
				if (Owner != null) Owner.Changed(null);
			}
		}
		/// <summary>
		/// Setting only Enabled, for example to True, already makes the style non-empty.
		/// </summary>
		[DevExpressWebASPxTreeListLocalizedDescription("TreeListAlternatingNodeStyleIsEmpty")]
		public override bool IsEmpty { get { return base.IsEmpty && Enabled == DevExpress.Utils.DefaultBoolean.Default; } }
		public override void CopyFrom(Style style) {
			base.CopyFrom(style);
			TreeListAlternatingNodeStyle estyle = style as TreeListAlternatingNodeStyle;
			// A source of another style type contributes only its base properties, and Enabled
			// keeps its current value.
			if (estyle == null) return;
			Enabled = estyle.Enabled;
		}
	}
	#endregion
}
