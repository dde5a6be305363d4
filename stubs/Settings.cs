// Stand-in for the shared web/data library that the tree list derives from, written from this
// code's calls: grid settings bases (texts, search panel, filter builder, loading panel, popups)
// and the column header filter settings whose changes reach the column adapter.
using System.Web;
using System.Web.UI;
using DevExpress.Web.Internal;

namespace DevExpress.Web {
	public class ASPxGridTextSettingsBase : PropertiesBase {
		public ASPxGridTextSettingsBase(IPropertiesOwner owner) : base(owner) { }
		public string CommandApplyFilter {
			get { return GetStringProperty("CommandApplyFilter", string.Empty); }
			set { SetStringProperty("CommandApplyFilter", string.Empty, value); Changed(); }
		}
		public string CommandClearFilter {
			get { return GetStringProperty("CommandClearFilter", string.Empty); }
			set { SetStringProperty("CommandClearFilter", string.Empty, value); Changed(); }
		}
		/// <summary>
		/// In this stub the fallback button texts are fixed English words and the search-panel and
		/// remaining button types ignore any configured text, whereas the library takes its default
		/// texts from its localizer, so tests should not rely on these strings matching a localized
		/// grid.
		/// </summary>
		protected string GetCommandButtonText(GridCommandButtonType buttonType, bool encode) {
			string text;
			switch(buttonType) {
				case GridCommandButtonType.ApplyFilter: text = GetText(CommandApplyFilter, "Apply"); break;
				case GridCommandButtonType.ClearFilter: text = GetText(CommandClearFilter, "Clear"); break;
				case GridCommandButtonType.ApplySearchPanelFilter: text = "Search"; break;
				default: text = "Clear"; break;
			}
			return encode ? HttpUtility.HtmlEncode(text) : text;
		}
		static string GetText(string text, string defaultText) {
			return string.IsNullOrEmpty(text) ? defaultText : text;
		}
	}
	public class ASPxGridSearchPanelSettings : PropertiesBase {
		public ASPxGridSearchPanelSettings(IPropertiesOwner owner) : base(owner) { }
		public string ColumnNames {
			get { return GetStringProperty("ColumnNames", "*"); }
			set { SetStringProperty("ColumnNames", "*", value); Changed(); }
		}
	}
	public class ASPxGridFilterControlSettings : PropertiesBase {
		public ASPxGridFilterControlSettings(IPropertiesOwner owner) : base(owner) { }
	}
	public class SettingsLoadingPanel : PropertiesBase {
		public SettingsLoadingPanel(IPropertiesOwner owner) : base(owner) { }
		public string Text {
			get { return GetStringProperty("Text", "Loading\u2026"); }
			set { SetStringProperty("Text", "Loading\u2026", value); Changed(); }
		}
	}
	public class GridEditFormPopupSettings : PropertiesBase {
		public GridEditFormPopupSettings(IPropertiesOwner owner) : base(owner) { }
	}
	public class GridCustomizationWindowPopupSettings : PropertiesBase {
		public GridCustomizationWindowPopupSettings(IPropertiesOwner owner) : base(owner) { }
	}
	public class GridHeaderFilterPopupSettings : PropertiesBase {
		public GridHeaderFilterPopupSettings(IPropertiesOwner owner) : base(owner) { }
	}
	public class GridFilterControlPopupSettings : PropertiesBase {
		public GridFilterControlPopupSettings(IPropertiesOwner owner) : base(owner) { }
	}
	public class ASPxGridPopupControlSettings : PropertiesBase {
		GridEditFormPopupSettings editForm;
		GridCustomizationWindowPopupSettings customizationWindow;
		GridHeaderFilterPopupSettings headerFilter;
		GridFilterControlPopupSettings filterControl;
		public ASPxGridPopupControlSettings(IPropertiesOwner owner) : base(owner) { }
		public GridEditFormPopupSettings EditForm { get { return editForm ?? (editForm = CreateEditFormSettings()); } }
		public GridCustomizationWindowPopupSettings CustomizationWindow { get { return customizationWindow ?? (customizationWindow = CreateCustomizationPopupSettings()); } }
		public GridHeaderFilterPopupSettings HeaderFilter { get { return headerFilter ?? (headerFilter = CreateHeaderFilterPopupSettings()); } }
		public GridFilterControlPopupSettings FilterControl { get { return filterControl ?? (filterControl = CreateFilterControlPopupSettings()); } }
		protected virtual GridEditFormPopupSettings CreateEditFormSettings() { return new GridEditFormPopupSettings(Owner); }
		protected virtual GridCustomizationWindowPopupSettings CreateCustomizationPopupSettings() { return new GridCustomizationWindowPopupSettings(Owner); }
		protected virtual GridHeaderFilterPopupSettings CreateHeaderFilterPopupSettings() { return new GridHeaderFilterPopupSettings(Owner); }
		protected virtual GridFilterControlPopupSettings CreateFilterControlPopupSettings() { return new GridFilterControlPopupSettings(Owner); }
		public override void Assign(PropertiesBase source) {
			base.Assign(source);
			ASPxGridPopupControlSettings settings = source as ASPxGridPopupControlSettings;
			if(settings == null) return;
			EditForm.Assign(settings.EditForm);
			CustomizationWindow.Assign(settings.CustomizationWindow);
			HeaderFilter.Assign(settings.HeaderFilter);
			FilterControl.Assign(settings.FilterControl);
		}
		protected override IStateManager[] GetStateManagedObjects() {
			return ViewStateUtils.GetMergedStateManagedObjects(base.GetStateManagedObjects(), EditForm, CustomizationWindow, HeaderFilter, FilterControl);
		}
	}
	/// <summary>
	/// These date range settings classes are empty in this stub, so they hold no calendar, picker
	/// or period options. In the library each one carries its own configurable properties for the
	/// header filter's date range mode.
	/// </summary>
	public class GridColumnDateRangeCalendarSettings : PropertiesBase { }
	public class GridColumnDateRangePickerSettings : PropertiesBase { }
	public class GridColumnDateRangePeriodsSettings : PropertiesBase { }
	public class GridDataColumnHeaderFilterSettings : PropertiesBase {
		readonly IDataColumnAdapter columnAdapter;
		GridColumnDateRangeCalendarSettings calendarSettings;
		GridColumnDateRangePickerSettings pickerSettings;
		GridColumnDateRangePeriodsSettings periodsSettings;
		public GridDataColumnHeaderFilterSettings(IDataColumnAdapter columnAdapter) {
			this.columnAdapter = columnAdapter;
		}
		public GridHeaderFilterMode Mode {
			get { return (GridHeaderFilterMode)GetEnumProperty("Mode", GridHeaderFilterMode.List); }
			set {
				if(value == Mode) return;
				SetEnumProperty("Mode", GridHeaderFilterMode.List, value);
				Changed();
			}
		}
		public GridColumnDateRangeCalendarSettings DateRangeCalendarSettings { get { return calendarSettings ?? (calendarSettings = CreateCalendarSettings()); } }
		public GridColumnDateRangePickerSettings DateRangePickerSettings { get { return pickerSettings ?? (pickerSettings = CreateDateRangePickerSettings()); } }
		public GridColumnDateRangePeriodsSettings DateRangePeriodsSettings { get { return periodsSettings ?? (periodsSettings = CreateDateRangePeriodsSettings()); } }
		protected virtual GridColumnDateRangeCalendarSettings CreateCalendarSettings() { return new GridColumnDateRangeCalendarSettings(); }
		protected virtual GridColumnDateRangePickerSettings CreateDateRangePickerSettings() { return new GridColumnDateRangePickerSettings(); }
		protected virtual GridColumnDateRangePeriodsSettings CreateDateRangePeriodsSettings() { return new GridColumnDateRangePeriodsSettings(); }
		protected internal override void Changed() {
			columnAdapter.OnColumnChanged();
		}
		protected override IStateManager[] GetStateManagedObjects() {
			return ViewStateUtils.GetMergedStateManagedObjects(base.GetStateManagedObjects(), DateRangeCalendarSettings, DateRangePickerSettings, DateRangePeriodsSettings);
		}
	}
}
