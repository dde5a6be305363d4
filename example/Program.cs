/*
 * Builds a tree list in memory, gives it four columns and binds four task records whose ParentID
 * values link them into a two-level tree. It then prints three results in order: the full rendered
 * markup, the JSON result of an expand callback for node 1, and the markup after a column filter.
 * The callback goes straight through the ICallbackEventHandler interface, so no page or request is
 * involved. The extended filter mode is set before the filter is applied.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web.UI;
using DevExpress.Web.ASPxTreeList;
using DevExpress.Web.ASPxTreeList.Internal;

// What a page's code-behind does with the tree list: columns, data binding, rendering, one expand
// callback and one column filter.
class Program {
	class Task {
		public int ID { get; set; }
		public int? ParentID { get; set; }
		public string Title { get; set; }
		public DateTime Due { get; set; }
		public bool Done { get; set; }
	}
	static void Main() {
		// KeyFieldName and ParentFieldName name the Task properties that the data helper reads to
		// link rows into a hierarchy.
		ASPxTreeList treeList = new ASPxTreeList { ID = "tasks", KeyFieldName = "ID", ParentFieldName = "ParentID" };
		treeList.Columns.Add(new TreeListTextColumn { FieldName = "Title" });
		TreeListDateTimeColumn due = new TreeListDateTimeColumn { FieldName = "Due" };
		due.PropertiesDateEdit.DisplayFormatString = "yyyy-MM-dd";
		treeList.Columns.Add(due);
		treeList.Columns.Add(new TreeListCheckColumn { FieldName = "Done" });
		TreeListCommandColumn commands = new TreeListCommandColumn();
		commands.EditButton.Visible = true;
		treeList.Columns.Add(commands);
		// Tasks 2 and 3 sit under task 1. Tasks 1 and 4 have no ParentID, so Bind attaches them to
		// the root.
		treeList.DataSource = new List<Task> {
			new Task { ID = 1, Title = "Release", Due = new DateTime(2027, 3, 1) },
			new Task { ID = 2, ParentID = 1, Title = "Write notes", Due = new DateTime(2027, 2, 20) },
			new Task { ID = 3, ParentID = 1, Title = "Build packages", Due = new DateTime(2027, 2, 25), Done = true },
			new Task { ID = 4, Title = "Plan next version", Due = new DateTime(2027, 4, 1) }
		};
		// Because four columns already exist, PerformDataBinding generates no extra columns.
		treeList.DataBind();

		Console.WriteLine("== Rendered markup");
		Console.WriteLine(Render(treeList));

		Console.WriteLine("== Expand callback result for node 1");
		ICallbackEventHandler callback = treeList;
		// The argument is a command name and a node key joined by '|'. Only EXPAND is accepted.
		callback.RaiseCallbackEvent("EXPAND|1");
		// Must follow RaiseCallbackEvent, because it serializes the command stored by that call.
		Console.WriteLine(callback.GetCallbackResult());

		Console.WriteLine("== Rows after filtering Title by \"B\" (parents of fitting nodes shown too)");
		treeList.SettingsBehavior.FilterMode = TreeListFilterMode.Extended;
		((TreeListDataColumn)treeList.Columns["Title"]).AutoFilterBy("B");
		Console.WriteLine(Render(treeList));
	}
	static string Render(ASPxTreeList treeList) {
		StringWriter text = new StringWriter();
		treeList.RenderControl(new HtmlTextWriter(text));
		return text.ToString();
	}
}
