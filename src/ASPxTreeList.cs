/*
 * A data-bound ASP.NET control that shows flat records as a tree. It owns its columns, settings
 * and style objects and hands the work to three helpers created in its constructor: the data
 * helper builds, sorts and filters nodes, the render helper writes the markup, and the filter
 * helper supplies filter criteria. Sort and filter changes reach the data helper only once data is
 * bound. RaiseCallbackEvent stores a command that GetCallbackResult later serializes, so the two
 * must run in that order. View state packs base state, each settings object and the expanded keys
 * into one array.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using DevExpress.Data;
using DevExpress.Web.ASPxTreeList.Internal;

namespace DevExpress.Web.ASPxTreeList {
	[ParseChildren(true), PersistChildren(false)]
	public class ASPxTreeList : DataBoundControl, IWebControlObject, IPropertiesOwner, IWebColumnsOwner, IFilterHelperOwner,
		ICallbackEventHandler, IDataSourceViewSchemaAccessor {
		/// <summary>
		/// Keys into the Events handler list. Each event's add, remove and raise code use the same
		/// object, so handlers are found by reference.
		/// </summary>
		static readonly object EventNodeExpanding = new object();
		static readonly object EventNodeExpanded = new object();
		static readonly object EventAutoFilterEditorCreate = new object();
		static readonly object EventAutoFilterEditorInitialize = new object();
		static readonly object EventProcessColumnAutoFilter = new object();
		static readonly object EventProcessOnClickRowFilter = new object();
		/// <summary>
		/// Each is created once in the constructor with this control as its owner, and is never
		/// replaced.
		/// </summary>
		readonly TreeListColumnCollection columns;
		readonly TreeListSettings settings;
		readonly TreeListSettingsBehavior settingsBehavior;
		readonly TreeListSettingsEditing settingsEditing;
		readonly TreeListSettingsText settingsText;
		readonly TreeListSettingsExport settingsExport;
		readonly TreeListSettingsSearchPanel settingsSearchPanel;
		readonly TreeListSettingsFilterControl settingsFilterControl;
		readonly TreeListPopupControlSettings settingsPopup;
		readonly SettingsLoadingPanel settingsLoadingPanel;
		readonly TreeListStyles styles;
		readonly TreeListPopupControlStyles stylesPopup;
		readonly EditorImages imagesEditors;
		readonly EditorStyles stylesEditors;
		/// <summary>
		/// Set by the last RaiseCallbackEvent and read by GetCallbackResult, so it is null until a
		/// callback has been raised.
		/// </summary>
		TreeListNodeCommand callbackCommand;
		/// <summary>
		/// The helpers are created after the settings objects. TreeListDataHelper's constructor
		/// only stores this control and makes an empty root, so RootNode can be read before any
		/// binding.
		/// </summary>
		public ASPxTreeList() {
			this.columns = new TreeListColumnCollection(this);
			this.settings = new TreeListSettings(this);
			this.settingsBehavior = new TreeListSettingsBehavior(this);
			this.settingsEditing = new TreeListSettingsEditing(this);
			this.settingsText = new TreeListSettingsText(this);
			this.settingsExport = new TreeListSettingsExport(this);
			this.settingsSearchPanel = new TreeListSettingsSearchPanel(this);
			this.settingsFilterControl = new TreeListSettingsFilterControl(this);
			this.settingsPopup = new TreeListPopupControlSettings(this);
			this.settingsLoadingPanel = new SettingsLoadingPanel(this);
			this.styles = new TreeListStyles(this);
			this.stylesPopup = new TreeListPopupControlStyles(this);
			this.imagesEditors = new EditorImages(this);
			this.stylesEditors = new EditorStyles(this);
			TreeDataHelper = new TreeListDataHelper(this);
			RenderHelper = new TreeListRenderHelper(this);
			FilterHelper = new TreeListFilterHelper(this);
		}
		#region Properties
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TreeListColumnCollection Columns { get { return columns; } }
		[DefaultValue(true)]
		public bool AutoGenerateColumns {
			// A missing view-state entry reads as true, so the default holds until the value is
			// set.
			get { return (bool)(ViewState["AutoGenerateColumns"] ?? true); }
			set { ViewState["AutoGenerateColumns"] = value; }
		}
		[DefaultValue("")]
		public string KeyFieldName {
			// A missing entry reads as empty. FindPropertyDescriptor treats an empty name as no
			// field, so every node key comes out null.
			get { return (string)ViewState["KeyFieldName"] ?? string.Empty; }
			set { ViewState["KeyFieldName"] = value; }
		}
		[DefaultValue("")]
		public string ParentFieldName {
			// With no parent field, every parent value is null and each row becomes a child of the
			// root.
			get { return (string)ViewState["ParentFieldName"] ?? string.Empty; }
			set { ViewState["ParentFieldName"] = value; }
		}
		[Browsable(false)]
		public TreeListNode RootNode { get { return TreeDataHelper.Root; } }
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TreeListSettings Settings { get { return settings; } }
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TreeListSettingsBehavior SettingsBehavior { get { return settingsBehavior; } }
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TreeListSettingsEditing SettingsEditing { get { return settingsEditing; } }
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TreeListSettingsText SettingsText { get { return settingsText; } }
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TreeListSettingsExport SettingsExport { get { return settingsExport; } }
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TreeListSettingsSearchPanel SettingsSearchPanel { get { return settingsSearchPanel; } }
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TreeListSettingsFilterControl SettingsFilterControl { get { return settingsFilterControl; } }
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TreeListPopupControlSettings SettingsPopup { get { return settingsPopup; } }
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public SettingsLoadingPanel SettingsLoadingPanel { get { return settingsLoadingPanel; } }
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TreeListStyles Styles { get { return styles; } }
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TreeListPopupControlStyles StylesPopup { get { return stylesPopup; } }
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public EditorImages ImagesEditors { get { return imagesEditors; } }
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public EditorStyles StylesEditors { get { return stylesEditors; } }
		[Browsable(false)]
		public bool IsEditing { get { return EditingNodeKey != null; } }
		[Browsable(false)]
		public string EditingNodeKey {
			// Kept in view state, so the edit state survives postbacks. The private setter leaves
			// StartEdit and CancelEdit as the only ways to change it.
			get { return (string)ViewState["EditingNodeKey"]; }
			private set { ViewState["EditingNodeKey"] = value; }
		}
		protected internal TreeListDataHelper TreeDataHelper { get; private set; }
		protected internal TreeListRenderHelper RenderHelper { get; private set; }
		protected internal TreeListFilterHelper FilterHelper { get; private set; }
		protected internal object DataSourceViewSchema { get; set; }
		object IDataSourceViewSchemaAccessor.DataSourceViewSchema {
			get { return DataSourceViewSchema; }
			set { DataSourceViewSchema = value; }
		}
		#endregion
		#region Events
		public event EventHandler<TreeListNodeCancelEventArgs> NodeExpanding {
			add { Events.AddHandler(EventNodeExpanding, value); }
			remove { Events.RemoveHandler(EventNodeExpanding, value); }
		}
		public event EventHandler<TreeListNodeEventArgs> NodeExpanded {
			add { Events.AddHandler(EventNodeExpanded, value); }
			remove { Events.RemoveHandler(EventNodeExpanded, value); }
		}
		public event EventHandler<ASPxTreeListEditorCreateEventArgs> AutoFilterEditorCreate {
			add { Events.AddHandler(EventAutoFilterEditorCreate, value); }
			remove { Events.RemoveHandler(EventAutoFilterEditorCreate, value); }
		}
		public event EventHandler<ASPxTreeListEditorEventArgs> AutoFilterEditorInitialize {
			add { Events.AddHandler(EventAutoFilterEditorInitialize, value); }
			remove { Events.RemoveHandler(EventAutoFilterEditorInitialize, value); }
		}
		public event EventHandler<ASPxTreeListAutoFilterEventArgs> ProcessColumnAutoFilter {
			add { Events.AddHandler(EventProcessColumnAutoFilter, value); }
			remove { Events.RemoveHandler(EventProcessColumnAutoFilter, value); }
		}
		public event EventHandler<ASPxTreeListOnClickRowFilterEventArgs> ProcessOnClickRowFilter {
			add { Events.AddHandler(EventProcessOnClickRowFilter, value); }
			remove { Events.RemoveHandler(EventProcessOnClickRowFilter, value); }
		}
		/// <summary>
		/// Looks up the delegate stored under the key and casts it to the handler type. Each key
		/// receives handlers of one type only, through its own event accessor, so the cast matches.
		/// Nothing happens when no handler is attached.
		/// </summary>
		void RaiseEvent<T>(object key, T e) where T : EventArgs {
			EventHandler<T> handler = (EventHandler<T>)Events[key];
			if(handler != null) handler(this, e);
		}
		protected internal void RaiseNodeExpanding(TreeListNodeCancelEventArgs e) { RaiseEvent(EventNodeExpanding, e); }
		protected internal void RaiseNodeExpanded(TreeListNodeEventArgs e) { RaiseEvent(EventNodeExpanded, e); }
		protected internal void RaiseAutoFilterEditorCreate(ASPxTreeListEditorCreateEventArgs e) { RaiseEvent(EventAutoFilterEditorCreate, e); }
		protected internal void RaiseAutoFilterEditorInitialize(ASPxTreeListEditorEventArgs e) { RaiseEvent(EventAutoFilterEditorInitialize, e); }
		protected internal void RaiseProcessColumnAutoFilter(ASPxTreeListAutoFilterEventArgs e) { RaiseEvent(EventProcessColumnAutoFilter, e); }
		protected internal void RaiseProcessOnClickRowFilter(ASPxTreeListOnClickRowFilterEventArgs e) { RaiseEvent(EventProcessOnClickRowFilter, e); }
		#endregion
		#region Data
		/// <summary>
		/// The tree is rebuilt before any columns are generated, because generation reads the
		/// property descriptors that Bind has just collected. Columns are generated only when the
		/// collection is empty, so a second bind adds none. Nullable types are unwrapped, so an
		/// int? field gets the same column kind as an int field.
		/// </summary>
		protected override void PerformDataBinding(IEnumerable data) {
			base.PerformDataBinding(data);
			TreeDataHelper.Bind(data);
			if(AutoGenerateColumns && Columns.Count == 0) {
				foreach(PropertyDescriptor descriptor in TreeDataHelper.Properties) {
					TreeListDataColumn column = TreeListDataColumn.CreateInstance(Nullable.GetUnderlyingType(descriptor.PropertyType) ?? descriptor.PropertyType);
					column.FieldName = descriptor.Name;
					column.AutoGenerated = true;
					Columns.Add(column);
				}
			}
		}
		/// <summary>
		/// Returns the first data column whose FieldName matches exactly, with case-sensitive
		/// comparison. Command columns are skipped, and null is returned when nothing matches.
		/// </summary>
		public TreeListDataColumn FindDataColumn(string fieldName) {
			return Columns.OfType<TreeListDataColumn>().FirstOrDefault(c => c.FieldName == fieldName);
		}
		/// <summary>
		/// A negative value is clamped to -1 and also clears the sort order. A non-negative value
		/// on an unsorted column makes it ascending. For example, -5 stores -1 with order None, and
		/// 2 on an unsorted column stores 2 with Ascending. The indexes of other columns are left
		/// unchanged.
		/// </summary>
		protected internal void UpdateDataColumnSortIndex(TreeListDataColumn column, int value) {
			column.SetSortIndex(Math.Max(value, -1));
			if(value < 0)
				column.SetSortOrder(ColumnSortOrder.None);
			else if(column.SortOrder == ColumnSortOrder.None)
				column.SetSortOrder(ColumnSortOrder.Ascending);
			OnSortChanged();
		}
		/// <summary>
		/// None removes the column from sorting by resetting its index to -1. A direction on an
		/// unsorted column appends it after the others, using one more than the largest other
		/// index. For example, other indexes -1, 0 and 2 map to 0, 1 and 3, so it gets 3. With no
		/// other data columns it gets 0.
		/// </summary>
		protected internal void UpdateDataColumnSortOrder(TreeListDataColumn column, ColumnSortOrder value) {
			column.SetSortOrder(value);
			if(value == ColumnSortOrder.None)
				column.SetSortIndex(-1);
			else if(column.SortIndex < 0)
				column.SetSortIndex(Columns.OfType<TreeListDataColumn>().Where(c => c != column).Select(c => c.SortIndex + 1).DefaultIfEmpty(0).Max());
			OnSortChanged();
		}
		/// <summary>
		/// Before binding there is no tree to sort. Bind sorts the tree itself when it finishes.
		/// </summary>
		protected internal void OnSortChanged() {
			if(TreeDataHelper.IsBound) TreeDataHelper.Sort();
		}
		/// <summary>
		/// An added or removed column may carry a sort index, so the tree is re-sorted.
		/// </summary>
		void IWebColumnsOwner.OnColumnCollectionChanged() {
			OnSortChanged();
		}
		void IPropertiesOwner.Changed(PropertiesBase properties) { }
		/// <summary>
		/// Builds a one-column auto filter, stores it as the column filters, and re-evaluates which
		/// nodes fit if data is bound. Before binding, Bind reads the helper's criteria through
		/// ApplyFilter instead.
		/// </summary>
		protected internal void AutoFilterByColumn(TreeListDataColumn column, string value) {
			FilterHelper.ApplyColumnFilters(FilterHelper.CreateMultiColumnAutoFilter(new Dictionary<TreeListDataColumn, string> { { column, value } }));
			if(TreeDataHelper.IsBound) TreeDataHelper.ApplyFilter();
		}
		/// <summary>
		/// True only when no filter is active. The data helper's FilterMode is null whenever its
		/// criteria are null, whatever the behavior setting says.
		/// </summary>
		protected internal bool IsPartialCallbackPossible() {
			return TreeDataHelper.FilterMode == null;
		}
		#endregion
		#region Editing
		/// <summary>
		/// The key is not validated. The render helper compares it as a string against each node's
		/// invariant key string.
		/// </summary>
		public void StartEdit(string nodeKey) {
			EditingNodeKey = nodeKey;
		}
		public void CancelEdit() {
			EditingNodeKey = null;
		}
		#endregion
		#region Render and callbacks
		/// <summary>
		/// All markup comes from the render helper. The base control renders nothing.
		/// </summary>
		protected override void Render(HtmlTextWriter writer) {
			RenderHelper.Render(writer);
		}
		/// <summary>
		/// Binds on demand so that the command can find nodes even when no bind has happened yet.
		/// The argument is split at the first '|' only, so a key may contain '|': "EXPAND|a|b"
		/// gives the key "a|b". Anything other than EXPAND followed by a key, such as "EXPAND"
		/// alone, throws ArgumentException.
		/// </summary>
		void ICallbackEventHandler.RaiseCallbackEvent(string eventArgument) {
			if(!TreeDataHelper.IsBound) DataBind();
			string[] parts = eventArgument.Split(new char[] { '|' }, 2);
			if(parts[0] != "EXPAND" || parts.Length < 2)
				throw new ArgumentException("Unknown callback command: " + eventArgument);
			callbackCommand = new TreeListExpandCommand(this, parts[1]);
			callbackCommand.Execute();
		}
		/// <summary>
		/// Serializes the last command's dictionary to JSON. The default full result becomes an
		/// object with a single "html" member.
		/// </summary>
		string ICallbackEventHandler.GetCallbackResult() {
			return new JavaScriptSerializer().Serialize(callbackCommand.GetCallbackResult());
		}
		#endregion
		#region View state
		/// <summary>
		/// The order of this array fixes each object's slot in saved state. SaveViewState and
		/// LoadViewState both rely on it, so adding, removing or reordering entries changes the
		/// layout and breaks state that was saved earlier.
		/// </summary>
		IStateManager[] GetStateManagedObjects() {
			return new IStateManager[] { Columns, Settings, SettingsBehavior, SettingsEditing, SettingsText, SettingsExport, SettingsSearchPanel,
				SettingsFilterControl, SettingsPopup, SettingsLoadingPanel, Styles, StylesPopup };
		}
		/// <summary>
		/// Each child object must start tracking too, or its later changes would not be saved.
		/// </summary>
		protected override void TrackViewState() {
			base.TrackViewState();
			foreach(IStateManager item in GetStateManagedObjects())
				item.TrackViewState();
		}
		/// <summary>
		/// Slot 0 holds base state, slots 1 to n hold the managed objects in array order, and the
		/// last slot holds the expanded keys. With the twelve objects listed, the array has 14
		/// slots.
		/// </summary>
		protected override object SaveViewState() {
			IStateManager[] items = GetStateManagedObjects();
			object[] state = new object[items.Length + 2];
			state[0] = base.SaveViewState();
			for(int i = 0; i < items.Length; i++)
				state[i + 1] = items[i].SaveViewState();
			state[items.Length + 1] = TreeDataHelper.ExpandedKeys;
			return state;
		}
		/// <summary>
		/// Expects exactly the layout that SaveViewState produced. The last slot is cast to
		/// string[] and replaces the expanded key set.
		/// </summary>
		protected override void LoadViewState(object savedState) {
			object[] state = (object[])savedState;
			base.LoadViewState(state[0]);
			IStateManager[] items = GetStateManagedObjects();
			for(int i = 0; i < items.Length; i++)
				items[i].LoadViewState(state[i + 1]);
			TreeDataHelper.ExpandedKeys = (string[])state[items.Length + 1];
		}
		#endregion
	}
}
