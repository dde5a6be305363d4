/*
 * Writes the tree list as an HTML table. The table starts with a header row, then an optional
 * filter row, then one row per visible node, each holding an indent and expander cell followed by
 * data and command cells. An edit form appears either as an extra row under the edited node or in
 * a popup div after the table. GetPartialRenderResult renders a single node's visible subtree for
 * callbacks. GetDisplayText is shared with the data helper's sorting and filtering, so all three
 * see the same text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using DevExpress.Utils;
using DevExpress.Web.Internal;

namespace DevExpress.Web.ASPxTreeList.Internal {
	public static class TreeListBuilderHelper {
		/// <summary>
		/// Counts the extra rows drawn after a node's own row: one when an edit form row follows
		/// it, otherwise none.
		/// </summary>
		public static int GetAuxRowCount(TreeListRenderHelper renderHelper, string nodeKey) {
			return renderHelper.HasEditFormRow(nodeKey) ? 1 : 0;
		}
	}
	public class TreeListRenderHelper {
		/// <summary>
		/// Pixels of left padding per level beyond the first, so a node at Level 3 gets 40px.
		/// </summary>
		const int IndentWidth = 20;
		public TreeListRenderHelper(ASPxTreeList treeList) {
			TreeList = treeList;
		}
		public ASPxTreeList TreeList { get; private set; }
		/// <summary>
		/// Requires the filter row to be shown and at least one visible command column with a
		/// visible apply button.
		/// </summary>
		public bool AllowMultiColumnAutoFilter {
			get { return TreeList.Settings.ShowFilterRow && VisibleColumns.OfType<TreeListCommandColumn>().Any(c => c.ApplyFilterButton.Visible); }
		}
		/// <summary>
		/// Editors may size themselves only when no width is set on the control.
		/// </summary>
		public bool InplaceAllowEditorSizeRecalc { get { return TreeList.Width.IsEmpty; } }
		public bool RenderPopupEditForm {
			get { return TreeList.IsEditing && TreeList.SettingsEditing.Mode == TreeListEditMode.PopupEditForm; }
		}
		/// <summary>
		/// The edit mode is a single value, so for any key at most one of HasEditFormRow,
		/// IsInlineEditRow and RenderPopupEditForm holds.
		/// </summary>
		internal bool HasEditFormRow(string nodeKey) {
			return TreeList.IsEditing && TreeList.SettingsEditing.Mode == TreeListEditMode.EditForm && TreeList.EditingNodeKey == nodeKey;
		}
		bool IsInlineEditRow(string nodeKey) {
			return TreeList.IsEditing && TreeList.SettingsEditing.Mode == TreeListEditMode.Inline && TreeList.EditingNodeKey == nodeKey;
		}
		/// <summary>
		/// Columns with a negative VisibleIndex go after all indexed ones, and ties keep collection
		/// order. For example, indexes 1, -1 and 0 on columns A, B and C give the order C, A, B.
		/// </summary>
		List<TreeListColumn> VisibleColumns {
			get {
				return TreeList.Columns.Cast<TreeListColumn>().Where(c => c.Visible)
					.OrderBy(c => c.VisibleIndex < 0 ? int.MaxValue : c.VisibleIndex).ThenBy(c => TreeList.Columns.IndexOf(c)).ToList();
			}
		}
		/// <summary>
		/// Built from the column's collection position, so the edit form label's for attribute
		/// matches the editor. Inserting a column earlier in the collection shifts these ids.
		/// </summary>
		public string GetEditorId(TreeListDataColumn column) {
			return TreeList.ClientID + "_Editor" + TreeList.Columns.IndexOf(column);
		}
		public string GetFilterItemDisplayText(TreeListDataColumn column, object value, bool encode) {
			string text = GetDisplayText(column, value);
			return encode ? HttpUtility.HtmlEncode(text) : text;
		}
		/// <summary>
		/// Null and DBNull give empty text. A format containing "{0" is used as a composite format,
		/// so "{0:N2} kg" on 3.5 gives "3.50 kg" in en-US. Any other format goes to
		/// IFormattable.ToString, and values that are not formattable ignore it. The current
		/// culture is used throughout.
		/// </summary>
		internal static string GetDisplayText(TreeListDataColumn column, object value) {
			if(value == null || value is DBNull) return string.Empty;
			string format = column.GetDisplayFormatString();
			if(string.IsNullOrEmpty(format)) return Convert.ToString(value, CultureInfo.CurrentCulture);
			if(format.Contains("{0")) return string.Format(CultureInfo.CurrentCulture, format, value);
			IFormattable formattable = value as IFormattable;
			return formattable != null ? formattable.ToString(format, CultureInfo.CurrentCulture) : value.ToString();
		}
		public EditPropertiesBase CreatePropertiesByDataType(Type type) {
			return EditRegistrationInfo.CreatePropertiesByDataType(type);
		}
		/// <summary>
		/// With the name FilterChanged and client id "tasks", this gives
		/// TreeList_FilterChanged('tasks', this, event).
		/// </summary>
		string GetClientHandler(string name) {
			return "TreeList_" + name + "('" + TreeList.ClientID + "', this, event)";
		}
		public string GetFilterOnChangedFunction() { return GetClientHandler("FilterChanged"); }
		public string GetFilterOnKeyPressFunction() { return GetClientHandler("FilterKeyPress"); }
		public string GetFilterOnSpecKeyPressFunction() { return GetClientHandler("FilterSpecKeyPress"); }
		public string GetFilterOnUserInputFunction() { return GetClientHandler("FilterUserInput"); }
		#region Render
		/// <summary>
		/// The popup edit form is written after the table closes, and only in popup edit mode. If
		/// the edited key matches no node, the div stays empty.
		/// </summary>
		public void Render(HtmlTextWriter writer) {
			List<TreeListColumn> columns = VisibleColumns;
			writer.AddAttribute(HtmlTextWriterAttribute.Id, TreeList.ClientID);
			TreeList.ControlStyle.AddAttributesToRender(writer);
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			RenderHeaderRow(writer, columns);
			if(TreeList.Settings.ShowFilterRow)
				RenderFilterRow(writer, columns);
			List<TreeListNode> nodes = GetVisibleNodes();
			// The row index counts visible rows only and drives the alternating style.
			for(int i = 0; i < nodes.Count; i++)
				RenderNodeRows(writer, columns, nodes[i], i);
			writer.RenderEndTag();
			if(RenderPopupEditForm) {
				writer.AddAttribute(HtmlTextWriterAttribute.Id, TreeList.ClientID + "_PopupEditForm");
				TreeList.Styles.PopupEditForm.AddAttributesToRender(writer);
				writer.RenderBeginTag(HtmlTextWriterTag.Div);
				TreeListNode node = TreeList.TreeDataHelper.GetNodeByKey(TreeList.EditingNodeKey);
				if(node != null) RenderEditForm(writer, node);
				writer.RenderEndTag();
			}
		}
		public string GetFullRenderResult() {
			return RenderToString(Render);
		}
		/// <summary>
		/// Renders the node plus each following row with a deeper Level, and stops at the first row
		/// at the same or a shallower level. With levels 1, 2, 2, 1 and the first node's key, rows
		/// 0 to 2 are rendered. Row indexes are those of the full list, so alternating styles match
		/// a full render. An unknown or hidden key gives an empty string.
		/// </summary>
		public string GetPartialRenderResult(string nodeKey) {
			List<TreeListNode> nodes = GetVisibleNodes();
			int start = nodes.FindIndex(n => TreeListDataHelper.GetKeyString(n.Key) == nodeKey);
			if(start < 0) return string.Empty;
			List<TreeListColumn> columns = VisibleColumns;
			return RenderToString(writer => {
				for(int i = start; i < nodes.Count && (i == start || nodes[i].Level > nodes[start].Level); i++)
					RenderNodeRows(writer, columns, nodes[i], i);
			});
		}
		/// <summary>
		/// The empty indent string and empty NewLine leave no whitespace between tags, which keeps
		/// callback HTML compact.
		/// </summary>
		static string RenderToString(Action<HtmlTextWriter> render) {
			using(StringWriter text = new StringWriter(CultureInfo.InvariantCulture))
			using(HtmlTextWriter writer = new HtmlTextWriter(text, string.Empty)) {
				writer.NewLine = string.Empty;
				render(writer);
				return text.ToString();
			}
		}
		List<TreeListNode> GetVisibleNodes() {
			return new TreeListFilterNodeIterator(TreeList.RootNode).Visible.ToList();
		}
		/// <summary>
		/// The leading empty header cell lines up with the indent and expander cell of each node
		/// row.
		/// </summary>
		void RenderHeaderRow(HtmlTextWriter writer, List<TreeListColumn> columns) {
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			writer.RenderBeginTag(HtmlTextWriterTag.Th);
			writer.RenderEndTag();
			foreach(TreeListColumn column in columns) {
				column.HeaderStyle.AddAttributesToRender(writer);
				writer.RenderBeginTag(HtmlTextWriterTag.Th);
				writer.WriteEncodedText(column.ToString());
				TreeListCommandColumn commandColumn = column as TreeListCommandColumn;
				if(commandColumn != null && commandColumn.ShowNewButtonInHeader)
					RenderCommandButton(writer, commandColumn, commandColumn.NewButton);
				TreeListDataColumn dataColumn = column as TreeListDataColumn;
				if(dataColumn != null && dataColumn.HasFilterButton()) {
					writer.AddAttribute(HtmlTextWriterAttribute.Class, "tlHeaderFilterButton");
					writer.RenderBeginTag(HtmlTextWriterTag.Span);
					writer.RenderEndTag();
				}
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
		}
		/// <summary>
		/// Filter editor ids use the column's collection index. The clear button is offered on
		/// every command column, while the apply button appears only when multi-column filtering is
		/// allowed.
		/// </summary>
		void RenderFilterRow(HtmlTextWriter writer, List<TreeListColumn> columns) {
			writer.AddAttribute(HtmlTextWriterAttribute.Class, "tlFilterRow");
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.RenderEndTag();
			foreach(TreeListColumn column in columns) {
				TreeListDataColumn dataColumn = column as TreeListDataColumn;
				if(dataColumn != null) dataColumn.FilterCellStyle.AddAttributesToRender(writer);
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				if(dataColumn != null && dataColumn.ColumnAdapter.AllowAutoFilter) {
					TreeList.FilterHelper.CreateAutoFilterEditor(dataColumn, TreeList.ClientID + "_FilterEditor" + TreeList.Columns.IndexOf(dataColumn)).RenderControl(writer);
					if(TreeList.FilterHelper.GetShowFilterRowMenu(dataColumn.ColumnAdapter)) {
						writer.AddAttribute(HtmlTextWriterAttribute.Class, "tlFilterRowMenu");
						writer.AddAttribute(HtmlTextWriterAttribute.Title, dataColumn.ColumnAdapter.GetColumnAutoFilterCondition().ToString());
						writer.RenderBeginTag(HtmlTextWriterTag.Span);
						writer.RenderEndTag();
					}
				}
				TreeListCommandColumn commandColumn = column as TreeListCommandColumn;
				if(commandColumn != null) {
					if(AllowMultiColumnAutoFilter)
						RenderCommandButton(writer, commandColumn, commandColumn.ApplyFilterButton);
					RenderCommandButton(writer, commandColumn, commandColumn.ClearFilterButton);
				}
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
		}
		/// <summary>
		/// The row id "&lt;ClientID&gt;_R-&lt;key&gt;" lets client script find rows by key, and the
		/// key is JavaScript-encoded inside onclick. The alternating style applies on odd rows only
		/// when explicitly enabled with DefaultBoolean.True.
		/// </summary>
		void RenderNodeRows(HtmlTextWriter writer, List<TreeListColumn> columns, TreeListNode node, int rowIndex) {
			string key = TreeListDataHelper.GetKeyString(node.Key);
			bool isEditRow = IsInlineEditRow(key);
			writer.AddAttribute(HtmlTextWriterAttribute.Id, TreeList.ClientID + "_R-" + key);
			if(rowIndex % 2 == 1 && TreeList.Styles.AlternatingNode.Enabled == DefaultBoolean.True)
				TreeList.Styles.AlternatingNode.AddAttributesToRender(writer);
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			writer.AddStyleAttribute(HtmlTextWriterStyle.PaddingLeft, ((node.Level - 1) * IndentWidth) + "px");
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			if(node.HasChildren) {
				writer.AddAttribute(HtmlTextWriterAttribute.Class, node.Expanded ? "tlCollapseButton" : "tlExpandButton");
				writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "TreeList_" + (node.Expanded ? "Collapse" : "Expand") + "('" + TreeList.ClientID + "', '" + HttpUtility.JavaScriptStringEncode(key) + "')");
				writer.RenderBeginTag(HtmlTextWriterTag.A);
				writer.Write(node.Expanded ? "-" : "+");
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
			foreach(TreeListColumn column in columns) {
				TreeListDataColumn dataColumn = column as TreeListDataColumn;
				// Every visible column that is not a data column must be a command column here, or
				// the cast throws.
				if(dataColumn != null)
					RenderDataCell(writer, dataColumn, node, rowIndex, isEditRow);
				else
					RenderCommandCell(writer, (TreeListCommandColumn)column, isEditRow);
			}
			writer.RenderEndTag();
			// The form row spans the visible columns plus one, so it also covers the indent cell.
			if(HasEditFormRow(key)) {
				writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				writer.AddAttribute(HtmlTextWriterAttribute.Colspan, (columns.Count + 1).ToString(CultureInfo.InvariantCulture));
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				RenderEditForm(writer, node);
				writer.RenderEndTag();
				writer.RenderEndTag();
			}
		}
		void RenderDataCell(HtmlTextWriter writer, TreeListDataColumn column, TreeListNode node, int rowIndex, bool isEditRow) {
			(isEditRow ? column.EditCellStyle : column.CellStyle).AddAttributesToRender(writer);
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			if(isEditRow)
				RenderEditor(writer, column, node, EditorInplaceMode.Inplace);
			else if(column.DataCellTemplate != null) {
				// The container carries the node and row index for binding expressions. DataBind
				// runs before rendering so those expressions are evaluated.
				TreeListDataCellTemplateContainer container = new TreeListDataCellTemplateContainer(node, rowIndex);
				column.DataCellTemplate.InstantiateIn(container);
				container.DataBind();
				container.RenderControl(writer);
			}
			else
				writer.WriteEncodedText(GetDisplayText(column, node.GetValue(column.FieldName)));
			writer.RenderEndTag();
		}
		/// <summary>
		/// Read-only columns show plain text even in edit mode. Other columns get an editor whose
		/// id matches the edit form label's for attribute.
		/// </summary>
		void RenderEditor(HtmlTextWriter writer, TreeListDataColumn column, TreeListNode node, EditorInplaceMode mode) {
			object value = node.GetValue(column.FieldName);
			if(column.ReadOnly) {
				writer.WriteEncodedText(GetDisplayText(column, value));
				return;
			}
			ASPxEditBase editor = column.PropertiesEdit.CreateEditControl(new CreateEditControlArgs(value, column.GetColumnType(),
				TreeList.ImagesEditors, TreeList.StylesEditors, TreeList, mode, InplaceAllowEditorSizeRecalc));
			editor.ID = GetEditorId(column);
			editor.RenderControl(writer);
		}
		/// <summary>
		/// Custom buttons follow the standard ones. Their command is "CUSTOM|" plus the button id,
		/// so client script can tell them apart.
		/// </summary>
		void RenderCommandCell(HtmlTextWriter writer, TreeListCommandColumn column, bool isEditRow) {
			column.CellStyle.AddAttributesToRender(writer);
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			if(isEditRow)
				RenderEditButtons(writer, column);
			else {
				RenderCommandButton(writer, column, column.EditButton);
				RenderCommandButton(writer, column, column.NewButton);
				RenderCommandButton(writer, column, column.DeleteButton);
			}
			foreach(TreeListCommandColumnCustomButton button in column.CustomButtons) {
				if(button.IsVisible(isEditRow))
					RenderButton(writer, column.ButtonType, "CUSTOM|" + button.GetID(), button.GetText());
			}
			writer.RenderEndTag();
		}
		void RenderEditButtons(HtmlTextWriter writer, TreeListCommandColumn column) {
			RenderCommandButton(writer, column, column.UpdateButton);
			RenderCommandButton(writer, column, column.CancelButton);
		}
		/// <summary>
		/// The command name is the button type in upper case, so Edit becomes "EDIT". Hidden
		/// buttons produce no markup.
		/// </summary>
		void RenderCommandButton(HtmlTextWriter writer, TreeListCommandColumn column, TreeListCommandColumnButton button) {
			if(button.Visible)
				RenderButton(writer, column.ButtonType, button.Type.ToString().ToUpperInvariant(), GetButtonText(button));
		}
		/// <summary>
		/// Explicit button text wins. Otherwise the text comes from SettingsText for that button
		/// type.
		/// </summary>
		string GetButtonText(TreeListCommandColumnButton button) {
			if(!string.IsNullOrEmpty(button.Text)) return button.Text;
			TreeListSettingsText text = TreeList.SettingsText;
			switch(button.Type) {
				case TreeListCommandColumnButtonType.Edit: return text.CommandEdit;
				case TreeListCommandColumnButtonType.New: return text.CommandNew;
				case TreeListCommandColumnButtonType.Delete: return text.CommandDelete;
				case TreeListCommandColumnButtonType.Update: return text.CommandUpdate;
				case TreeListCommandColumnButtonType.Cancel: return text.CommandCancel;
				default: return text.GetCommandButtonText(button.Type);
			}
		}
		/// <summary>
		/// The data-command attribute carries the command for client script in every button shape:
		/// an input for Button, an img with alt text for Image, and otherwise a link.
		/// </summary>
		void RenderButton(HtmlTextWriter writer, System.Web.UI.WebControls.ButtonType type, string command, string text) {
			writer.AddAttribute("data-command", command);
			if(type == System.Web.UI.WebControls.ButtonType.Button) {
				writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");
				writer.AddAttribute(HtmlTextWriterAttribute.Value, text);
				writer.RenderBeginTag(HtmlTextWriterTag.Input);
			}
			else if(type == System.Web.UI.WebControls.ButtonType.Image) {
				writer.AddAttribute(HtmlTextWriterAttribute.Alt, text);
				writer.RenderBeginTag(HtmlTextWriterTag.Img);
			}
			else {
				writer.AddAttribute(HtmlTextWriterAttribute.Href, "javascript:;");
				writer.RenderBeginTag(HtmlTextWriterTag.A);
				writer.WriteEncodedText(text);
			}
			writer.RenderEndTag();
		}
		/// <summary>
		/// Lays out fields on a two-slot grid. busyRows[i] counts how many more rows slot i stays
		/// taken by an earlier field's rowspan. For each field, the cursor skips taken slots. If
		/// the span does not fit, the row closes, every count drops by one and placement restarts
		/// at slot 0. Example: a field with RowSpan 2 in slot 0 leaves only slot 1 in the next row,
		/// so a following field with ColumnSpan 2 moves down two rows.
		/// </summary>
		void RenderEditForm(HtmlTextWriter writer, TreeListNode node) {
			const int columnCount = 2;
			List<TreeListDataColumn> columns = TreeList.Columns.OfType<TreeListDataColumn>()
				.Where(c => c.EditFormSettings.Visible == DefaultBoolean.Default ? c.Visible : c.EditFormSettings.Visible == DefaultBoolean.True)
				.OrderBy(c => c.EditFormSettings.VisibleIndex < 0 ? int.MaxValue : c.EditFormSettings.VisibleIndex).ThenBy(c => TreeList.Columns.IndexOf(c)).ToList();
			int[] busyRows = new int[columnCount];
			int position = 0;
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			foreach(TreeListDataColumn column in columns) {
				// Spans wider than the grid are capped, so a ColumnSpan of 3 occupies 2 slots.
				int span = Math.Min(column.EditFormSettings.ColumnSpan, columnCount);
				while(true) {
					while(position < columnCount && busyRows[position] > 0) position++;
					if(position + span <= columnCount && busyRows.Skip(position).Take(span).All(r => r == 0)) break;
					writer.RenderEndTag();
					writer.RenderBeginTag(HtmlTextWriterTag.Tr);
					for(int i = 0; i < columnCount; i++)
						busyRows[i] = Math.Max(busyRows[i] - 1, 0);
					position = 0;
				}
				writer.AddAttribute(HtmlTextWriterAttribute.Colspan, span.ToString(CultureInfo.InvariantCulture));
				writer.AddAttribute(HtmlTextWriterAttribute.Rowspan, column.EditFormSettings.RowSpan.ToString(CultureInfo.InvariantCulture));
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				if(column.EditFormSettings.CaptionLocation != TreeListColumnEditCaptionLocation.None) {
					column.EditFormCaptionStyle.AddAttributesToRender(writer);
					writer.AddAttribute(HtmlTextWriterAttribute.For, GetEditorId(column));
					writer.RenderBeginTag(HtmlTextWriterTag.Label);
					writer.WriteEncodedText(column.ToString() + ":");
					writer.RenderEndTag();
					if(column.EditFormSettings.CaptionLocation == TreeListColumnEditCaptionLocation.Top)
						writer.WriteBreak();
				}
				RenderEditor(writer, column, node, EditorInplaceMode.EditForm);
				writer.RenderEndTag();
				for(int i = position; i < position + span; i++)
					busyRows[i] = column.EditFormSettings.RowSpan;
				position += span;
			}
			writer.RenderEndTag();
			writer.RenderEndTag();
			// The Update and Cancel buttons come from the first command column and are placed
			// after the form table.
			TreeListCommandColumn commandColumn = TreeList.Columns.OfType<TreeListCommandColumn>().FirstOrDefault();
			if(commandColumn != null)
				RenderEditButtons(writer, commandColumn);
		}
		#endregion
	}
}
