// Stand-in for the shared web/data library that the tree list derives from, written from this
// code's calls: style bases over System.Web's Style, and style containers built from StyleInfo lists.
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Utils;
using DevExpress.Web.Internal;

namespace DevExpress.Web {
	public class Paddings : PropertiesBase { }
	public class AppearanceStyleBase : Style {
		readonly Paddings paddings = new Paddings();
		public new virtual bool IsEmpty { get { return base.IsEmpty; } }
		/// <summary>
		/// This Paddings is an empty PropertiesBase with no padding values, and FillStyleAttributes
		/// writes nothing from it, so setting padding on a style has no effect in this stub, unlike
		/// the library's Paddings, which holds padding sizes that reach the rendered style.
		/// </summary>
		public Paddings Paddings { get { return paddings; } }
		public virtual Unit ImageSpacing {
			get { return (Unit)ViewStateUtils.GetObjectProperty(ViewState, "ImageSpacing", Unit.Empty); }
			set { ViewStateUtils.SetObjectProperty(ViewState, "ImageSpacing", Unit.Empty, value); }
		}
		public virtual Unit Spacing {
			get { return (Unit)ViewStateUtils.GetObjectProperty(ViewState, "Spacing", Unit.Empty); }
			set { ViewStateUtils.SetObjectProperty(ViewState, "Spacing", Unit.Empty, value); }
		}
		public virtual VerticalAlign VerticalAlign {
			get { return (VerticalAlign)ViewStateUtils.GetEnumProperty(ViewState, "VerticalAlign", VerticalAlign.NotSet); }
			set { ViewStateUtils.SetEnumProperty(ViewState, "VerticalAlign", VerticalAlign.NotSet, value); }
		}
		public virtual DefaultBoolean Wrap {
			get { return (DefaultBoolean)ViewStateUtils.GetEnumProperty(ViewState, "Wrap", DefaultBoolean.Default); }
			set { ViewStateUtils.SetEnumProperty(ViewState, "Wrap", DefaultBoolean.Default, value); }
		}
		/// <summary>
		/// Style.CopyFrom from System.Web copies only the properties Style itself defines, so
		/// ImageSpacing, Spacing, VerticalAlign and Wrap, which are kept here under their own view
		/// state keys, are not copied, either here or through StylesBase.CopyFrom; the library's
		/// style copying carries them over.
		/// </summary>
		public void Assign(Style source) {
			CopyFrom(source);
		}
		protected override void FillStyleAttributes(CssStyleCollection attributes, IUrlResolutionService urlResolver) {
			base.FillStyleAttributes(attributes, urlResolver);
			if(VerticalAlign != VerticalAlign.NotSet) attributes.Add(HtmlTextWriterStyle.VerticalAlign, VerticalAlign.ToString().ToLowerInvariant());
			if(Wrap == DefaultBoolean.False) attributes.Add(HtmlTextWriterStyle.WhiteSpace, "nowrap");
		}
	}
	public class AppearanceSelectedStyle : AppearanceStyleBase { }
	public class AppearanceStyle : AppearanceStyleBase {
		readonly AppearanceSelectedStyle hoverStyle = new AppearanceSelectedStyle();
		public virtual AppearanceSelectedStyle HoverStyle { get { return hoverStyle; } }
	}
	public class PopupWindowFooterStyle : AppearanceStyle { }
	public class PopupControlModalBackgroundStyle : AppearanceStyle { }
	public class GridViewPopupMainAreaStyle : AppearanceStyle { }

	public delegate AppearanceStyleBase CreateStyleHandler();
	public class StyleInfo {
		public StyleInfo(string name, CreateStyleHandler create) {
			Name = name;
			Create = create;
		}
		public string Name { get; private set; }
		public CreateStyleHandler Create { get; private set; }
	}
	public class StylesBase : PropertiesBase {
		Dictionary<string, AppearanceStyleBase> styles;
		public StylesBase(IPropertiesOwner owner) : base(owner) { }
		protected virtual void PopulateStyleInfoList(List<StyleInfo> list) { }
		Dictionary<string, AppearanceStyleBase> Styles {
			get {
				if(styles == null) {
					List<StyleInfo> list = new List<StyleInfo>();
					PopulateStyleInfoList(list);
					styles = new Dictionary<string, AppearanceStyleBase>();
					foreach(StyleInfo info in list) {
						AppearanceStyleBase style = info.Create();
						if(IsTrackingViewState) ((IStateManager)style).TrackViewState();
						styles[info.Name] = style;
					}
				}
				return styles;
			}
		}
		protected AppearanceStyleBase GetStyle(string name) {
			AppearanceStyleBase style;
			return Styles.TryGetValue(name, out style) ? style : null;
		}
		public virtual void CopyFrom(StylesBase source) {
			Assign(source);
			foreach(KeyValuePair<string, AppearanceStyleBase> pair in source.Styles) {
				AppearanceStyleBase style = GetStyle(pair.Key);
				if(style != null) style.CopyFrom(pair.Value);
			}
		}
		protected override IStateManager[] GetStateManagedObjects() {
			List<IStateManager> list = new List<IStateManager>(base.GetStateManagedObjects());
			foreach(AppearanceStyleBase style in Styles.Values) list.Add(style);
			return list.ToArray();
		}
	}
	public class ButtonControlStyles : StylesBase {
		public ButtonControlStyles(IPropertiesOwner owner) : base(owner) { }
	}
	public class HeaderFilterButtonPanelStyles : StylesBase {
		public HeaderFilterButtonPanelStyles(IPropertiesOwner owner) : base(owner) { }
	}
	public class GridPopupControlStyle : StylesBase {
		public GridPopupControlStyle(IPropertiesOwner owner) : base(owner) { }
		public AppearanceStyle PopupControl { get { return (AppearanceStyle)GetStyle("PopupControl"); } }
		public PopupWindowFooterStyle Footer { get { return (PopupWindowFooterStyle)GetStyle("Footer"); } }
		public PopupControlModalBackgroundStyle ModalBackground { get { return (PopupControlModalBackgroundStyle)GetStyle("ModalBackground"); } }
		/// <summary>
		/// PopulateStyleInfoList never registers "MainArea", so this stub always returns null here,
		/// whereas the library's popup styles supply a MainArea style object.
		/// </summary>
		public AppearanceStyleBase MainArea { get { return GetStyle("MainArea"); } }
		protected override void PopulateStyleInfoList(List<StyleInfo> list) {
			list.Add(new StyleInfo("PopupControl", delegate() { return new AppearanceStyle(); }));
			list.Add(new StyleInfo("Footer", delegate() { return new PopupWindowFooterStyle(); }));
			list.Add(new StyleInfo("ModalBackground", delegate() { return new PopupControlModalBackgroundStyle(); }));
		}
	}
	public class GridFilterBuilderPopupStyle : GridPopupControlStyle {
		public GridFilterBuilderPopupStyle(IPropertiesOwner owner) : base(owner) { }
		public AppearanceStyle ButtonPanel { get { return (AppearanceStyle)GetStyle("ButtonPanel"); } }
		protected override void PopulateStyleInfoList(List<StyleInfo> list) {
			base.PopulateStyleInfoList(list);
			list.Add(new StyleInfo("ButtonPanel", delegate() { return new AppearanceStyle(); }));
		}
	}
	public class GridHeaderFilterPopupStyle : GridPopupControlStyle {
		readonly HeaderFilterButtonPanelStyles buttonPanel;
		public GridHeaderFilterPopupStyle(IPropertiesOwner owner) : base(owner) {
			buttonPanel = new HeaderFilterButtonPanelStyles(owner);
		}
		public HeaderFilterButtonPanelStyles ButtonPanel { get { return buttonPanel; } }
	}
	public class GridPopupControlStyles : StylesBase {
		GridPopupControlStyle common, editForm, customizationWindow;
		GridFilterBuilderPopupStyle filterBuilder;
		GridHeaderFilterPopupStyle headerFilter;
		public GridPopupControlStyles(IPropertiesOwner owner) : base(owner) { }
		public GridPopupControlStyle Common { get { return common ?? (common = CreateCommonStyle()); } }
		public GridPopupControlStyle EditForm { get { return editForm ?? (editForm = CreateEditFormStyle()); } }
		public GridPopupControlStyle CustomizationWindow { get { return customizationWindow ?? (customizationWindow = CreateCustomizationWindowStyle()); } }
		public GridFilterBuilderPopupStyle FilterBuilder { get { return filterBuilder ?? (filterBuilder = CreateFilterBuilderStyle()); } }
		public GridHeaderFilterPopupStyle HeaderFilter { get { return headerFilter ?? (headerFilter = CreateHeaderFilterStyle()); } }
		protected virtual GridPopupControlStyle CreateCommonStyle() { return new GridPopupControlStyle(Owner); }
		protected virtual GridPopupControlStyle CreateEditFormStyle() { return new GridPopupControlStyle(Owner); }
		protected virtual GridPopupControlStyle CreateCustomizationWindowStyle() { return new GridPopupControlStyle(Owner); }
		protected virtual GridFilterBuilderPopupStyle CreateFilterBuilderStyle() { return new GridFilterBuilderPopupStyle(Owner); }
		protected virtual GridHeaderFilterPopupStyle CreateHeaderFilterStyle() { return new GridHeaderFilterPopupStyle(Owner); }
		protected override IStateManager[] GetStateManagedObjects() {
			return ViewStateUtils.GetMergedStateManagedObjects(base.GetStateManagedObjects(), Common, EditForm, CustomizationWindow, FilterBuilder, HeaderFilter);
		}
	}
}
