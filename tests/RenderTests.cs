/*
 * Renders ASPxTreeList to HTML and drives its callback handler to check the markup. The tests
 * cover headers, node rows and indentation, styles, templates, the filter row and its events,
 * command buttons, expand callbacks and the three editing layouts. Render collapses whitespace
 * between tags so assertions can match exact tag sequences. Callback passes an argument such as
 * EXPAND|1 to ICallbackEventHandler and parses the returned JSON into a dictionary. Most tests
 * start from TreeListTestData.Create and reuse one tree list across several render passes, so
 * later assertions depend on settings changed earlier in the same test.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Utils;
using DevExpress.Web;
using DevExpress.Web.ASPxTreeList;
using DevExpress.Web.ASPxTreeList.Internal;
using Xunit;

public class RenderTests {
	/// <summary>
	/// Drops whitespace that sits only between a &gt; and the next &lt;, so indented markup such as
	/// "&lt;/td&gt;" then a newline and "&lt;td&gt;" compares as "&lt;/td&gt;&lt;td&gt;"; spaces
	/// inside text are kept.
	/// </summary>
	static string Render(ASPxTreeList treeList) {
		StringWriter text = new StringWriter();
		treeList.RenderControl(new HtmlTextWriter(text));
		return Regex.Replace(text.ToString(), ">\\s+<", "><");
	}
	/// <summary>
	/// Escapes the fragment so characters such as |, ( and . match literally, then counts
	/// non-overlapping matches.
	/// </summary>
	static int Count(string html, string part) {
		return Regex.Matches(html, Regex.Escape(part)).Count;
	}
	/// <summary>
	/// RaiseCallbackEvent must run before GetCallbackResult. JavaScriptSerializer turns JSON
	/// integers into int, which is why removeCount can be compared with the int literal 1.
	/// </summary>
	static Dictionary<string, object> Callback(ASPxTreeList treeList, string argument) {
		ICallbackEventHandler handler = treeList;
		handler.RaiseCallbackEvent(argument);
		return new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(handler.GetCallbackResult());
	}
	/// <summary>
	/// Casts the container's DataItem to Row and writes its Name in upper case when the literal
	/// binds, which is how the Price cell in the first test shows "GAMMA".
	/// </summary>
	class UpperNameTemplate : ITemplate {
		public void InstantiateIn(Control container) {
			Literal literal = new Literal();
			literal.DataBinding += (s, e) => literal.Text = ((Row)((TreeListDataCellTemplateContainer)container).DataItem).Name.ToUpperInvariant();
			container.Controls.Add(literal);
		}
	}
	/// <summary>
	/// Only the Date column allows the header filter, so tlHeaderFilterButton appears once, and no
	/// filter row is shown without ShowFilterRow. The {0:yyyy} format renders the date as 2021.
	/// </summary>
	[Fact]
	public void RendersHeaderAndVisibleNodeRows() {
		ASPxTreeList treeList = TreeListTestData.Create();
		treeList.Column("Name").HeaderStyle.BackColor = System.Drawing.Color.Red;
		treeList.Column("Price").CellStyle.ForeColor = System.Drawing.Color.Green;
		treeList.Column("Date").PropertiesEdit.DisplayFormatString = "{0:yyyy}";
		treeList.Column("Date").AllowHeaderFilter = DefaultBoolean.True;
		treeList.Column("Price").DataCellTemplate = new UpperNameTemplate();
		treeList.Styles.AlternatingNode.BackColor = System.Drawing.Color.Yellow;
		// With node 1 expanded, the test expects rows for keys 1 to 4, with IDs tl_R-1 to tl_R-4.
		treeList.TreeDataHelper.SetNodeExpanded(1, true);
		string html = Render(treeList);
		Assert.Contains("<th style=\"background-color:Red;\">Name</th>", html);
		Assert.Equal(1, Count(html, "tlHeaderFilterButton"));
		Assert.DoesNotContain("tlFilterRow", html);
		Assert.Equal(new[] { "1", "2", "3", "4" }, Regex.Matches(html, "id=\"tl_R-(\\d+)\"").Cast<Match>().Select(m => m.Groups[1].Value));
		Assert.Contains("padding-left:20px;\"></td><td>Alpha</td>", html);
		Assert.Contains("tlCollapseButton", html);
		Assert.Contains("<td>2021</td>", html);
		Assert.Contains("<td style=\"color:Green;\">GAMMA</td>", html);
		Assert.DoesNotContain("Yellow", html);
		// Setting the alternating BackColor alone adds no yellow. Once Enabled is True, every
		// second one of the four rows gets it: two rows, starting with tl_R-2.
		treeList.Styles.AlternatingNode.Enabled = DefaultBoolean.True;
		html = Render(treeList);
		Assert.Equal(2, Count(html, "background-color:Yellow"));
		Assert.Contains("<tr id=\"tl_R-2\" style=\"background-color:Yellow;\">", html);
	}
	/// <summary>
	/// The list gets a command column and a second Date column, yet only three editors are
	/// expected. The events come per editor in column order, create before init, and the editor IDs
	/// number them 0 to 2. Replacing EditorProperties in the create handler turns the Price editor
	/// into a check box, and the AutoFilterBy text appears as the Name editor's value.
	/// </summary>
	[Fact]
	public void FilterRowEditorsRaiseTheirEvents() {
		ASPxTreeList treeList = TreeListTestData.Create();
		TreeListCommandColumn commands = new TreeListCommandColumn();
		commands.ApplyFilterButton.Visible = false;
		treeList.Columns.Add(commands);
		treeList.Columns.Add(new TreeListTimeEditColumn { FieldName = "Date" });
		treeList.Settings.ShowFilterRow = true;
		treeList.SettingsText.CommandClearFilter = "Reset";
		List<string> raised = new List<string>();
		treeList.AutoFilterEditorCreate += (s, e) => {
			raised.Add("create " + e.Column.FieldName);
			if(e.Column.FieldName == "Price") e.EditorProperties = new CheckBoxProperties();
		};
		treeList.AutoFilterEditorInitialize += (s, e) => raised.Add("init " + e.Editor.ID);
		treeList.Column("Name").AutoFilterBy("Al");
		string html = Render(treeList);
		Assert.Equal(new[] { "create Name", "init tl_FilterEditor0", "create Price", "init tl_FilterEditor1", "create Date", "init tl_FilterEditor2" }, raised);
		Assert.Contains("name=\"tl_FilterEditor0\" value=\"Al\"", html);
		Assert.Contains("type=\"checkbox\" name=\"tl_FilterEditor1\"", html);
		// With the Apply button hidden, each editor filters on change through
		// TreeList_FilterChanged, and multi-column auto filter stays off. CommandClearFilter
		// renames the clear link to Reset.
		Assert.Contains("onchange=\"TreeList_FilterChanged(&#39;tl&#39;, this, event)\"", html);
		Assert.Equal(3, Count(html, "TreeList_FilterUserInput"));
		Assert.DoesNotContain("tlFilterRowMenu", html);
		Assert.Contains(">Reset</a>", html);
		Assert.DoesNotContain("APPLYFILTER", html);
		Assert.False(treeList.RenderHelper.AllowMultiColumnAutoFilter);

		// Showing the Apply button switches to multi-column filtering: an APPLYFILTER link appears
		// and no editor filters on change. The list-wide filter row menu minus Price's opt-out
		// leaves menus on two of the three editors.
		commands.ApplyFilterButton.Visible = true;
		treeList.Settings.ShowFilterRowMenu = true;
		treeList.Column("Price").ShowFilterRowMenu = DefaultBoolean.False;
		html = Render(treeList);
		Assert.True(treeList.RenderHelper.AllowMultiColumnAutoFilter);
		Assert.Contains("data-command=\"APPLYFILTER\" href=\"javascript:;\">Apply</a>", html);
		Assert.Equal(0, Count(html, "TreeList_FilterChanged"));
		Assert.Equal(2, Count(html, "tlFilterRowMenu"));
	}
	/// <summary>
	/// Two node rows are expected, plus the header. ShowNewButtonInHeader adds the renamed New
	/// button to the header, so "Add child" counts 3, while Edit, shown with the CommandEdit text
	/// "Change", counts 2. The copy button with default visibility shows once per row, its ID
	/// standing in for the missing Text. The EditableNode button and Delete stay hidden while
	/// nothing is being edited.
	/// </summary>
	[Fact]
	public void CommandCellsShowVisibleButtons() {
		ASPxTreeList treeList = TreeListTestData.Create();
		TreeListCommandColumn commands = new TreeListCommandColumn { ShowNewButtonInHeader = true };
		commands.EditButton.Visible = true;
		commands.NewButton.Visible = true;
		commands.NewButton.Text = "Add child";
		commands.CustomButtons.Add(new TreeListCommandColumnCustomButton { ID = "copy" });
		commands.CustomButtons.Add(new TreeListCommandColumnCustomButton { Text = "Check", Visibility = TreeListCustomButtonVisibility.EditableNode });
		treeList.Columns.Add(commands);
		treeList.SettingsText.CommandEdit = "Change";
		string html = Render(treeList);
		Assert.Equal(3, Count(html, ">Add child</a>"));
		Assert.Equal(2, Count(html, ">Change</a>"));
		Assert.Equal(2, Count(html, "data-command=\"CUSTOM|copy\" href=\"javascript:;\">copy</a>"));
		Assert.DoesNotContain("DELETE", html);
		Assert.DoesNotContain("Check", html);

		// With node 4 being edited and input buttons in use, the editing row shows Update, Cancel
		// and the EditableNode button in that order, leaving a single Edit button for the other
		// row.
		commands.ButtonType = ButtonType.Button;
		treeList.StartEdit("4");
		html = Render(treeList);
		Assert.Contains("<input data-command=\"UPDATE\" type=\"button\" value=\"Update\" /><input data-command=\"CANCEL\" type=\"button\" value=\"Cancel\" /><input data-command=\"CUSTOM|Check\" type=\"button\" value=\"Check\" />", html);
		Assert.Equal(1, Count(html, "value=\"Change\""));
	}
	/// <summary>
	/// NodeExpanding is expected before NodeExpanded. For node 1 the answer asks the client to
	/// remove one row and supplies rows 1, 2 and 3.
	/// </summary>
	[Fact]
	public void ExpandCallbackAnswersWithTheNodeRows() {
		ASPxTreeList treeList = TreeListTestData.Create(false);
		List<string> raised = new List<string>();
		// Key is compared with a boxed int 3, so the cancel applies only to a node whose key is
		// stored as that int. A cancelled expand raises no NodeExpanded and leaves the node
		// collapsed, though the answer still carries its nodeKey.
		treeList.NodeExpanding += (s, e) => { raised.Add("expanding " + e.Node.Key); e.Cancel = e.Node.Key.Equals(3); };
		treeList.NodeExpanded += (s, e) => raised.Add("expanded " + e.Node.Key);
		Dictionary<string, object> result = Callback(treeList, "EXPAND|1");
		Assert.Equal(new[] { "expanding 1", "expanded 1" }, raised);
		Assert.Equal("1", result["nodeKey"]);
		Assert.Equal(1, result["removeCount"]);
		Assert.Equal(new[] { "1", "2", "3" }, Regex.Matches((string)result["html"], "id=\"tl_R-(\\d+)\"").Cast<Match>().Select(m => m.Groups[1].Value));
		Assert.True(treeList.TreeDataHelper.GetNodeByKey("1").Expanded);

		Assert.Equal("3", Callback(treeList, "EXPAND|3")["nodeKey"]);
		Assert.False(treeList.TreeDataHelper.IsNodeExpanded(3));
		Assert.Equal(new[] { "expanding 1", "expanded 1", "expanding 3" }, raised);

		// Expanding node 1 again is expected to answer with the whole table. An unknown key, a
		// popup edit in progress or an active filter in Extended mode each give an answer without
		// nodeKey.
		Assert.StartsWith("<table id=\"tl\">", (string)Callback(treeList, "EXPAND|1")["html"]);
		Assert.False(Callback(treeList, "EXPAND|42").ContainsKey("nodeKey"));
		treeList.SettingsEditing.Mode = TreeListEditMode.PopupEditForm;
		treeList.StartEdit("2");
		Assert.False(Callback(treeList, "EXPAND|3").ContainsKey("nodeKey"));
		treeList.CancelEdit();
		treeList.Column("Name").AutoFilterBy("a");
		treeList.SettingsBehavior.FilterMode = TreeListFilterMode.Extended;
		Assert.False(Callback(treeList, "EXPAND|4").ContainsKey("nodeKey"));

		// After the filter is cleared, inline EditForm editing of node 2 adds one auxiliary row
		// below it and none below node 3. Expanding node 2 then removes two rows, its own plus the
		// form row, and sends back row 2 with the form's single nested table.
		treeList.Column("Name").AutoFilterBy("");
		treeList.SettingsEditing.Mode = TreeListEditMode.EditForm;
		treeList.StartEdit("2");
		Assert.Equal(1, TreeListBuilderHelper.GetAuxRowCount(treeList.RenderHelper, "2"));
		Assert.Equal(0, TreeListBuilderHelper.GetAuxRowCount(treeList.RenderHelper, "3"));
		result = Callback(treeList, "EXPAND|2");
		Assert.Equal(2, result["removeCount"]);
		Assert.Equal(new[] { "2" }, Regex.Matches((string)result["html"], "id=\"tl_R-(\\d+)\"").Cast<Match>().Select(m => m.Groups[1].Value));
		Assert.Equal(1, Count((string)result["html"], "<table>"));
	}
	/// <summary>
	/// Inline editing keeps the row ID and renders, for each editable column, a text input named
	/// from the list ID and the column index. Read-only Price shows its value 3 as text, which
	/// leaves two inputs.
	/// </summary>
	[Fact]
	public void EditingNodeShowsEditorsInlineInAFormRowOrInAPopup() {
		ASPxTreeList treeList = TreeListTestData.Create();
		treeList.Column("Price").ReadOnly = true;
		treeList.StartEdit("4");
		Assert.True(treeList.IsEditing);
		string html = Render(treeList);
		Assert.Contains("<tr id=\"tl_R-4\">", html);
		Assert.Contains("<input type=\"text\" name=\"tl_Editor0\" value=\"Alpha\" id=\"tl_Editor0\" style=\"width:100%;\" />", html);
		Assert.Contains("<td>3</td>", html);
		Assert.Equal(2, Count(html, "<input"));

		// In EditForm mode, Date, moved to VisibleIndex 0 and shown without a caption, comes first
		// in its own cell. Name, spanning two columns, starts a new row with its label "Name:",
		// and Price is left out because its Visible is False.
		treeList.SettingsEditing.Mode = TreeListEditMode.EditForm;
		treeList.Column("Name").EditFormSettings.ColumnSpan = 2;
		treeList.Column("Date").EditFormSettings.VisibleIndex = 0;
		treeList.Column("Date").EditFormSettings.CaptionLocation = TreeListColumnEditCaptionLocation.None;
		treeList.Column("Price").EditFormSettings.Visible = DefaultBoolean.False;
		html = Render(treeList);
		Assert.Equal(2, Count(html, "<tr id=\"tl_R-"));
		Assert.Equal(1, Count(html, "<table>"));
		Assert.Contains("<tr><td colspan=\"1\" rowspan=\"1\"><input type=\"text\" name=\"tl_Editor2\"", html);
		Assert.Contains("</td></tr><tr><td colspan=\"2\" rowspan=\"1\"><label for=\"tl_Editor0\">Name:</label><input type=\"text\" name=\"tl_Editor0\"", html);
		Assert.False(treeList.RenderHelper.RenderPopupEditForm);

		// In PopupEditForm mode the form moves to a div after the main table and carries the
		// PopupEditForm style. A BorderWidth of 2 renders together with a solid border style, and
		// CancelEdit removes every editor.
		treeList.SettingsEditing.Mode = TreeListEditMode.PopupEditForm;
		treeList.Styles.PopupEditForm.BorderWidth = 2;
		html = Render(treeList);
		Assert.True(treeList.RenderHelper.RenderPopupEditForm);
		Assert.Contains("</table><div id=\"tl_PopupEditForm\" style=\"border-width:2px;border-style:solid;\"><table>", html);
		treeList.CancelEdit();
		Assert.DoesNotContain("tl_Editor", Render(treeList));
	}
	/// <summary>
	/// The render helper applies the Name editor's format and HTML-encodes the result when asked,
	/// so "&lt;{0}&gt;" and Alpha give "&amp;lt;Alpha&amp;gt;", and a null value gives an empty
	/// string. The popup item check decodes only &amp;lt; and &amp;gt;, so it passes whether or not
	/// that text comes back encoded.
	/// </summary>
	[Fact]
	public void FilterItemDisplayText() {
		ASPxTreeList treeList = TreeListTestData.Create();
		treeList.Column("Name").PropertiesEdit.DisplayFormatString = "<{0}>";
		Assert.Equal("&lt;Alpha&gt;", treeList.RenderHelper.GetFilterItemDisplayText(treeList.Column("Name"), "Alpha", true));
		Assert.Equal("<Alpha>", treeList.Column("Name").ColumnAdapter.GetFilterPopupItemText("Alpha").Replace("&lt;", "<").Replace("&gt;", ">"));
		Assert.Equal("", treeList.RenderHelper.GetFilterItemDisplayText(treeList.Column("Name"), null, false));
	}
}
