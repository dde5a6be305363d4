/*
 * Adapts the shared grid auto-filter logic to the tree list. Factory overrides build tree-list
 * event-argument types, and the Raise overrides cast those arguments back and forward them to the
 * owning ASPxTreeList. Settings, editor properties and client script function names are read from
 * the tree list's RenderHelper. ConvertValue turns a filter value into a field's type by way of
 * the field's property descriptor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Web.ASPxTreeList;
using DevExpress.Web.Internal;
using DevExpress.Data;
using DevExpress.Web.ASPxTreeList.Internal;

namespace DevExpress.Web.ASPxTreeList {
    public class TreeListFilterHelper : GridAutoFilterHelper {
		public TreeListFilterHelper(ASPxTreeList owner)
			: base(owner) {
		}
		/// <summary>
		/// The owner given to the constructor is an ASPxTreeList, so this cast recovers it from the
		/// base class's Owner.
		/// </summary>
		public ASPxTreeList TreeList { get { return (ASPxTreeList)Owner; } }
		public TreeListRenderHelper RenderHelper { get { return TreeList.RenderHelper; } }
		#region AutoFilter
		protected override bool ShowFilterRowMenu { get { return TreeList.Settings.ShowFilterRowMenu; } }
		protected override bool AllowMultiColumnAutoFilter { get { return RenderHelper.AllowMultiColumnAutoFilter; } }
		/// <summary>
		/// Re-keys the dictionary by the interface type so the base overload can be called; the
		/// values stay unchanged.
		/// </summary>
		public Dictionary<string, CriteriaOperator> CreateMultiColumnAutoFilter(Dictionary<TreeListDataColumn, string> values) {
			return CreateMultiColumnAutoFilter(values.ToDictionary(item => item.Key as IWebGridDataColumnBase, item => item.Value));
		}
		protected override ASPxGridEditorCreateEventArgs CreateEditorCreateArgs(IWebGridDataColumnBase column, EditPropertiesBase prop, object value) {
			// Here `as` yields null for a column that is not a TreeListDataColumn, whereas
			// CreateCriteriaArgs uses a direct cast that would throw.
			return new ASPxTreeListEditorCreateEventArgs(column as TreeListDataColumn, prop, value);
		}
		protected override ASPxGridEditorEventArgs CreateEditorEventArgs(IWebGridDataColumnBase column, ASPxEditBase editor, object value) {
			return new ASPxTreeListEditorEventArgs(column as TreeListDataColumn, editor, null, value);
		}
		protected override GridAutoFilterEventArgs CreateCriteriaArgs(IWebGridDataColumnBase column, CriteriaOperator criteria, string value,
				GridViewAutoFilterEventKind kind) {
			return new ASPxTreeListAutoFilterEventArgs((TreeListDataColumn)column, criteria, kind, value);
		}
		protected override GridOnClickRowFilterEventArgs CreateOnClickRowFilterArgs(GridViewAutoFilterEventKind editKind) {
			return new ASPxTreeListOnClickRowFilterEventArgs(editKind);
		}
		protected override CreateEditControlArgs CreateCreateEditControlArgs(object value, Type dataType, EditorInplaceMode mode) {
			return new CreateEditControlArgs(value, dataType, TreeList.ImagesEditors, TreeList.StylesEditors, TreeList, mode, RenderHelper.InplaceAllowEditorSizeRecalc);
		}
		protected override void RaiseAutoFilterEditorCreate(ASPxGridEditorCreateEventArgs args) {
			// The cast holds because these arguments are built by the factory overrides above.
			TreeList.RaiseAutoFilterEditorCreate((ASPxTreeListEditorCreateEventArgs)args);
		}
		protected override void RaiseAutoFilterEditorInitialize(ASPxGridEditorEventArgs args) {
			TreeList.RaiseAutoFilterEditorInitialize((ASPxTreeListEditorEventArgs)args);
		}
		protected override void RaiseProcessColumnAutoFilter(GridAutoFilterEventArgs e) {
			TreeList.RaiseProcessColumnAutoFilter((ASPxTreeListAutoFilterEventArgs)e);
		}
		protected override void RaiseProcessOnClickRowFilter(GridOnClickRowFilterEventArgs args) {
			TreeList.RaiseProcessOnClickRowFilter((ASPxTreeListOnClickRowFilterEventArgs)args);
		}
		#endregion
		protected override EditPropertiesBase CreatePropertiesByDataType(Type type) {
			return RenderHelper.CreatePropertiesByDataType(type);
		}
		protected override IWebGridDataColumnBase FindDataColumn(string fieldName) {
			return TreeList.FindDataColumn(fieldName);
		}
		protected override string GetFilterOnChangedFunction() {
			return RenderHelper.GetFilterOnChangedFunction();
		}
		protected override string GetFilterOnKeyPressFunction() {
			return RenderHelper.GetFilterOnKeyPressFunction();
		}
		protected override string GetFilterOnSpecKeyPressFunction() {
			return RenderHelper.GetFilterOnSpecKeyPressFunction();
		}
		protected override string GetFilterOnUserInputFunction() {
			return RenderHelper.GetFilterOnUserInputFunction();
		}
		protected override string GetHeaderCaption(IWebGridDataColumnBase column) {
			// The caption is just the column's ToString result.
			return column.ToString();
		}
		/// <summary>
		/// Null is returned unchanged. A string bound for a float-typed field first goes through
		/// FixFloatingPoint with the invariant culture, and only then is it converted through the
		/// field's DataColumnInfo.
		/// </summary>
		protected internal override object ConvertValue(string fieldName, object value) {
			if(value == null) return value;
			if(value is string && DataUtils.IsFloatType(TreeList.TreeDataHelper.GetFieldType(fieldName)))
				value = DataUtils.FixFloatingPoint((string)value, System.Globalization.CultureInfo.InvariantCulture);
			DataColumnInfo info = CreateDataColumnInfo(fieldName);
			// A field with no property descriptor passes the value through unconverted.
			if(info == null) return value;
			return info.ConvertValue(value);
		}
		/// <summary>
		/// Delegates to the column info's own conversion; subclasses can override this.
		/// </summary>
		protected virtual object ConvertColumnValue(DataColumnInfo column, object value) {
			return column.ConvertValue(value);
		}
		/// <summary>
		/// Returns null when the tree's data helper finds no property descriptor for the field
		/// name, and ConvertValue depends on that null.
		/// </summary>
		protected internal DataColumnInfo CreateDataColumnInfo(string fieldName) {
			var descriptor = TreeList.TreeDataHelper.FindPropertyDescriptor(fieldName);
			if(descriptor != null)
				return new DataColumnInfo(descriptor);
			return null;
		}
	}
}
