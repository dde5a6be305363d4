/*
 * Builds a small self-referencing data set and an ASPxTreeList over it for the tests, plus helpers
 * to fetch a data column by name and to turn node sequences into arrays of integer keys. Rows
 * links children to parents through ParentID. Create maps KeyFieldName and ParentFieldName to
 * those properties and adds Name, Price and Date columns.
 */
using System;
using System.Collections.Generic;
using DevExpress.Web.ASPxTreeList;

public class Row {
	public int ID { get; set; }
	/// <summary>
	/// Null marks a root row, as for ID 1.
	/// </summary>
	public int? ParentID { get; set; }
	public string Name { get; set; }
	public double Price { get; set; }
	public DateTime Date { get; set; }
}

static class TreeListTestData {
	// 1 Beta 2.5 (2 Alpha 10, 3 Gamma 9 (5 Delta 4)), 4 Alpha 3 (its parent 99 is no row's key)
	public static List<Row> Rows() {
		// A new list is built on each call, so edits made to one call's rows do not show up in
		// another call's.
		return new List<Row> {
			new Row { ID = 1, Name = "Beta", Price = 2.5, Date = new DateTime(2020, 1, 1) },
			new Row { ID = 2, ParentID = 1, Name = "Alpha", Price = 10, Date = new DateTime(2020, 3, 1) },
			new Row { ID = 3, ParentID = 1, Name = "Gamma", Price = 9, Date = new DateTime(2020, 2, 1) },
			new Row { ID = 4, ParentID = 99, Name = "Alpha", Price = 3, Date = new DateTime(2021, 1, 1) },
			new Row { ID = 5, ParentID = 3, Name = "Delta", Price = 4, Date = new DateTime(2019, 1, 1) }
		};
	}
	/// <summary>
	/// Pass false to get an unbound control whose options can be changed before DataBind.
	/// </summary>
	public static ASPxTreeList Create(bool bind = true) {
		ASPxTreeList treeList = new ASPxTreeList { ID = "tl", KeyFieldName = "ID", ParentFieldName = "ParentID", DataSource = Rows() };
		treeList.Columns.Add(new TreeListTextColumn { FieldName = "Name" });
		treeList.Columns.Add(new TreeListSpinEditColumn { FieldName = "Price" });
		treeList.Columns.Add(new TreeListDateTimeColumn { FieldName = "Date" });
		if(bind) treeList.DataBind();
		return treeList;
	}
	public static TreeListDataColumn Column(this ASPxTreeList treeList, string name) {
		// The cast throws InvalidCastException if the name maps to a column that is not a
		// TreeListDataColumn.
		return (TreeListDataColumn)treeList.Columns[name];
	}
}
static class NodeList {
	public static int[] Keys(this IEnumerable<TreeListNode> nodes) {
		List<int> keys = new List<int>();
		// Each node key is cast to int, and enumeration order is kept.
		foreach(TreeListNode node in nodes) keys.Add((int)node.Key);
		return keys.ToArray();
	}
	/// <summary>
	/// Overload for TreeListNodeCollection that gives the same result.
	/// </summary>
	public static int[] Keys(this TreeListNodeCollection nodes) {
		List<int> keys = new List<int>();
		foreach(TreeListNode node in nodes) keys.Add((int)node.Key);
		return keys.ToArray();
	}
}
