/*
 * Describes a tree-list column bound to a data field. Its settings are stored through the base
 * class's typed property helpers, each called with a key and a default value, and most setters
 * skip unchanged values before notifying the owning tree list. Sort index and order go through the
 * tree list when the column is attached and are stored directly when it is not. Filtering data
 * comes from a column adapter created in the constructor. Cell editor properties are created
 * lazily. Grid and filter interfaces are implemented by forwarding to the column's own members or
 * to that adapter.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Web.UI;
using System.Web.UI.Design;
using System.ComponentModel;
using System.Drawing.Design;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Web.FilterControl;
using DevExpress.Web.Internal;
namespace DevExpress.Web.ASPxTreeList {
	public class TreeListDataColumn : TreeListColumn, IDataSourceViewSchemaAccessor, IWebGridDataColumnBase, IWebGridColumn, IFilterColumn, IFilterablePropertyInfo  {
		ITemplate dataCellTemplate;
		ITemplate editCellTemplate;
		ITemplate filterCellTemplate;
		EditPropertiesBase propertiesEdit;
		TreeListColumnEditFormSettings editFormSettings;
		TreeListColumnSettingsHeaderFilter settingsHeaderFilter;
		TreeListCellStyle editCellStyle;
		TreeListCellStyle editFormCaptionStyle;
		TreeListFilterCellStyle filterCellStyle;
		/// <summary>
		/// ColumnAdapter must be assigned before the header filter settings are built, because they
		/// receive it. With the lines swapped they would get null. The styles and edit form
		/// settings are created once here and are only exposed through getters.
		/// </summary>
		public TreeListDataColumn() {
			this.ColumnAdapter = new TreeListColumnAdapter(this);
			this.editFormSettings = new TreeListColumnEditFormSettings(this);
			this.settingsHeaderFilter = new TreeListColumnSettingsHeaderFilter(ColumnAdapter);
			this.editCellStyle = new TreeListCellStyle();
			this.editFormCaptionStyle = new TreeListCellStyle();
			this.filterCellStyle = new TreeListFilterCellStyle();
		}
		/// <summary>
		/// Chains to the parameterless constructor, so adapter, settings and styles exist before
		/// FieldName is set and its change notification runs.
		/// </summary>
		public TreeListDataColumn(string fieldName)
			: this() {
			this.FieldName = fieldName;
		}
		/// <summary>
		/// Chains through the field-name constructor, so Caption is set last.
		/// </summary>
		public TreeListDataColumn(string fieldName, string caption)
			: this(fieldName) {
			this.Caption = caption;
		}
		/// <summary>
		/// Picks a column subclass from a data type: DateTime gives a date column, bool gives a
		/// check column, and any other type gives a text column. A null type fails both comparisons
		/// and also gives a text column.
		/// </summary>
		internal static TreeListDataColumn CreateInstance(Type dataType) {
			if(dataType == typeof(DateTime)) return new TreeListDateTimeColumn();
			if(dataType == typeof(bool)) return new TreeListCheckColumn();
			return new TreeListTextColumn();
		}
		#region Properties
		[
		Category("Behavior"), DefaultValue(false), AutoFormatDisable,
		DevExpressWebASPxTreeListLocalizedDescription("TreeListDataColumnReadOnly"),
		NotifyParentProperty(true)
		]
		public bool ReadOnly {
			get { return GetBoolProperty("ReadOnly", false); }
			set { SetBoolProperty("ReadOnly", false, value); }
		}
		[
		NotifyParentProperty(true), AutoFormatDisable, DevExpressWebASPxTreeListLocalizedDescription("TreeListDataColumnExportWidth"), Category("Appearance"),
		DefaultValue(0)
		]
		public int ExportWidth {
			// The default of 0 is accepted.
			get { return GetIntProperty("ExportWidth", 0); }
			set {
				// The value goes through CommonUtils.CheckNegativeValue, tagged with the property
				// name, before anything is stored.
				CommonUtils.CheckNegativeValue(value, "ExportWidth");
				SetIntProperty("ExportWidth", 0, value); }
		}
		[
		NotifyParentProperty(true), Category("Behavior"),
		DevExpressWebASPxTreeListLocalizedDescription("TreeListDataColumnEditFormSettings"),
		PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		AutoFormatDisable
		]
		public TreeListColumnEditFormSettings EditFormSettings { get { return editFormSettings; } }
		#region SettingsHeaderFilter
		[
		Category("Behavior"), AutoFormatDisable, NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public GridDataColumnHeaderFilterSettings SettingsHeaderFilter {
			get { return settingsHeaderFilter; }
		}
		#endregion
		[
		Category("Data"), DefaultValue(""),
		DevExpressWebASPxTreeListLocalizedDescription("TreeListDataColumnFieldName"),
		TypeConverter(typeof(DataSourceViewSchemaConverter)), Localizable(false), AutoFormatDisable,
		NotifyParentProperty(true)
		]
		public virtual string FieldName {
			get { return GetStringProperty("FieldName", string.Empty); }
			// This setter has no equality check, unlike most setters here. Every assignment, even
			// of the current name, raises OnColumnChanged.
			set {
				SetStringProperty("FieldName", string.Empty, value);
				this.OnColumnChanged();
			}
		}
		[
		Category("Data"), DefaultValue(-1),
		DevExpressWebASPxTreeListLocalizedDescription("TreeListDataColumnSortIndex"),
		NotifyParentProperty(true), AutoFormatDisable
		]
		public virtual int SortIndex {
			// -1 is the unsorted value. IsSorted also requires a SortOrder other than None, so an
			// index alone does not make the column sorted.
			get { return GetIntProperty("SortIndex", -1); }
			set {
				// Assigning the current index does nothing.
				if(value != SortIndex) {
					// When attached, the tree list's UpdateDataColumnSortIndex handles the change,
					// which can involve other columns. When detached, the value is simply stored
					// through SetSortIndex.
					if(TreeList != null)
						TreeList.UpdateDataColumnSortIndex(this, value);
					else
						SetSortIndex(value);
				}
			}
		}
		[
		Category("Data"), DefaultValue(ColumnSortOrder.None),
		DevExpressWebASPxTreeListLocalizedDescription("TreeListDataColumnSortOrder"),
		NotifyParentProperty(true), AutoFormatDisable
		]
		public virtual ColumnSortOrder SortOrder {
			get { return (ColumnSortOrder)GetEnumProperty("SortOrder", ColumnSortOrder.None); }
			set {
				// Same routing as SortIndex. An unchanged order is ignored, the tree list handles
				// it when attached, and SetSortOrder stores it directly otherwise.
				if(value != SortOrder) {
					if(TreeList != null)
						TreeList.UpdateDataColumnSortOrder(this, value);
					else
						SetSortOrder(value);
				}
			}
		}
		[
		Category("Data"), DefaultValue(DefaultBoolean.Default),
		DevExpressWebASPxTreeListLocalizedDescription("TreeListDataColumnAllowSort"),
		NotifyParentProperty(true), AutoFormatDisable
		]
		public virtual DefaultBoolean AllowSort {
			get { return (DefaultBoolean)GetEnumProperty("AllowSort", DefaultBoolean.Default); }
			set {
				// Default means the column itself takes no side, so the effective value has to be
				// settled elsewhere.
				if(value != AllowSort) {
					SetEnumProperty("AllowSort", DefaultBoolean.Default, value);
					this.OnColumnChanged();
				}
			}
		}
		[
		DefaultValue(ColumnFilterMode.Value),
		NotifyParentProperty(true)
		]
		public ColumnFilterMode FilterMode {
			// DisplayText makes GetColumnType report string instead of the field's own type.
			get { return (ColumnFilterMode)GetEnumProperty("FilterMode", ColumnFilterMode.Value); }
			set {
				if(FilterMode == value) return;
				SetEnumProperty("FilterMode", ColumnFilterMode.Value, value);
				this.OnColumnChanged();
			}
		}
		[
		NotifyParentProperty(true), DefaultValue(TreeListColumnSortMode.Default),
		DevExpressWebASPxTreeListLocalizedDescription("ASPxTreeListTreeListDataColumn.SortMode"),
		]
		public TreeListColumnSortMode SortMode {
			get { return (TreeListColumnSortMode)GetEnumProperty("SortMode", TreeListColumnSortMode.Default); }
			// The setter raises the tree list's OnSortChanged, not OnColumnChanged. A detached
			// column only stores the value.
			set {
				if(SortMode == value) return;
				SetEnumProperty("SortMode", TreeListColumnSortMode.Default, value);
				if(this.TreeList != null)
					this.TreeList.OnSortChanged();
			}
		}
		[
		NotifyParentProperty(true), AutoFormatDisable, Category("Behavior"), DefaultValue(DefaultBoolean.Default),
		DevExpressWebASPxTreeListLocalizedDescription("TreeListDataColumnAllowEllipsisInText")
		]
		public virtual DefaultBoolean AllowEllipsisInText {
			get { return (DefaultBoolean)GetEnumProperty("AllowEllipsisInText", DefaultBoolean.Default); }
			set {
				if(value == AllowEllipsisInText) return;
				SetEnumProperty("AllowEllipsisInText", DefaultBoolean.Default, value);
				this.OnColumnChanged();
			}
		}
		[
		Category("Data"), DefaultValue(UnboundColumnType.Bound),
		NotifyParentProperty(true)
		]
		public UnboundColumnType UnboundType {
			get { return (UnboundColumnType)GetEnumProperty("UnboundType", UnboundColumnType.Bound); }
			set {
				if(UnboundType == value) return;
				SetEnumProperty("UnboundType", UnboundColumnType.Bound, value);
				this.OnColumnChanged();
			}
		}
		[
		Editor("DevExpress.Web.Design.GridViewUnboundExpressionEditor, DevExpress.Web.v17.2.Design, Version=17.2.4.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a", typeof(UITypeEditor)), Category("Data"), DefaultValue(""),
		NotifyParentProperty(true), Localizable(false)
		]
		public virtual string UnboundExpression {
			get { return GetStringProperty("UnboundExpression", string.Empty); }
			set {
				// Null is normalized to an empty string, so null and "" count as equal. Setting
				// null on an empty expression therefore changes nothing and raises no
				// notification.
				if(value == null) value = string.Empty;
				if(UnboundExpression == value) return;
				SetStringProperty("UnboundExpression", string.Empty, value);
				this.OnColumnChanged();
			}
		}
		[DefaultValueAttribute(DefaultBoolean.Default),NotifyParentProperty(true)]
		public DefaultBoolean ShowFilterRowMenu {
			get { return GetDefaultBooleanProperty("ShowFilterRowMenu", DefaultBoolean.Default); }
			set {
				if(ShowFilterRowMenu == value) return;
				SetDefaultBooleanProperty("ShowFilterRowMenu", DefaultBoolean.Default, value);
				this.OnColumnChanged();
			}
		}
		#region Styles
		[
		Category("Styles"), NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		DevExpressWebASPxTreeListLocalizedDescription("TreeListDataColumnEditCellStyle"),
		AutoFormatDisable
		]
		public TreeListCellStyle EditCellStyle { get { return editCellStyle; } }
		[
		Category("Styles"), NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		DevExpressWebASPxTreeListLocalizedDescription("TreeListDataColumnEditFormCaptionStyle"),
		AutoFormatDisable
		]
		public TreeListCellStyle EditFormCaptionStyle { get { return editFormCaptionStyle; } }
		[
		Category("Styles"), NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		DevExpressWebASPxTreeListLocalizedDescription("TreeListDataColumnEditFormCaptionStyle"),
		AutoFormatDisable
		]
		public TreeListFilterCellStyle FilterCellStyle { get { return filterCellStyle; } }
		#endregion
		#region Templates
		[
		Browsable(false), PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true),
		TemplateContainer(typeof(TreeListDataCellTemplateContainer)),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		AutoFormatDisable
		]
		public ITemplate DataCellTemplate {
			// Templates are compared by reference. TemplatesChanged runs only when a different
			// instance, or null, is assigned.
			get { return dataCellTemplate; }
			set {
				if(value != DataCellTemplate) {
					dataCellTemplate = value;
					TemplatesChanged();
				}
			}
		}
		[
		Browsable(false), PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true),
		TemplateContainer(typeof(TreeListEditCellTemplateContainer), System.ComponentModel.BindingDirection.TwoWay),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		AutoFormatDisable
		]
		public ITemplate EditCellTemplate
		{
			get { return editCellTemplate; }
			set
			{
				// Same reference check as DataCellTemplate. Reassigning the same template instance
				// does not call TemplatesChanged.
				if (value != EditCellTemplate)
				{
					editCellTemplate = value;
					TemplatesChanged();
				}
			}
		}

		[
		Browsable(false), PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true),
		TemplateContainer(typeof(TreeListEditCellTemplateContainer), System.ComponentModel.BindingDirection.TwoWay),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		AutoFormatDisable
		]
		public ITemplate FilterCellTemplate {
			get { return filterCellTemplate; }
			set {
				// Follows the same pattern as the other two templates.
				if(value != FilterCellTemplate) {
					filterCellTemplate = value;
					TemplatesChanged();
				}
			}
		}
		#endregion
		#region EditProperties
		[
		NotifyParentProperty(true), DefaultValue(""),
		DevExpressWebASPxTreeListLocalizedDescription("TreeListDataColumnDisplayFormat"),
		AutoFormatDisable,
		Localizable(false)
		]
		public virtual string DisplayFormat {
			// Reading the display format forces PropertiesEdit to be created, so even this getter
			// allocates the editor properties on first use.
			get { return PropertiesEdit.DisplayFormatString; }
			set {
				if(value != DisplayFormat) {
					// The format lives on the editor properties, so replacing or resetting those
					// properties also loses it.
					PropertiesEdit.DisplayFormatString = value;
					this.OnColumnChanged();
				}
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public EditPropertiesBase PropertiesEdit {
			// Created on first access through the virtual CreateEditProperties, so subclasses
			// choose the editor type. After ResetEditProperties the next access builds a fresh
			// instance.
			get {
				if(propertiesEdit == null) 
					propertiesEdit = CreateEditProperties();
				return propertiesEdit;
			}
		}
		#endregion
		#region DataCellFilter Settings
		[
		NotifyParentProperty(true), DefaultValue(DefaultBoolean.Default)
		]
		public DefaultBoolean AllowAutoFilter {
			get { return GetDefaultBooleanProperty("AllowAutoFilter", DefaultBoolean.Default); }
			set {
				if(value == AllowAutoFilter) return;
				SetDefaultBooleanProperty("AllowAutoFilter", DefaultBoolean.Default, value);
				this.OnColumnChanged();
			}
		}
		[
		NotifyParentProperty(true),DefaultValue(DefaultBoolean.Default)
		]
		public DefaultBoolean AllowHeaderFilter {
			get { return GetDefaultBooleanProperty("AllowHeaderFilter", DefaultBoolean.Default); }
			set {
				if(value == AllowHeaderFilter) return;
				SetDefaultBooleanProperty("AllowHeaderFilter", DefaultBoolean.Default, value);
				this.OnColumnChanged();
			}
		}
		[
		NotifyParentProperty(true), DefaultValue(DefaultBoolean.Default),
		DevExpressWebASPxTreeListLocalizedDescription("TreeListDataColumnAutoFilterCondition")
		]
		public AutoFilterCondition AutoFilterCondition {
			// The getter reads the stored AutoFilterCondition value, and the setter ignores an
			// assignment of the current value.
			get { return (AutoFilterCondition)GetEnumProperty("AutoFilterCondition", AutoFilterCondition.Default); }
			set {
				if(value == this.AutoFilterCondition) return;
				SetEnumProperty("AutoFilterCondition", AutoFilterCondition.Default, value);
				this.OnColumnChanged();
			}
		}
		/// <summary>
		/// Resolves Default against the tree list. Example: for a column set to Default inside a
		/// tree list, the tree list's Settings.AutoFilterCondition is returned. A detached column
		/// returns its own value, even Default.
		/// </summary>
		protected internal AutoFilterCondition GetAutoFilterCondition() {
			if(TreeList == null || this.AutoFilterCondition != AutoFilterCondition.Default)
				return this.AutoFilterCondition;
			return TreeList.Settings.AutoFilterCondition;
		}
		[
		DevExpressWebASPxTreeListLocalizedDescription("TreeListDataColumnAllowAutoFilterTextInputTimer"),
		DefaultValue(DefaultBoolean.Default), NotifyParentProperty(true)
		]
		public DefaultBoolean AllowAutoFilterTextInputTimer {
			get { return GetDefaultBooleanProperty("AllowAutoFilterTextInputTimer", DefaultBoolean.Default); }
			set {
				if(value == AllowAutoFilterTextInputTimer) return;
				SetDefaultBooleanProperty("AllowAutoFilterTextInputTimer", DefaultBoolean.Default, value);
				this.OnColumnChanged();
			}
		}
		[
		DevExpressWebASPxTreeListLocalizedDescription("TreeListDataColumnAllowFilterBySearchPanel"),
		DefaultValue(DefaultBoolean.Default), NotifyParentProperty(true)
		]
		public DefaultBoolean AllowFilterBySearchPanel {
			// Reads through the generic enum helper, while the other DefaultBoolean filter flags
			// use GetDefaultBooleanProperty.
			get { return (DefaultBoolean)GetEnumProperty("AllowFilterBySearchPanel", DefaultBoolean.Default); }
			set {
				if(AllowFilterBySearchPanel == value) return;
				SetEnumProperty("AllowFilterBySearchPanel", DefaultBoolean.Default, value);
				this.OnColumnChanged();
			}
		}
		#endregion
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable(false)]
		public string FilterExpression {
			// Comes only from the adapter and has no setter. IsFiltered is true exactly when this
			// string is non-empty.
			get { return ColumnAdapter.FilterExpression; }
		}
		public DefaultBoolean ShowInFilterControl {
			get { return GetDefaultBooleanProperty("ShowInFilterControl", DefaultBoolean.Default); }
			set {
				if(value == ShowInFilterControl) return;
				SetDefaultBooleanProperty("ShowInFilterControl", DefaultBoolean.Default, value);
				// Raises the owner's column-collection notification instead of OnColumnChanged.
				// The owner's list of filterable columns depends on this flag.
				OnColumnCollectionChanged();
			}
		}
		protected internal bool ShowInFilterControlInternal {
			get {
				// With Default, a column appears only if it is visible and has a field name.
				// Example: a visible column with FieldName "" is left out, while an explicit True
				// includes it anyway.
				if(ShowInFilterControl == DefaultBoolean.Default)
					return Visible && !String.IsNullOrEmpty(FieldName);
				return ShowInFilterControl == DefaultBoolean.True;
			}
		}
		#endregion
		/// <summary>
		/// Writes both sort values directly, bypassing the tree list's update methods used by the
		/// public setters. Then it raises a single OnColumnChanged.
		/// </summary>
		public void Unsort() {
			SetSortIndex(-1);
			SetSortOrder(ColumnSortOrder.None);
			this.OnColumnChanged();
		}
		public void AutoFilterBy(string value) {
			// Does nothing while the column is not in a tree list.
			if(TreeList != null) TreeList.AutoFilterByColumn(this, value);
		}
		internal bool IsSorted() {
			return SortIndex > -1 && SortOrder != ColumnSortOrder.None;
		}
		/// <summary>
		/// Reflects the adapter's HasHeaderFilter value, not the AllowHeaderFilter property
		/// directly.
		/// </summary>
		protected internal bool HasFilterButton() { 
			return ColumnAdapter.HasHeaderFilter; 
		}
		protected internal bool IsFiltered {
			get { return !String.IsNullOrEmpty(FilterExpression); }
		}
		/// <summary>
		/// Set once in the constructor and never replaced. The header filter settings keep the same
		/// instance.
		/// </summary>
		protected internal IDataColumnAdapter ColumnAdapter { get; private set; }
		/// <summary>
		/// Stores the index without consulting the tree list or raising notifications. Assign and
		/// Unsort rely on this.
		/// </summary>
		protected internal void SetSortIndex(int value) {
			SetIntProperty("SortIndex", -1, value);
		}
		protected internal void SetSortOrder(ColumnSortOrder value) {
			SetEnumProperty("SortOrder", ColumnSortOrder.None, value);
		}
		protected internal virtual string GetDisplayFormatString() {
			return DisplayFormat;
		}
		/// <summary>
		/// TextBoxProperties is the base choice. Overrides determine what PropertiesEdit,
		/// DisplayFormat and GetColumnType's DateEditProperties check see.
		/// </summary>
		protected virtual EditPropertiesBase CreateEditProperties() {
			return new TextBoxProperties(this);
		}
		protected void ResetEditProperties() {
			// Only clears the reference. The next PropertiesEdit access recreates the properties,
			// losing values such as DisplayFormat.
			propertiesEdit = null;
		}
		protected override IStateManager[] GetStateManagedObjects() {
			// Listing PropertiesEdit here creates the edit properties if they do not exist yet, so
			// state tracking always includes them.
			return ViewStateUtils.GetMergedStateManagedObjects(base.GetStateManagedObjects(),
				new IStateManager[] { 
					PropertiesEdit,  EditCellStyle, EditFormCaptionStyle, FilterCellStyle, 
					EditFormSettings, SettingsHeaderFilter
				});
		}
		/// <summary>
		/// Copies settings from another column. A source that is not a TreeListDataColumn gets only
		/// the base copy. Sort values are stored through SetSortIndex and SetSortOrder, so the tree
		/// list does not re-sort during the copy. Most other assignments still go through public
		/// setters and may notify.
		/// </summary>
		public override void Assign(CollectionItem source) {
			base.Assign(source);
			TreeListDataColumn column = source as TreeListDataColumn;
			if(column == null) return;
			FieldName = column.FieldName;
			this.SetSortIndex(column.SortIndex);
			this.SetSortOrder(column.SortOrder);
			AllowEllipsisInText = column.AllowEllipsisInText;
			AllowSort = column.AllowSort;
			SortMode = column.SortMode;
			FilterMode = column.FilterMode;
			ShowFilterRowMenu = column.ShowFilterRowMenu;
			ShowInFilterControl = column.ShowInFilterControl;
			AllowAutoFilter = column.AllowAutoFilter;
			AutoFilterCondition = column.AutoFilterCondition;
			AllowAutoFilterTextInputTimer = column.AllowAutoFilterTextInputTimer;
			AllowFilterBySearchPanel = column.AllowFilterBySearchPanel;
			AllowHeaderFilter = column.AllowHeaderFilter;
			DataCellTemplate = column.DataCellTemplate;
			ReadOnly = column.ReadOnly;
			ExportWidth = column.ExportWidth;
			UnboundType = column.UnboundType;
			UnboundExpression = column.UnboundExpression;
			// The nested settings objects have getters only, so they are filled in place through
			// their own Assign rather than replaced.
			PropertiesEdit.Assign(column.PropertiesEdit);
			EditCellStyle.Assign(column.EditCellStyle);
			FilterCellStyle.Assign(column.FilterCellStyle);
			EditFormCaptionStyle.Assign(column.EditFormCaptionStyle);
			EditFormSettings.Assign(column.EditFormSettings);
			SettingsHeaderFilter.Assign(column.SettingsHeaderFilter);
			EditCellTemplate = column.EditCellTemplate;
			FilterCellTemplate = column.FilterCellTemplate;
		}
		/// <summary>
		/// Falls back in order: explicit Caption, then FieldName split by
		/// CommonUtils.SplitPascalCaseString, then Name, then the base caption. The first non-empty
		/// value wins.
		/// </summary>
		protected internal override string GetCaption() {
			if(!string.IsNullOrEmpty(Caption))
				return Caption;
			if(!string.IsNullOrEmpty(FieldName))
				return CommonUtils.SplitPascalCaseString(FieldName);
			if(!string.IsNullOrEmpty(Name))
				return Name;
			return base.GetCaption();
		}
		#region IDataSourceViewSchemaAccessor
		object IDataSourceViewSchemaAccessor.DataSourceViewSchema {
			// The schema is read from the owning tree list, and null is returned when detached.
			// Assigned values are discarded.
			get { return TreeList != null ? TreeList.DataSourceViewSchema : null; }
			set { }
		}
		#endregion
		#region IWebGridDataColumnBase
		/// <summary>
		/// Type used for filtering. It is object when detached and string in DisplayText filter
		/// mode; otherwise it is the field's type from the tree list's data helper.
		/// </summary>
		protected internal Type GetColumnType() {
			if(TreeList == null) return typeof(object);
			if(FilterMode == ColumnFilterMode.DisplayText) return typeof(string);
			Type res = TreeList.TreeDataHelper.GetFieldType(FieldName);
			// A date editor over a field whose type resolves to object is treated as DateTime.
			if(PropertiesEdit is DateEditProperties && res == typeof(object)) return typeof(DateTime);
			return res;
		}
		/// <summary>
		/// These explicit members forward to the public properties, so their checks and
		/// notifications still apply.
		/// </summary>
		string IWebGridDataColumnBase.FieldName {
			get { return FieldName; }
			set { FieldName = value; }
		}
		UnboundColumnType IWebGridDataColumnBase.UnboundType {
			get { return UnboundType; }
			set { UnboundType = value; }
		}
		string IWebGridDataColumnBase.UnboundExpression {
			get { return UnboundExpression; }
			set { UnboundExpression = value; }
		}
		int IWebGridDataColumnBase.SortIndex {
			get { return SortIndex; }
			set { SortIndex = value; }
		}
		ColumnSortOrder IWebGridDataColumnBase.SortOrder {
			get { return SortOrder; }
			set { SortOrder = value; }
		}
		bool IWebGridDataColumnBase.ReadOnly {
			get { return ReadOnly; }
			set { ReadOnly = value; }
		}
		EditPropertiesBase IWebGridDataColumnBase.PropertiesEdit {
			get { return PropertiesEdit; }
			// The editor properties can be read through this interface but never replaced.
			// Assigning throws NotSupportedException.
			set { throw new NotSupportedException(); }
		}
		IDataColumnAdapter IWebGridDataColumnBase.BaseAdapter {
			get { return ColumnAdapter; }
		}
		#endregion
		#region IWebGridColumn
		string IWebGridColumn.Name {
			get { return Name; } 
			set { Name = value; } 
		}
		string IWebGridColumn.Caption {
			get { return Caption; }
			set { Caption = value; }
		}
		int IWebGridColumn.VisibleIndex {
			get { return VisibleIndex; }
			set { VisibleIndex = value; }
		}
		bool IWebGridColumn.Visible {
			get { return Visible; }
			set { Visible = value; }
		}
		GridExportAppearanceBase IWebGridColumn.ExportCellStyle {
			// This column exposes no export cell style through the grid interface. Reading it
			// throws.
			get { throw new NotSupportedException(); }
		}
		#endregion
		#region IFilterColumn Members
		FilterColumnClauseClass IFilterColumn.ClauseClass {
			// The filter interface members all come from ColumnAdapter, not from this column's own
			// properties.
			get { return ColumnAdapter.ClauseClass; }
		}
		int IFilterColumn.Index {
			get { return ColumnAdapter.Index; }
		}
		/// <summary>
		/// This returns the adapter's editor properties. The IWebGridDataColumnBase version returns
		/// this column's PropertiesEdit.
		/// </summary>
		EditPropertiesBase IFilterColumn.PropertiesEdit {
			get { return ColumnAdapter.PropertiesEdit; }
		}
		#endregion
		#region IFilterablePropertyInfo Members
		string IFilterablePropertyInfo.DisplayName {
			// The display name, property name and property type offered to filter UIs all come
			// from the adapter.
			get { return ColumnAdapter.DisplayName; }
		}
		string IFilterablePropertyInfo.PropertyName {
			get { return ColumnAdapter.PropertyName; }
		}
		System.Type IFilterablePropertyInfo.PropertyType {
			get { return ColumnAdapter.PropertyType; }
		}
		#endregion
		#region Designer
		/// <summary>
		/// The design-time item editor works on the same lazily created PropertiesEdit instance
		/// used at run time.
		/// </summary>
		protected override PropertiesBase GetDesignTimeItemEditProperties() {
			return PropertiesEdit;
		}
		#endregion
		#region Notifications
		protected void OnColumnCollectionChanged() {
			// The tree list is used through its IWebColumnsOwner interface. When the column is
			// detached the notification is skipped.
			IWebColumnsOwner owner = TreeList;
			if (owner != null) {
				owner.OnColumnCollectionChanged();
			}
		}
		#endregion
	}
}
