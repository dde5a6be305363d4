/*
 * Exercises the tree list's column model with xUnit. It covers editing the column collection and
 * looking columns up by string, and how column and button edits reach the node order. It also
 * covers each typed column's editor properties, sort blocking on image columns, caption fallback,
 * Assign, command-column buttons, date partner lookup and edit-form span limits. Each test builds
 * its own ASPxTreeList or detached columns, so no state carries from one test to the next. Tests
 * that need data use TreeListTestData.Create, whose root nodes, as the assertions expect, come
 * back as Beta then Alpha when no sort is applied.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Web;
using DevExpress.Web.ASPxTreeList;
using Xunit;

public class ColumnTests {
	/// <summary>
	/// Reads each node's Name value in the order the collection yields them, so comparing the
	/// resulting array checks the current sort; the cast expects Name to hold a string.
	/// </summary>
	static string[] Names(TreeListNodeCollection nodes) {
		return nodes.Cast<TreeListNode>().Select(n => (string)n.GetValue("Name")).ToArray();
	}
	/// <summary>
	/// Adding byCaption and byField gives them indexes 0 and 1; inserting byName at 0 pushes
	/// byField to 2. All three columns match "Key", and removing the winner one at a time shows the
	/// lookup order the test expects: Name first, then FieldName, then Caption. A removed column's
	/// TreeList reads null, while a column still in the collection keeps its owner.
	/// </summary>
	[Fact]
	public void CollectionEditsAndLooksUpByNameThenFieldNameThenCaption() {
		ASPxTreeList treeList = new ASPxTreeList();
		TreeListTextColumn byCaption = new TreeListTextColumn { Caption = "Key" };
		TreeListTextColumn byField = new TreeListTextColumn { FieldName = "Key" };
		TreeListTextColumn byName = new TreeListTextColumn { Name = "Key" };
		treeList.Columns.Add(byCaption);
		// Expected to read false once a column has been added by hand.
		Assert.False(treeList.AutoGenerateColumns);
		treeList.Columns.Add(byField);
		treeList.Columns.Insert(0, byName);
		Assert.Equal(2, treeList.Columns.IndexOf(byField));
		Assert.Same(byName, treeList.Columns["Key"]);
		treeList.Columns.Remove(byName);
		Assert.Same(byField, treeList.Columns["Key"]);
		treeList.Columns.Remove(byField);
		Assert.Same(byCaption, treeList.Columns["Key"]);
		Assert.Same(treeList, byCaption.TreeList);
		Assert.Null(byName.TreeList);
	}
	/// <summary>
	/// Setting SortOrder is expected to reorder the root nodes at once, and Unsort to return them
	/// to source order, Beta before Alpha.
	/// </summary>
	[Fact]
	public void ColumnChangeReachesTheTreeList() {
		ASPxTreeList treeList = TreeListTestData.Create();
		TreeListDataColumn name = treeList.Column("Name");
		name.SortOrder = ColumnSortOrder.Ascending;
		Assert.Equal(new[] { "Alpha", "Beta" }, Names(treeList.RootNode.ChildNodes));
		name.Unsort();
		Assert.Equal(new[] { "Beta", "Alpha" }, Names(treeList.RootNode.ChildNodes));

		// A column collection change follows the SetSortIndex and SetSortOrder calls, and the next
		// assertion expects the ascending order to be in effect by then.
		name.SetSortIndex(0);
		name.SetSortOrder(ColumnSortOrder.Ascending);
		TreeListCommandColumn commands = new TreeListCommandColumn();
		TreeListCommandColumnCustomButton button = new TreeListCommandColumnCustomButton();
		commands.CustomButtons.Add(button);
		treeList.Columns.Add(commands);
		Assert.Equal(new[] { "Alpha", "Beta" }, Names(treeList.RootNode.ChildNodes));
		// After the switch to descending and a change to the custom button's Text, the order is
		// expected to be the reverse of the ascending result.
		name.SetSortOrder(ColumnSortOrder.Descending);
		button.Text = "Copy";
		Assert.Equal(new[] { "Beta", "Alpha" }, Names(treeList.RootNode.ChildNodes));
	}
	[Fact]
	public void TypedColumnsGiveTheirEditorProperties() {
		// Each typed column gives a properties object of its own editor type even while it belongs
		// to no tree list.
		Assert.IsType<TextBoxProperties>(new TreeListTextColumn().PropertiesTextEdit);
		Assert.IsType<DateEditProperties>(new TreeListDateTimeColumn().PropertiesDateEdit);
		Assert.IsType<CheckBoxProperties>(new TreeListCheckColumn().PropertiesCheckEdit);
		Assert.IsType<MemoProperties>(new TreeListMemoColumn().PropertiesMemo);
		Assert.IsType<SpinEditProperties>(new TreeListSpinEditColumn().PropertiesSpinEdit);
		Assert.IsType<ComboBoxProperties>(new TreeListComboBoxColumn().PropertiesComboBox);
		Assert.IsType<TokenBoxProperties>(new TreeListTokenBoxColumn().PropertiesTokenBox);
		Assert.IsType<DropDownEditProperties>(new TreeListDropDownEditColumn().PropertiesDropDownEdit);
		Assert.IsType<ButtonEditProperties>(new TreeListButtonEditColumn().PropertiesButtonEdit);
		Assert.IsType<HyperLinkProperties>(new TreeListHyperLinkColumn().PropertiesHyperLink);
		Assert.IsType<ImageEditProperties>(new TreeListImageColumn().PropertiesImage);
		Assert.IsType<BinaryImageEditProperties>(new TreeListBinaryImageColumn().PropertiesBinaryImage);
		Assert.IsType<ProgressBarProperties>(new TreeListProgressBarColumn().PropertiesProgressBar);
		Assert.IsType<ColorEditProperties>(new TreeListColorEditColumn().PropertiesColorEdit);
		Assert.IsType<TimeEditProperties>(new TreeListTimeEditColumn().PropertiesTimeEdit);

		TreeListSpinEditColumn spin = new TreeListSpinEditColumn();
		// GetDisplayFormatString takes the editor's DisplayFormatString for a typed column, while
		// a plain data column gives its own DisplayFormat.
		spin.PropertiesSpinEdit.DisplayFormatString = "{0:c}";
		Assert.Equal("{0:c}", spin.GetDisplayFormatString());
		TreeListDataColumn plain = new TreeListDataColumn { DisplayFormat = "N2" };
		Assert.Equal("N2", plain.GetDisplayFormatString());
	}
	/// <summary>
	/// Sort settings on image and binary image columns do not stick: the order reads None, the
	/// index reads -1, and AllowSort reads False even right after being set to True.
	/// </summary>
	[Fact]
	public void ImageColumnsStayUnsorted() {
		ASPxTreeList treeList = new ASPxTreeList();
		TreeListImageColumn image = new TreeListImageColumn { FieldName = "Photo" };
		TreeListBinaryImageColumn binary = new TreeListBinaryImageColumn { FieldName = "Data" };
		treeList.Columns.Add(image);
		treeList.Columns.Add(binary);
		image.SortOrder = ColumnSortOrder.Ascending;
		image.SortIndex = 0;
		image.AllowSort = DefaultBoolean.True;
		binary.SortOrder = ColumnSortOrder.Descending;
		binary.SortIndex = 1;
		Assert.Equal(ColumnSortOrder.None, image.SortOrder);
		Assert.Equal(-1, image.SortIndex);
		Assert.Equal(DefaultBoolean.False, image.AllowSort);
		Assert.Equal(ColumnSortOrder.None, binary.SortOrder);
		Assert.Equal(-1, binary.SortIndex);
	}
	/// <summary>
	/// Caption wins when set. Otherwise FieldName is split where a lower-case letter meets a
	/// capital, so "OrderDate" becomes "Order Date", and with neither set, Name is used. A command
	/// column defaults to "#", and its constructor argument becomes the caption.
	/// </summary>
	[Fact]
	public void CaptionsFallBackToFieldNameThenName() {
		Assert.Equal("Title", new TreeListTextColumn { Caption = "Title", FieldName = "OrderDate" }.ToString());
		Assert.Equal("Order Date", new TreeListTextColumn { FieldName = "OrderDate", Name = "col" }.ToString());
		Assert.Equal("col", new TreeListTextColumn { Name = "col" }.ToString());
		Assert.Equal("#", new TreeListCommandColumn().ToString());
		Assert.Equal("Actions", new TreeListCommandColumn("Actions").ToString());
	}
	/// <summary>
	/// The data column half of Assign: plain properties, AutoFilterCondition, the date editor's
	/// format, the nested EditFormSettings and CellStyle must all reach the copy.
	/// </summary>
	[Fact]
	public void AssignCopiesDataCommandAndEditFormSettings() {
		TreeListDateTimeColumn source = new TreeListDateTimeColumn { FieldName = "Date", Caption = "When", ReadOnly = true, AutoFilterCondition = AutoFilterCondition.Greater };
		source.PropertiesDateEdit.DisplayFormatString = "d";
		source.EditFormSettings.ColumnSpan = 2;
		source.EditFormSettings.CaptionLocation = TreeListColumnEditCaptionLocation.Top;
		source.CellStyle.BackColor = System.Drawing.Color.Red;
		TreeListDateTimeColumn copy = new TreeListDateTimeColumn();
		copy.Assign(source);
		Assert.Equal("When", copy.Caption);
		Assert.Equal("Date", copy.FieldName);
		Assert.True(copy.ReadOnly);
		Assert.Equal(AutoFilterCondition.Greater, copy.AutoFilterCondition);
		Assert.Equal("d", copy.PropertiesDateEdit.DisplayFormatString);
		Assert.Equal(2, copy.EditFormSettings.ColumnSpan);
		Assert.Equal(TreeListColumnEditCaptionLocation.Top, copy.EditFormSettings.CaptionLocation);
		Assert.Equal(System.Drawing.Color.Red, copy.CellStyle.BackColor);

		// The command column half: ButtonType, the header flag, per-button Visible and Text, and
		// the custom buttons, checked by the ID of the copy's first custom button.
		TreeListCommandColumn commands = new TreeListCommandColumn { ButtonType = ButtonType.Button, ShowNewButtonInHeader = true };
		commands.EditButton.Visible = true;
		commands.DeleteButton.Text = "Remove";
		commands.CustomButtons.Add(new TreeListCommandColumnCustomButton { ID = "copy" });
		TreeListCommandColumn commandCopy = new TreeListCommandColumn();
		commandCopy.Assign(commands);
		Assert.Equal(ButtonType.Button, commandCopy.ButtonType);
		Assert.True(commandCopy.ShowNewButtonInHeader);
		Assert.True(commandCopy.EditButton.Visible);
		Assert.Equal("Remove", commandCopy.DeleteButton.Text);
		Assert.Equal("copy", commandCopy.CustomButtons[0].ID);
	}
	/// <summary>
	/// Defaults: Edit, New and Delete start hidden, while Update, Cancel and both filter buttons
	/// start visible, and buttons render as links.
	/// </summary>
	[Fact]
	public void CommandColumnButtons() {
		TreeListCommandColumn column = new TreeListCommandColumn();
		Assert.False(column.EditButton.Visible || column.NewButton.Visible || column.DeleteButton.Visible);
		Assert.True(column.UpdateButton.Visible && column.CancelButton.Visible);
		Assert.True(column.ApplyFilterButton.Visible && column.ClearFilterButton.Visible);
		Assert.Equal(ButtonType.Link, column.ButtonType);
		Assert.False(column.ShowNewButtonInHeader);
		Assert.Equal(TreeListCommandColumnButtonType.Edit, column.EditButton.Type);

		// As asserted, a button with default Visibility shows only when IsVisible gets false,
		// EditableNode only when it gets true, AllNodes for both and Hidden for neither.
		TreeListCommandColumnCustomButton button = new TreeListCommandColumnCustomButton();
		Assert.True(button.IsVisible(false));
		Assert.False(button.IsVisible(true));
		button.Visibility = TreeListCustomButtonVisibility.EditableNode;
		Assert.True(button.IsVisible(true));
		Assert.False(button.IsVisible(false));
		button.Visibility = TreeListCustomButtonVisibility.AllNodes;
		Assert.True(button.IsVisible(true) && button.IsVisible(false));
		button.Visibility = TreeListCustomButtonVisibility.Hidden;
		Assert.False(button.IsVisible(true) || button.IsVisible(false));

		// GetText falls back to ID when Text is unset, and GetID falls back to Text when ID is
		// empty. So with ID "" and Text "Copy node", both give "Copy node".
		button.ID = "copy";
		Assert.Equal("copy", button.GetText());
		Assert.Equal("copy", button.GetID());
		button.Text = "Copy node";
		Assert.Equal("Copy node", button.GetText());
		button.ID = "";
		Assert.Equal("Copy node", button.GetID());
	}
	/// <summary>
	/// The columns sit at indexes 0 (Name), 1 (StartDate) and 2 (EndDate). Seen from StartDate, the
	/// only possible partner is the other date column's field name. Its editor ID joins the list ID
	/// and that column's index, so "tl" and 2 give "tl_Editor2". The column's own field and a
	/// non-date field both give an empty string.
	/// </summary>
	[Fact]
	public void DateColumnResolvesItsPartnerEditorByFieldName() {
		ASPxTreeList treeList = new ASPxTreeList { ID = "tl" };
		TreeListDateTimeColumn start = new TreeListDateTimeColumn { FieldName = "StartDate" };
		TreeListDateTimeColumn end = new TreeListDateTimeColumn { FieldName = "EndDate" };
		treeList.Columns.Add(new TreeListTextColumn { FieldName = "Name" });
		treeList.Columns.Add(start);
		treeList.Columns.Add(end);
		IDateEditIDResolver resolver = start;
		Assert.Equal(new[] { "EndDate" }, resolver.GetPossibleDataItemNames());
		Assert.Equal("tl_Editor2", resolver.GetDateEditIdByDataItemName(resolver.GetPossibleDataItemNames()[0]));
		Assert.Equal("", resolver.GetDateEditIdByDataItemName("StartDate"));
		Assert.Equal("", resolver.GetDateEditIdByDataItemName("Name"));
	}
	/// <summary>
	/// Spans below 1, such as 0 and -3, read back as 1, while a positive span such as 3 is kept as
	/// given.
	/// </summary>
	[Fact]
	public void EditFormSpansAreAtLeastOne() {
		TreeListColumnEditFormSettings settings = new TreeListTextColumn().EditFormSettings;
		settings.ColumnSpan = 0;
		settings.RowSpan = -3;
		Assert.Equal(1, settings.ColumnSpan);
		Assert.Equal(1, settings.RowSpan);
		settings.RowSpan = 3;
		Assert.Equal(3, settings.RowSpan);
	}
}
