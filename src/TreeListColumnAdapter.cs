/*
 * Adapts a tree list data column to the shared grid filtering interfaces, so filter row, header
 * filter, filter control and search panel code can query it like any grid column. Most answers
 * come from the column's own settings. DefaultBoolean.Default values fall back to the owning tree
 * list's behavior settings. Filter strings and criteria come from the tree list's filter helper.
 * The owning tree list is looked up through the column's collection on every access.
 * FilterExpression, Criteria, GetFilterMode and HasFilterButton handle a detached column. Members
 * that reach TreeList without that check need the column to be in a TreeListColumnCollection.
 */
using System;
using DevExpress.Web.Internal;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Web.FilterControl;
using DevExpress.Utils;
using DevExpress.Web.ASPxTreeList.Internal;

namespace DevExpress.Web.ASPxTreeList {
    public class TreeListColumnAdapter : IDataColumnAdapter, IFilterColumn, IFilterablePropertyInfo {
        public TreeListColumnAdapter(TreeListDataColumn column) {
            this.Column = column;
        }
        #region Properties
        /// <summary>
        /// Resolved on each access rather than stored, so it always reflects the column's current
        /// collection. It is null when that collection is not a TreeListColumnCollection.
        /// </summary>
        public ASPxTreeList TreeList {
            get {
                TreeListColumnCollection columns = Column.Collection as TreeListColumnCollection;
                if (columns == null)
                    return null;
                return columns.TreeList;
            }
        }
        public TreeListDataColumn Column { get; private set; }
        public TreeListFilterHelper FilterHelper {
            get { return TreeList.FilterHelper; }
        }
        public bool IsMultiSelectHeaderFilter {
            get { return FilterHelper.GetIsMultiSelectHeaderFilter(Column, HeaderFilterMode); }
        }
        public bool IsDateRangeHeaderFilterMode {
            get { return FilterHelper.GetIsDateRangeHeaderFilterMode(Column, HeaderFilterMode); }
        }
        /// <summary>
        /// A column has data when it is bound to a field name or is unbound with a declared unbound
        /// type. Without data, auto filtering and the header filter button are both turned off
        /// below.
        /// </summary>
        public bool HasData {
            get { return !String.IsNullOrEmpty(Column.FieldName) || Column.UnboundType != DevExpress.Data.UnboundColumnType.Bound; }
        }
        /// <summary>
        /// Yields an empty string rather than null when the column is detached, which lets
        /// IsFiltered report false in that case.
        /// </summary>
        public string FilterExpression {
            get {
                if(TreeList == null) return string.Empty;
                return TreeList.FilterHelper.GetColumnFilterString(Column);
            }
        }
        public bool IsFiltered {
            get { return !string.IsNullOrEmpty(FilterExpression); }
        }
        public CriteriaOperator Criteria {
            get {
                if(TreeList == null) return null;
                return TreeList.FilterHelper.GetColumnFilter(Column);
            }
        }
        public GridHeaderFilterMode HeaderFilterMode { get { return Column.SettingsHeaderFilter.Mode; } }
        /// <summary>
        /// Position in the tree list's full column collection. IFilterColumn.Index and
        /// IDataColumnAdapter.GlobalIndex report the same value.
        /// </summary>
        public int GlobalIndex { get { return TreeList.Columns.IndexOf(Column); } }
        public EditPropertiesBase PropertiesEdit {
            get { return Column.PropertiesEdit; }
        }
        #region AllowAutoFilter
        /// <summary>
        /// Image and time editors rule out auto filtering whatever the settings say; for every
        /// other editor, the column and tree list settings decide.
        /// </summary>
        public bool AllowAutoFilter {
            get {
                if(PropertiesEdit is ImageEditPropertiesBase) return false;
                if(PropertiesEdit is TimeEditProperties) return false;
                return AllowAutoFilterInternal;
            }
        }
        protected bool AllowAutoFilterInternal {
            get {
                if(!HasData) return false;
                // A column left at Default follows the tree list's
                // SettingsBehavior.AllowAutoFilter, while True or False on the column overrides
                // it. For example, a Default column in a tree list with AllowAutoFilter true gives
                // true.
                if(Column.AllowAutoFilter == DefaultBoolean.Default)
                    return TreeList.SettingsBehavior.AllowAutoFilter;
                return Column.AllowAutoFilter == DefaultBoolean.True;
            }
        }
        #endregion
        #region HasFilterButton
        public bool HasFilterButton {
                get {
                    if(!HasData) return false;
                    // For a Default column, the tree list's AllowHeaderFilter behavior and
                    // ShowHeaderFilterButton must both be true. For example, AllowHeaderFilter
                    // true with ShowHeaderFilterButton false gives no button. When detached, only
                    // an explicit True on the column enables the button.
                    if(TreeList != null && Column.AllowHeaderFilter == DefaultBoolean.Default) {
                        if(!TreeList.SettingsBehavior.AllowHeaderFilter)
                            return false;
                        return TreeList.Settings.ShowHeaderFilterButton;
                    }
                    return Column.AllowHeaderFilter == DefaultBoolean.True;
            }
        }
        #endregion
        #endregion
        public Type GetColumnType() {
            return Column.GetColumnType();
        }
        /// <summary>
        /// When attached, the shared grid helper resolves the mode and is told whether the editor
        /// is a check box. A detached column reports its configured FilterMode unchanged.
        /// </summary>
        public ColumnFilterMode GetFilterMode() {
            if (TreeList != null)
                return GridFilterUtils.GetColumnFilterMode(Column.FilterMode, PropertiesEdit is CheckBoxProperties, false);
            return Column.FilterMode;
        }
        /// <summary>
        /// Editors shown as an image or a progress bar, and check boxes using display images, are
        /// left out of search panel filtering. Any other editor, including a null one, is allowed.
        /// </summary>
        public bool AllowSearchPanelFilter {
            get {
                EditPropertiesBase props = PropertiesEdit;
                if(props is ImageEditPropertiesBase || props is ProgressBarProperties)
                    return false;

                CheckBoxProperties checkBoxProps = props as CheckBoxProperties;
                if(checkBoxProps != null && checkBoxProps.UseDisplayImages)
                    return false;
                return true;
            }
        }
        #region IColumnAdapter members

        IFilterHelperOwner IDataColumnAdapter.Owner {
            get { return TreeList; }
        }
        DefaultBoolean IDataColumnAdapter.AllowAutoFilterTextInputTimer {
            get { return Column.AllowAutoFilterTextInputTimer; }
        }
        /// <summary>
        /// Reported as available for every column; the AllowAutoFilter property is evaluated
        /// separately.
        /// </summary>
        bool IDataColumnAdapter.HasAutoFilter {
            get { return true; }
        }
        bool IDataColumnAdapter.HasHeaderFilter {
            get { return HasFilterButton; }
        }
        DefaultBoolean IDataColumnAdapter.ShowFilterRowMenu {
            get { return Column.ShowFilterRowMenu; }
        }
        /// <summary>
        /// The Like item is never offered in this column's filter row menu.
        /// </summary>
        DefaultBoolean IDataColumnAdapter.ShowFilterRowMenuLikeItem {
            get { return DefaultBoolean.False; }
        }
        bool IDataColumnAdapter.AllowSearchPanelFilter {
            get { return AllowSearchPanelFilter; }
        }
        DefaultBoolean IDataColumnAdapter.AllowFilterBySearchPanel {
            get { return Column.AllowFilterBySearchPanel; }
        }
        bool IDataColumnAdapter.IsMultiSelectHeaderFilter {
            get { return IsMultiSelectHeaderFilter; }
        }
        bool IDataColumnAdapter.IsDateRangeHeaderFilterMode {
            get { return IsDateRangeHeaderFilterMode; }
        }
        string IDataColumnAdapter.FilterExpression {
            get { return FilterExpression; }
        }
        CriteriaOperator IDataColumnAdapter.Criteria {
            get { return Criteria; }
        }
        int IDataColumnAdapter.GlobalIndex {
            get { return GlobalIndex; }
        }
        GridHeaderFilterMode IDataColumnAdapter.HeaderFilterMode {
            get { return HeaderFilterMode; }
        }
        GridDataColumnHeaderFilterSettings IDataColumnAdapter.SettingsHeaderFilter {
            get { return Column.SettingsHeaderFilter; }
        }
        AutoFilterCondition IDataColumnAdapter.GetColumnAutoFilterCondition() {
            return Column.GetAutoFilterCondition();
        }
        EditPropertiesBase IDataColumnAdapter.GetColumnEdit() {
            return PropertiesEdit;
        }
        Type IDataColumnAdapter.GetDataType() {
            return GetColumnType();
        }
        ColumnFilterMode IDataColumnAdapter.GetFilterMode() {
            return GetFilterMode();
        }
        bool IDataColumnAdapter.ShowInFilterControl {
            get { return Column.ShowInFilterControlInternal; }
        }
        string IDataColumnAdapter.GetFilterPopupItemText(object value) {
            return TreeList.RenderHelper.GetFilterItemDisplayText(Column, value, true);
        }
        SearchPanelColumnInfoWrapper IDataColumnAdapter.GetSearchPanelColumnInfo() {
            return GetSearchPanelColumnInfo();
        }
        bool IDataColumnAdapter.ShowHeaderFilterListBoxSearchUI {
            get { return TreeList.Settings.ShowHeaderFilterListBoxSearchUI; }
        }

        /// <summary>
        /// In display-text mode the column is filtered as strings. Otherwise the clause class is
        /// derived from the column's editor properties.
        /// </summary>
        FilterColumnClauseClass IFilterColumn.ClauseClass {
            get {
                if(GetFilterMode() == ColumnFilterMode.DisplayText)
                    return FilterColumnClauseClass.String;
                return FilterControlColumn.GetClauseClass(this, PropertiesEdit);
            }
        }
        int IFilterColumn.Index { get { return GlobalIndex; } }
        /// <summary>
        /// Kept in step with ClauseClass: display-text mode supplies newly created string editor
        /// properties in place of the column's editor.
        /// </summary>
        EditPropertiesBase IFilterColumn.PropertiesEdit {
            get {
                if(GetFilterMode() == ColumnFilterMode.DisplayText)
                    return EditRegistrationInfo.CreatePropertiesByDataType(typeof(string));
                return PropertiesEdit;
            }
        }

        string IFilterablePropertyInfo.DisplayName { get { return Column.ToString(); } }
        string IFilterablePropertyInfo.PropertyName { get { return Column.FieldName; } }
        Type IFilterablePropertyInfo.PropertyType { get { return GetColumnType(); } }

        #endregion
        /// <summary>
        /// Returns null when the filter helper builds no column info for the field name, so callers
        /// must allow for a column without a search panel entry.
        /// </summary>
        protected SearchPanelColumnInfoWrapper GetSearchPanelColumnInfo() {
            DataColumnInfo info = FilterHelper.CreateDataColumnInfo(Column.FieldName);
            if(info != null)
                return new SearchPanelColumnInfoWrapper(info, Column.ColumnAdapter);
            return null;
        }
        void IDataColumnAdapter.OnColumnChanged() {
            Column.OnColumnChanged();
        }
    }
}
