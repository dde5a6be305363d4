// Stand-in for the shared web/data library that the tree list derives from, written from this
// code's calls: the grid column contracts, the auto filter helper (criteria per condition, filter
// row editors, header filter mode checks) and its event arguments.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Web.FilterControl;

namespace DevExpress.Web {
	public interface IFilterHelperOwner { }
	public interface IDateEditIDResolver {
		string GetDateEditIdByDataItemName(string dataItemName);
		string[] GetPossibleDataItemNames();
	}
	public interface IWebGridColumn {
		string Name { get; set; }
		string Caption { get; set; }
		int VisibleIndex { get; set; }
		bool Visible { get; set; }
		GridExportAppearanceBase ExportCellStyle { get; }
	}
	public interface IWebGridDataColumnBase : IWebGridColumn {
		string FieldName { get; set; }
		UnboundColumnType UnboundType { get; set; }
		string UnboundExpression { get; set; }
		int SortIndex { get; set; }
		ColumnSortOrder SortOrder { get; set; }
		bool ReadOnly { get; set; }
		EditPropertiesBase PropertiesEdit { get; set; }
		IDataColumnAdapter BaseAdapter { get; }
	}
	public interface IDataColumnAdapter : IFilterColumn {
		IFilterHelperOwner Owner { get; }
		bool AllowAutoFilter { get; }
		DefaultBoolean AllowAutoFilterTextInputTimer { get; }
		bool HasAutoFilter { get; }
		bool HasHeaderFilter { get; }
		DefaultBoolean ShowFilterRowMenu { get; }
		DefaultBoolean ShowFilterRowMenuLikeItem { get; }
		bool AllowSearchPanelFilter { get; }
		DefaultBoolean AllowFilterBySearchPanel { get; }
		bool IsMultiSelectHeaderFilter { get; }
		bool IsDateRangeHeaderFilterMode { get; }
		string FilterExpression { get; }
		CriteriaOperator Criteria { get; }
		int GlobalIndex { get; }
		GridHeaderFilterMode HeaderFilterMode { get; }
		GridDataColumnHeaderFilterSettings SettingsHeaderFilter { get; }
		bool ShowInFilterControl { get; }
		bool ShowHeaderFilterListBoxSearchUI { get; }
		AutoFilterCondition GetColumnAutoFilterCondition();
		EditPropertiesBase GetColumnEdit();
		Type GetDataType();
		ColumnFilterMode GetFilterMode();
		string GetFilterPopupItemText(object value);
		SearchPanelColumnInfoWrapper GetSearchPanelColumnInfo();
		void OnColumnChanged();
	}
	public class SearchPanelColumnInfoWrapper {
		public SearchPanelColumnInfoWrapper(DataColumnInfo columnInfo, IDataColumnAdapter columnAdapter) {
			ColumnInfo = columnInfo;
			ColumnAdapter = columnAdapter;
		}
		public DataColumnInfo ColumnInfo { get; private set; }
		public IDataColumnAdapter ColumnAdapter { get; private set; }
	}
	public class ASPxGridEditorCreateEventArgs : EventArgs {
		public ASPxGridEditorCreateEventArgs(EditPropertiesBase editorProperties, object value) {
			EditorProperties = editorProperties;
			Value = value;
		}
		public EditPropertiesBase EditorProperties { get; set; }
		public object Value { get; set; }
	}
	public class ASPxGridEditorEventArgs : EventArgs {
		public ASPxGridEditorEventArgs(ASPxEditBase editor, object value) {
			Editor = editor;
			Value = value;
		}
		public ASPxEditBase Editor { get; private set; }
		public object Value { get; private set; }
	}
	public class GridAutoFilterEventArgs : EventArgs {
		public GridAutoFilterEventArgs(CriteriaOperator criteria, GridViewAutoFilterEventKind kind, string value) {
			Criteria = criteria;
			Kind = kind;
			Value = value;
		}
		public CriteriaOperator Criteria { get; set; }
		public GridViewAutoFilterEventKind Kind { get; private set; }
		public string Value { get; set; }
	}
	public class GridOnClickRowFilterEventArgs : EventArgs {
		public GridOnClickRowFilterEventArgs(GridViewAutoFilterEventKind kind) {
			Kind = kind;
			Criteria = new Dictionary<string, CriteriaOperator>();
			Values = new Dictionary<string, string>();
		}
		public GridViewAutoFilterEventKind Kind { get; private set; }
		public Dictionary<string, CriteriaOperator> Criteria { get; private set; }
		public Dictionary<string, string> Values { get; private set; }
	}
	public abstract class GridAutoFilterHelper {
		readonly Dictionary<IWebGridDataColumnBase, CriteriaOperator> columnFilters = new Dictionary<IWebGridDataColumnBase, CriteriaOperator>();
		readonly Dictionary<IWebGridDataColumnBase, string> columnFilterTexts = new Dictionary<IWebGridDataColumnBase, string>();
		protected GridAutoFilterHelper(IFilterHelperOwner owner) {
			Owner = owner;
		}
		public IFilterHelperOwner Owner { get; private set; }
		protected abstract bool ShowFilterRowMenu { get; }
		protected abstract bool AllowMultiColumnAutoFilter { get; }
		protected abstract ASPxGridEditorCreateEventArgs CreateEditorCreateArgs(IWebGridDataColumnBase column, EditPropertiesBase prop, object value);
		protected abstract ASPxGridEditorEventArgs CreateEditorEventArgs(IWebGridDataColumnBase column, ASPxEditBase editor, object value);
		protected abstract GridAutoFilterEventArgs CreateCriteriaArgs(IWebGridDataColumnBase column, CriteriaOperator criteria, string value, GridViewAutoFilterEventKind kind);
		protected abstract GridOnClickRowFilterEventArgs CreateOnClickRowFilterArgs(GridViewAutoFilterEventKind editKind);
		protected abstract CreateEditControlArgs CreateCreateEditControlArgs(object value, Type dataType, EditorInplaceMode mode);
		protected abstract void RaiseAutoFilterEditorCreate(ASPxGridEditorCreateEventArgs args);
		protected abstract void RaiseAutoFilterEditorInitialize(ASPxGridEditorEventArgs args);
		protected abstract void RaiseProcessColumnAutoFilter(GridAutoFilterEventArgs e);
		protected abstract void RaiseProcessOnClickRowFilter(GridOnClickRowFilterEventArgs args);
		protected abstract EditPropertiesBase CreatePropertiesByDataType(Type type);
		protected abstract IWebGridDataColumnBase FindDataColumn(string fieldName);
		protected abstract string GetFilterOnChangedFunction();
		protected abstract string GetFilterOnKeyPressFunction();
		protected abstract string GetFilterOnSpecKeyPressFunction();
		protected abstract string GetFilterOnUserInputFunction();
		protected abstract string GetHeaderCaption(IWebGridDataColumnBase column);
		protected internal virtual object ConvertValue(string fieldName, object value) { return value; }

		public CriteriaOperator CreateColumnAutoFilter(IWebGridDataColumnBase column, string value) {
			CriteriaOperator criteria = string.IsNullOrEmpty(value) ? null : CreateCriteria(column, value);
			GridAutoFilterEventArgs e = CreateCriteriaArgs(column, criteria, value, GridViewAutoFilterEventKind.CreateCriteria);
			RaiseProcessColumnAutoFilter(e);
			return e.Criteria;
		}
		public Dictionary<string, CriteriaOperator> CreateMultiColumnAutoFilter(Dictionary<IWebGridDataColumnBase, string> values) {
			GridOnClickRowFilterEventArgs e = CreateOnClickRowFilterArgs(GridViewAutoFilterEventKind.CreateCriteria);
			foreach(KeyValuePair<IWebGridDataColumnBase, string> pair in values) {
				e.Values[pair.Key.FieldName] = pair.Value;
				e.Criteria[pair.Key.FieldName] = CreateColumnAutoFilter(pair.Key, pair.Value);
			}
			RaiseProcessOnClickRowFilter(e);
			foreach(KeyValuePair<string, string> pair in e.Values)
				columnFilterTexts[FindDataColumn(pair.Key)] = pair.Value;
			return e.Criteria;
		}
		public void ApplyColumnFilters(Dictionary<string, CriteriaOperator> filters) {
			foreach(KeyValuePair<string, CriteriaOperator> pair in filters) {
				IWebGridDataColumnBase column = FindDataColumn(pair.Key);
				if(ReferenceEquals(pair.Value, null)) {
					columnFilters.Remove(column);
					columnFilterTexts.Remove(column);
				}
				else
					columnFilters[column] = pair.Value;
			}
		}
		public CriteriaOperator GetColumnFilter(IWebGridDataColumnBase column) {
			CriteriaOperator criteria;
			return columnFilters.TryGetValue(column, out criteria) ? criteria : null;
		}
		public string GetColumnFilterString(IWebGridDataColumnBase column) {
			return CriteriaOperator.ToString(GetColumnFilter(column));
		}
		public CriteriaOperator GetFilterCriteria() {
			return CriteriaOperator.And(columnFilters.Values.ToArray());
		}
		public bool GetIsMultiSelectHeaderFilter(IWebGridDataColumnBase column, GridHeaderFilterMode mode) {
			return mode == GridHeaderFilterMode.CheckedList || GetIsDateRangeHeaderFilterMode(column, mode);
		}
		public bool GetIsDateRangeHeaderFilterMode(IWebGridDataColumnBase column, GridHeaderFilterMode mode) {
			if(mode != GridHeaderFilterMode.DateRangeCalendar && mode != GridHeaderFilterMode.DateRangePicker) return false;
			Type type = column.BaseAdapter.GetDataType();
			return (Nullable.GetUnderlyingType(type) ?? type) == typeof(DateTime);
		}
		public bool GetShowFilterRowMenu(IDataColumnAdapter adapter) {
			if(adapter.ShowFilterRowMenu == DefaultBoolean.Default) return ShowFilterRowMenu;
			return adapter.ShowFilterRowMenu == DefaultBoolean.True;
		}
		public ASPxEditBase CreateAutoFilterEditor(IWebGridDataColumnBase column, string editorId) {
			string text;
			columnFilterTexts.TryGetValue(column, out text);
			GridAutoFilterEventArgs textArgs = CreateCriteriaArgs(column, GetColumnFilter(column), text, GridViewAutoFilterEventKind.ExtractDisplayText);
			RaiseProcessColumnAutoFilter(textArgs);
			IDataColumnAdapter adapter = column.BaseAdapter;
			bool byText = adapter.GetFilterMode() == ColumnFilterMode.DisplayText;
			Type dataType = byText ? typeof(string) : adapter.GetDataType();
			EditPropertiesBase properties = byText ? CreatePropertiesByDataType(dataType) : adapter.GetColumnEdit();
			ASPxGridEditorCreateEventArgs createArgs = CreateEditorCreateArgs(column, properties, textArgs.Value);
			RaiseAutoFilterEditorCreate(createArgs);
			ASPxEditBase editor = createArgs.EditorProperties.CreateEditControl(CreateCreateEditControlArgs(createArgs.Value, dataType, EditorInplaceMode.Inplace));
			editor.ID = editorId;
			editor.ToolTip = GetHeaderCaption(column);
			if(!AllowMultiColumnAutoFilter) editor.Attributes["onchange"] = GetFilterOnChangedFunction();
			editor.Attributes["onkeypress"] = GetFilterOnKeyPressFunction();
			editor.Attributes["onkeydown"] = GetFilterOnSpecKeyPressFunction();
			if(adapter.AllowAutoFilterTextInputTimer != DefaultBoolean.False) editor.Attributes["oninput"] = GetFilterOnUserInputFunction();
			RaiseAutoFilterEditorInitialize(CreateEditorEventArgs(column, editor, createArgs.Value));
			return editor;
		}
		CriteriaOperator CreateCriteria(IWebGridDataColumnBase column, string text) {
			IDataColumnAdapter adapter = column.BaseAdapter;
			bool byText = adapter.GetFilterMode() == ColumnFilterMode.DisplayText;
			Type type = byText ? typeof(string) : adapter.GetDataType();
			object value = byText ? text : ConvertValue(column.FieldName, text);
			AutoFilterCondition condition = adapter.GetColumnAutoFilterCondition();
			if(condition == AutoFilterCondition.Default)
				condition = type == typeof(string) ? AutoFilterCondition.BeginsWith : AutoFilterCondition.Equals;
			OperandProperty property = new OperandProperty(column.FieldName);
			OperandValue operand = new OperandValue(value);
			switch(condition) {
				case AutoFilterCondition.BeginsWith: return new FunctionOperator(FunctionOperatorType.StartsWith, property, operand);
				case AutoFilterCondition.EndsWith: return new FunctionOperator(FunctionOperatorType.EndsWith, property, operand);
				case AutoFilterCondition.Contains: return new FunctionOperator(FunctionOperatorType.Contains, property, operand);
				case AutoFilterCondition.DoesNotContain: return new UnaryOperator(new FunctionOperator(FunctionOperatorType.Contains, property, operand));
				case AutoFilterCondition.NotEqual: return new BinaryOperator(property, operand, BinaryOperatorType.NotEqual);
				case AutoFilterCondition.Less: return new BinaryOperator(property, operand, BinaryOperatorType.Less);
				case AutoFilterCondition.LessOrEqual: return new BinaryOperator(property, operand, BinaryOperatorType.LessOrEqual);
				case AutoFilterCondition.Greater: return new BinaryOperator(property, operand, BinaryOperatorType.Greater);
				case AutoFilterCondition.GreaterOrEqual: return new BinaryOperator(property, operand, BinaryOperatorType.GreaterOrEqual);
				// Any other condition, such as Like, falls through to equality in this stub,
				// whereas the library builds a Like criterion for it.
				default: return new BinaryOperator(property, operand, BinaryOperatorType.Equal);
			}
		}
	}
}
