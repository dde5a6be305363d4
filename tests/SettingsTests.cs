/*
 * Exercises ASPxTreeList settings objects on their own: localized text defaults and overrides,
 * export, search panel and popup settings, the alternating-node style, and a view-state round
 * trip. Each settings object comes from a fresh ASPxTreeList, and Assign or CopyFrom is used to
 * check that overrides carry over to another instance. The last test uses a subclass that exposes
 * the control's protected view-state methods, so state saved from one instance through
 * LosFormatter can be loaded into a second instance built the same way.
 */
using System;
using System.IO;
using System.Web.UI;
using DevExpress.Utils;
using DevExpress.Web;
using DevExpress.Web.ASPxTreeList;
using Xunit;

public class SettingsTests {
	[Fact]
	public void TextSettingsComeFromTheLocalizerUnlessSet() {
		TreeListSettingsText text = new ASPxTreeList().SettingsText;
		// Defaults are English strings from the localizer, read while no value has been set.
		Assert.Equal("Confirm Delete?", text.ConfirmDelete);
		Assert.Equal(new[] { "Edit", "New", "Delete", "Update", "Cancel" }, new[] { text.CommandEdit, text.CommandNew, text.CommandDelete, text.CommandUpdate, text.CommandCancel });
		Assert.Equal("The node has descendant nodes.", text.RecursiveDeleteError);
		// GetToolbarRefresh returns the localized default until ToolbarRefresh is assigned, and
		// the assigned value afterwards.
		Assert.Equal("Refresh", text.GetToolbarRefresh());
		text.ToolbarRefresh = "Reload";
		text.CommandEdit = "Change";
		Assert.Equal("Reload", text.GetToolbarRefresh());
		Assert.Equal("Change", text.CommandEdit);
		text.LoadingPanelText = "Wait";
		// The loading panel text is read back through the owning tree list's SettingsLoadingPanel,
		// not through the text settings object.
		Assert.Equal("Wait", text.TreeList.SettingsLoadingPanel.Text);
		text.CommandApplyFilter = "Go";
		Assert.Equal("Go", text.GetCommandButtonText(TreeListCommandColumnButtonType.ApplyFilter));
		TreeListCommandColumn column = new TreeListCommandColumn();
		// Lookup by a command column button's Type gives the same override as lookup by the enum
		// value. The unset ClearFilter text falls back to its default.
		Assert.Equal("Go", text.GetCommandButtonText(column.ApplyFilterButton.Type));
		Assert.Equal("Clear", text.GetCommandButtonText(column.ClearFilterButton.Type));
		// Edit makes GetCommandButtonText throw ArgumentException.
		Assert.Throws<ArgumentException>(() => text.GetCommandButtonText(TreeListCommandColumnButtonType.Edit));

		TreeListSettingsText copy = new ASPxTreeList().SettingsText;
		// Assign copies overrides into a text settings object owned by a different tree list.
		copy.Assign(text);
		Assert.Equal("Reload", copy.ToolbarRefresh);
		Assert.Equal("Change", copy.CommandEdit);
		Assert.Equal("Go", copy.CommandApplyFilter);
	}
	[Fact]
	public void ExportSearchPanelAndPopupSettings() {
		ASPxTreeList treeList = new ASPxTreeList();
		treeList.SettingsExport.FileName = null;
		// A null file name reads back as an empty string.
		Assert.Equal("", treeList.SettingsExport.FileName);
		treeList.SettingsExport.FileName = "nodes";
		treeList.SettingsExport.EnableClientSideExportAPI = true;
		TreeListSettingsExport export = new ASPxTreeList().SettingsExport;
		export.Assign(treeList.SettingsExport);
		Assert.Equal("nodes", export.FileName);
		Assert.True(export.EnableClientSideExportAPI);

		// By default the search panel covers every column, shown as an asterisk.
		Assert.Equal("*", treeList.SettingsSearchPanel.ColumnNames);
		Assert.IsType<TreeListSettingsPopupEditForm>(treeList.SettingsPopup.EditForm);
		Assert.IsType<TreeListCustomizationWindowPopupSettings>(treeList.SettingsPopup.CustomizationWindow);
		Assert.IsType<TreeListHeaderFilterPopupSettings>(treeList.SettingsPopup.HeaderFilter);
		Assert.IsType<TreeListFilterControlPopupSettings>(treeList.SettingsPopup.FilterControl);
		Assert.IsType<TreeListPopupControlStyle>(treeList.StylesPopup.Common);
		Assert.IsType<GridViewPopupMainAreaStyle>(treeList.StylesPopup.EditForm.MainArea);
		Assert.IsType<GridViewPopupMainAreaStyle>(treeList.StylesPopup.FilterBuilder.MainArea);
		Assert.NotNull(treeList.StylesPopup.FilterBuilder.ButtonPanel);
		Assert.IsType<GridViewPopupMainAreaStyle>(treeList.StylesPopup.HeaderFilter.MainArea);
		// Unlike the other popup style groups, the customization window has no main area style.
		Assert.Null(treeList.StylesPopup.CustomizationWindow.MainArea);
	}
	[Fact]
	public void AlternatingNodeStyle() {
		TreeListAlternatingNodeStyle style = new TreeListAlternatingNodeStyle();
		// The style counts as empty until Enabled is set. Setting Enabled alone makes IsEmpty
		// false.
		Assert.True(style.IsEmpty);
		style.Enabled = DefaultBoolean.True;
		Assert.False(style.IsEmpty);
		TreeListAlternatingNodeStyle copy = new TreeListAlternatingNodeStyle();
		style.ForeColor = System.Drawing.Color.Blue;
		copy.CopyFrom(style);
		Assert.Equal(DefaultBoolean.True, copy.Enabled);
		Assert.Equal(System.Drawing.Color.Blue, copy.ForeColor);
	}
	/// <summary>
	/// Subclass that surfaces the protected TrackViewState, SaveViewState and LoadViewState so a
	/// test can drive the view-state cycle directly. The constructor adds the same two columns on
	/// every instance, so saved column state lines up by index.
	/// </summary>
	class StatefulTreeList : ASPxTreeList {
		public StatefulTreeList() {
			Columns.Add(new TreeListTextColumn { FieldName = "Name" });
			Columns.Add(new TreeListCommandColumn());
		}
		public void TrackState() { TrackViewState(); }
		public object SaveState() { return SaveViewState(); }
		public void LoadState(object state) { LoadViewState(state); }
	}
	[Fact]
	public void ChangesAfterTrackingSurviveViewState() {
		StatefulTreeList treeList = new StatefulTreeList();
		// Tracking starts before the changes so that SaveViewState records them. ASP.NET view
		// state does not save changes made before tracking begins.
		treeList.TrackState();
		treeList.Columns[0].Caption = "Title";
		((TreeListCommandColumn)treeList.Columns[1]).EditButton.Visible = true;
		treeList.Settings.ShowFilterRow = true;
		treeList.SettingsText.CommandNew = "Add";
		treeList.Styles.AlternatingNode.Enabled = DefaultBoolean.True;
		treeList.KeyFieldName = "ID";
		// Expansion is set with the int 7 but later checked with the string "7".
		treeList.TreeDataHelper.SetNodeExpanded(7, true);
		LosFormatter formatter = new LosFormatter();
		StringWriter serialized = new StringWriter();
		// Serializing through LosFormatter checks that the saved state really serializes, rather
		// than being handed over as the same object.
		formatter.Serialize(serialized, treeList.SaveState());

		StatefulTreeList restored = new StatefulTreeList();
		// The restored instance also starts tracking before it loads state.
		restored.TrackState();
		restored.LoadState(formatter.Deserialize(serialized.ToString()));
		Assert.Equal("Title", restored.Columns[0].Caption);
		Assert.True(((TreeListCommandColumn)restored.Columns[1]).EditButton.Visible);
		Assert.True(restored.Settings.ShowFilterRow);
		Assert.Equal("Add", restored.SettingsText.CommandNew);
		Assert.Equal(DefaultBoolean.True, restored.Styles.AlternatingNode.Enabled);
		Assert.Equal("ID", restored.KeyFieldName);
		Assert.True(restored.TreeDataHelper.IsNodeExpanded("7"));
	}
}
