/*
 * Checks the filtering rules a data column reports through IDataColumnAdapter: whether auto
 * filter, header filter and search panel filtering are allowed, which filter mode applies, and how
 * header filter modes are classed. Most checks attach the column to a fresh ASPxTreeList first.
 * Several rules combine the column's DefaultBoolean settings with the list's Settings and
 * SettingsBehavior, and a detached column can answer differently.
 */
using DevExpress.Utils;
using DevExpress.Web;
using DevExpress.Web.ASPxTreeList;
using Xunit;

public class FilterRuleTests {
	/// <summary>
	/// Gives each column its own one-column tree list, so a test can change list settings through
	/// the adapter's TreeList without affecting any other column.
	/// </summary>
	static IDataColumnAdapter Adapter(TreeListDataColumn column) {
		ASPxTreeList treeList = new ASPxTreeList();
		treeList.Columns.Add(column);
		return column.ColumnAdapter;
	}
	[Fact]
	public void AllowAutoFilter() {
		Assert.False(Adapter(new TreeListImageColumn { FieldName = "A", AllowAutoFilter = DefaultBoolean.True }).AllowAutoFilter);
		Assert.False(Adapter(new TreeListTimeEditColumn { FieldName = "A", AllowAutoFilter = DefaultBoolean.True }).AllowAutoFilter);
		Assert.False(Adapter(new TreeListTextColumn { AllowAutoFilter = DefaultBoolean.True }).AllowAutoFilter);
		IDataColumnAdapter adapter = Adapter(new TreeListTextColumn { FieldName = "A" });
		Assert.True(adapter.AllowAutoFilter);
		((TreeListColumnAdapter)adapter).TreeList.SettingsBehavior.AllowAutoFilter = false;
		Assert.False(adapter.AllowAutoFilter);
		((TreeListColumnAdapter)adapter).Column.AllowAutoFilter = DefaultBoolean.True;
		Assert.True(adapter.AllowAutoFilter);
	}
	[Fact]
	public void HeaderFilterButton() {
		Assert.True(new TreeListTextColumn { FieldName = "A", AllowHeaderFilter = DefaultBoolean.True }.HasFilterButton());
		Assert.False(new TreeListTextColumn { FieldName = "A" }.HasFilterButton());
		TreeListTextColumn column = new TreeListTextColumn { FieldName = "A" };
		IDataColumnAdapter adapter = Adapter(column);
		Assert.False(adapter.HasHeaderFilter);
		column.TreeList.Settings.ShowHeaderFilterButton = true;
		Assert.True(adapter.HasHeaderFilter);
		column.TreeList.SettingsBehavior.AllowHeaderFilter = false;
		Assert.False(adapter.HasHeaderFilter);
		column.AllowHeaderFilter = DefaultBoolean.True;
		Assert.True(adapter.HasHeaderFilter);
	}
	[Fact]
	public void FilterModeAndSearchPanel() {
		Assert.Equal(ColumnFilterMode.Value, Adapter(new TreeListCheckColumn { FilterMode = ColumnFilterMode.DisplayText }).GetFilterMode());
		Assert.Equal(ColumnFilterMode.DisplayText, Adapter(new TreeListTextColumn { FilterMode = ColumnFilterMode.DisplayText }).GetFilterMode());
		Assert.Equal(ColumnFilterMode.DisplayText, new TreeListCheckColumn { FilterMode = ColumnFilterMode.DisplayText }.ColumnAdapter.GetFilterMode());

		// Text and plain check columns allow search panel filtering; binary image and progress bar
		// columns do not. Switching on UseDisplayImages afterwards turns it off, and reading the
		// adapter again reflects that change.
		Assert.True(Adapter(new TreeListTextColumn()).AllowSearchPanelFilter);
		Assert.False(Adapter(new TreeListBinaryImageColumn()).AllowSearchPanelFilter);
		Assert.False(Adapter(new TreeListProgressBarColumn()).AllowSearchPanelFilter);
		TreeListCheckColumn check = new TreeListCheckColumn();
		Assert.True(Adapter(check).AllowSearchPanelFilter);
		check.PropertiesCheckEdit.UseDisplayImages = true;
		Assert.False(check.ColumnAdapter.AllowSearchPanelFilter);
	}
	[Fact]
	public void HeaderFilterModes() {
		TreeListDateTimeColumn date = new TreeListDateTimeColumn { FieldName = "Date" };
		TreeListTextColumn text = new TreeListTextColumn { FieldName = "Name" };
		IDataColumnAdapter dateAdapter = Adapter(date), textAdapter = Adapter(text);
		Assert.False(dateAdapter.IsMultiSelectHeaderFilter);
		text.SettingsHeaderFilter.Mode = GridHeaderFilterMode.CheckedList;
		Assert.True(textAdapter.IsMultiSelectHeaderFilter);
		text.SettingsHeaderFilter.Mode = GridHeaderFilterMode.DateRangeCalendar;
		Assert.False(textAdapter.IsDateRangeHeaderFilterMode);
		date.SettingsHeaderFilter.Mode = GridHeaderFilterMode.DateRangePicker;
		Assert.True(dateAdapter.IsDateRangeHeaderFilterMode);
		Assert.True(dateAdapter.IsMultiSelectHeaderFilter);

		// A date column's header filter settings expose calendar, picker and periods settings,
		// each of a tree-list-specific type.
		TreeListColumnSettingsHeaderFilter settings = (TreeListColumnSettingsHeaderFilter)date.SettingsHeaderFilter;
		Assert.IsType<TreeListColumnDateRangeCalendarSettings>(settings.DateRangeCalendarSettings);
		Assert.IsType<TreeListColumnDateRangePickerSettings>(settings.DateRangePickerSettings);
		Assert.IsType<TreeListColumnDateRangePeriodsSettings>(settings.DateRangePeriodsSettings);
	}
}
