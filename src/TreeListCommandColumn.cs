/*
 * Models a tree-list column that carries command buttons: seven built-in buttons (edit, new,
 * delete, update, cancel, apply filter, clear filter) plus a collection of custom buttons, each
 * with text, image, styles and visibility. Settings live in the base property store under string
 * keys with defaults. Setters store only a differing value and then notify the owning column,
 * either directly through OnColumnChanged or, for custom buttons, through their collection. Assign
 * copies another command column's settings into the existing button objects, and
 * GetStateManagedObjects adds every button and the custom collection to the column's state
 * tracking.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.Internal;
using DevExpress.Utils;

namespace DevExpress.Web.ASPxTreeList {
	#region TreeListCommandColumn
	public class TreeListCommandColumn : TreeListColumn {
		private TreeListCommandColumnButton editButton;
		private TreeListCommandColumnButton newButton;
		private TreeListCommandColumnButton deleteButton;
		private TreeListCommandColumnButton updateButton;
		private TreeListCommandColumnButton cancelButton;
		private TreeListCommandColumnButton applyFilterButton;
		private TreeListCommandColumnButton clearFilterButton;
		private TreeListCommandColumnCustomButtonCollection customButtons;
		
		/// <summary>
		/// Delegates with an empty caption, so GetCaption falls back to "#" until a caption is set.
		/// </summary>
		public TreeListCommandColumn() : this(string.Empty) { }
		public TreeListCommandColumn(string caption) {
			// Edit, New and Delete use the base button class, whose Visible defaults to false; the
			// four buttons below use subclasses that default Visible to true. Every button is
			// created with this column as owner and reads column.TreeList in its constructor.
			this.editButton = new TreeListCommandColumnButton(this, TreeListCommandColumnButtonType.Edit);
			this.newButton = new TreeListCommandColumnButton(this, TreeListCommandColumnButtonType.New);
			this.deleteButton = new TreeListCommandColumnButton(this, TreeListCommandColumnButtonType.Delete);
			this.updateButton = new TreeListCommandColumnUpdateButton(this);
			this.cancelButton = new TreeListCommandColumnCancelButton(this);
			this.applyFilterButton = new TreeListCommandColumnApplyFilterButton(this);
			this.clearFilterButton = new TreeListCommandColumnClearFilterButton(this);
			Caption = caption;
			// The collection keeps a reference to this column, so adding, removing or editing
			// custom buttons calls OnColumnChanged here.
			this.customButtons = new TreeListCommandColumnCustomButtonCollection(this);
		}

		[AutoFormatDisable(),
		DevExpressWebASPxTreeListLocalizedDescription("TreeListCommandColumnEditButton"),
		Category("Buttons"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
		public TreeListCommandColumnButton EditButton { get { return editButton; } }

		[AutoFormatDisable(),
		DevExpressWebASPxTreeListLocalizedDescription("TreeListCommandColumnNewButton"),
		Category("Buttons"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
		public TreeListCommandColumnButton NewButton { get { return newButton; } }

		[AutoFormatDisable(),
		DevExpressWebASPxTreeListLocalizedDescription("TreeListCommandColumnDeleteButton"),
		Category("Buttons"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
		public TreeListCommandColumnButton DeleteButton { get { return deleteButton; } }

		[AutoFormatDisable(),
		DevExpressWebASPxTreeListLocalizedDescription("TreeListCommandColumnUpdateButton"),
		Category("Buttons"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
		public TreeListCommandColumnButton UpdateButton { get { return updateButton; } }

		[AutoFormatDisable(),
		DevExpressWebASPxTreeListLocalizedDescription("TreeListCommandColumnCancelButton"),
		Category("Buttons"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
		public TreeListCommandColumnButton CancelButton { get { return cancelButton; } }

		[AutoFormatDisable(),
		DevExpressWebASPxTreeListLocalizedDescription("TreeListCommandColumnApplyFilterButton"),
		Category("Buttons"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
		public TreeListCommandColumnButton ApplyFilterButton { get { return applyFilterButton; } }

		[AutoFormatDisable(),
		DevExpressWebASPxTreeListLocalizedDescription("TreeListCommandColumnCancelButton"),
		Category("Buttons"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
		public TreeListCommandColumnButton ClearFilterButton { get { return clearFilterButton; } }

		[AutoFormatDisable(),
		DevExpressWebASPxTreeListLocalizedDescription("TreeListCommandColumnButtonType"),
		DefaultValue(ButtonType.Link), Category("Buttons"), NotifyParentProperty(true)]
		public ButtonType ButtonType {
			// Reads the value stored under the key "ButtonType" and falls back to Link when none
			// has been set; the fallback and the DefaultValue attribute both name Link.
			get { return (ButtonType)GetEnumProperty("ButtonType", ButtonType.Link); }
			set {
				// The current value is compared first, so assigning the same value neither stores
				// anything nor calls OnColumnChanged.
				if(value != ButtonType) {
					SetEnumProperty("ButtonType", ButtonType.Link, value);
					OnColumnChanged(); 
				}
			}
		}
		[AutoFormatDisable(),
		DevExpressWebASPxTreeListLocalizedDescription("TreeListCommandColumnShowNewButtonInHeader"),
		DefaultValue(false), Category("Buttons"), NotifyParentProperty(true)]
		public bool ShowNewButtonInHeader {
			// An unset value reads as false, matching DefaultValue(false). As with ButtonType,
			// only a change triggers OnColumnChanged.
			get { return GetBoolProperty("ShowNewButtonInHeader", false); }
			set {
				if(value != ShowNewButtonInHeader) {
					SetBoolProperty("ShowNewButtonInHeader", false, value);
					OnColumnChanged();
				}
			}
		}

		[AutoFormatDisable(),
		DevExpressWebASPxTreeListLocalizedDescription("TreeListCommandColumnCustomButtons"),
		Category("Buttons"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(UniversalCollectionTypeConverter)), 
		MergableProperty(false), NotifyParentProperty(true)]
		public TreeListCommandColumnCustomButtonCollection CustomButtons { get { return customButtons; } }

		/// <summary>
		/// Copies base settings first; if the source is not a command column, nothing more is
		/// copied. Otherwise each built-in button and the custom collection copy the source's
		/// settings into the existing objects. The two column settings go through their setters, so
		/// OnColumnChanged fires only for values that actually differ.
		/// </summary>
		public override void Assign(CollectionItem source) {
			base.Assign(source);
			TreeListCommandColumn column = source as TreeListCommandColumn;
			if(column == null) return;
			EditButton.Assign(column.EditButton);
			NewButton.Assign(column.NewButton);
			DeleteButton.Assign(column.DeleteButton);
			UpdateButton.Assign(column.UpdateButton);
			CancelButton.Assign(column.CancelButton);
			ApplyFilterButton.Assign(column.ApplyFilterButton);
			ClearFilterButton.Assign(column.ClearFilterButton);
			ShowNewButtonInHeader = column.ShowNewButtonInHeader;
			ButtonType = column.ButtonType;
			CustomButtons.Assign(column.CustomButtons);
		}
		/// <summary>
		/// Combines the base column's state objects with the seven buttons and the custom-button
		/// collection, so changes to any of them are tracked together with the column.
		/// </summary>
		protected override IStateManager[] GetStateManagedObjects() {
			return ViewStateUtils.GetMergedStateManagedObjects(base.GetStateManagedObjects(),
				this.EditButton, this.NewButton, this.DeleteButton, this.UpdateButton, this.CancelButton,
				this.ApplyFilterButton, this.ClearFilterButton, this.CustomButtons);
		}

		/// <summary>
		/// Returns the caption when it is non-empty; a null or empty caption yields "#". A column
		/// made with the parameterless constructor therefore shows "#".
		/// </summary>
		protected internal override string GetCaption() {
			if(!string.IsNullOrEmpty(Caption))
				return Caption;
			return "#";
		}
	}

	/// <summary>
	/// Settings of one built-in command button: a kind fixed at construction, plus text,
	/// visibility, an image and button styles kept through the base property store.
	/// </summary>
	public class TreeListCommandColumnButton : PropertiesBase {
		private TreeListCommandColumnButtonType type;
		private ImageProperties image;
		private ButtonControlStyles styles;

		public TreeListCommandColumnButton(TreeListCommandColumn column, TreeListCommandColumnButtonType type) : base(column) {
			this.type = type;
			this.image = new ImageProperties();
			// Styles are bound to the column's tree list, and column.TreeList is read here during
			// construction, so the column passed in must not be null.
			this.styles  = new ButtonControlStyles(column.TreeList);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public TreeListCommandColumnButtonType Type { get { return type; } }

		[DevExpressWebASPxTreeListLocalizedDescription("TreeListCommandColumnButtonImage"),
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Category("Appearance")]
		public ImageProperties Image { get { return image; } }

		[DevExpressWebASPxTreeListLocalizedDescription("TreeListCommandColumnButtonStyles"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Category("Appearance"),
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
		public ButtonControlStyles Styles { get { return styles; } }

		[DevExpressWebASPxTreeListLocalizedDescription("TreeListCommandColumnButtonText"),
		NotifyParentProperty(true), LocalizableAttribute(true), DefaultValue(""),
		Category("Appearance")]
		public string Text {
			get { return GetStringProperty("Text", string.Empty); }
			// Unset text reads as an empty string. A differing value is stored and then Changed
			// notifies the owner.
			set { if(value != Text) { SetStringProperty("Text", string.Empty, value); Changed(); } }
		}
		[DevExpressWebASPxTreeListLocalizedDescription("TreeListCommandColumnButtonVisible"),
		NotifyParentProperty(true), DefaultValue(false), 
		Category("Appearance")]
		public virtual bool Visible {
			// In the base class an unset Visible reads as false, so Edit, New and Delete stay
			// hidden until turned on. The subclasses below override this with a true default.
			get { return GetBoolProperty("Visible", false); }
			set { if(value != Visible) { SetBoolProperty("Visible", false, value); Changed(); } }
		}

		/// <summary>
		/// The owner given to the constructor, cast back; it is null if the owner is not a command
		/// column.
		/// </summary>
		protected TreeListCommandColumn Column { get { return Owner as TreeListCommandColumn; } }

		/// <summary>
		/// Copies base settings, then the image and styles into this button's own objects, then
		/// Visible and Text through their setters, so only differing values notify. A source that
		/// is not a command button stops after the base copy, and the button kind is never copied.
		/// </summary>
		public override void Assign(PropertiesBase source) {
			base.Assign(source);
			TreeListCommandColumnButton button = source as TreeListCommandColumnButton;
			if(button == null) return;
			Image.Assign(button.Image);
			this.Styles.CopyFrom(button.Styles);
			this.Visible = button.Visible;
			this.Text = button.Text;
		}
		protected override IStateManager[] GetStateManagedObjects() {
			return ViewStateUtils.GetMergedStateManagedObjects(base.GetStateManagedObjects(), 
				this.Image, this.Styles);
		}
		public override string ToString() {
			return string.Empty;
		}
	}
	public class TreeListCommandColumnUpdateButton : TreeListCommandColumnButton {
		public TreeListCommandColumnUpdateButton(TreeListCommandColumn column) : base(column, TreeListCommandColumnButtonType.Update) { }
		[NotifyParentProperty(true), Category("Appearance"), DefaultValue(true),
		DevExpressWebASPxTreeListLocalizedDescription("TreeListCommandColumnUpdateButtonVisible")]
		public override bool Visible {
			// Both the getter and the setter pass true as the default, matching
			// DefaultValue(true), so an unset Update button is shown.
			get { return GetBoolProperty("Visible", true); }
			set { if(value != Visible) { SetBoolProperty("Visible", true, value); Changed(); } }
		}
	}
	public class TreeListCommandColumnCancelButton : TreeListCommandColumnButton {
		public TreeListCommandColumnCancelButton(TreeListCommandColumn column) : base(column, TreeListCommandColumnButtonType.Cancel) { }

		[NotifyParentProperty(true), Category("Appearance"), DefaultValue(true),
		DevExpressWebASPxTreeListLocalizedDescription("TreeListCommandColumnCancelButtonVisible")]
		public override bool Visible {
			get { return GetBoolProperty("Visible", true); }
			set { if(value != Visible) { SetBoolProperty("Visible", true, value); Changed(); } }
		}
	}
	public class TreeListCommandColumnApplyFilterButton : TreeListCommandColumnButton {
		public TreeListCommandColumnApplyFilterButton(TreeListCommandColumn column) : base(column, TreeListCommandColumnButtonType.ApplyFilter) { }

		[NotifyParentProperty(true), Category("Appearance"), DefaultValue(true),
		DevExpressWebASPxTreeListLocalizedDescription("TreeListCommandColumnCancelButtonVisible")]
		public override bool Visible {
			get { return GetBoolProperty("Visible", true); }
			set { if(value != Visible) { SetBoolProperty("Visible", true, value); Changed(); } }
		}
	}
	public class TreeListCommandColumnClearFilterButton : TreeListCommandColumnButton {
		public TreeListCommandColumnClearFilterButton(TreeListCommandColumn column) : base(column, TreeListCommandColumnButtonType.ClearFilter) { }

		[NotifyParentProperty(true), Category("Appearance"), DefaultValue(true),
		DevExpressWebASPxTreeListLocalizedDescription("TreeListCommandColumnCancelButtonVisible")]
		public override bool Visible {
			get { return GetBoolProperty("Visible", true); }
			set { if(value != Visible) { SetBoolProperty("Visible", true, value); Changed(); } }
		}
	}
	/// <summary>
	/// A user-defined button kept in the custom-button collection. It carries its own ID, text,
	/// image, styles and a Visibility rule that IsVisible applies per row.
	/// </summary>
	public class TreeListCommandColumnCustomButton : CollectionItem {
		private ImageProperties image;
		private ButtonControlStyles styles;

		public TreeListCommandColumnCustomButton() {
			// Unlike the built-in buttons, the image is given this item as owner and the styles
			// are created without a tree list.
			this.image = new ImageProperties(this);
			this.styles = new ButtonControlStyles(null);
		}

		[DevExpressWebASPxTreeListLocalizedDescription("TreeListCommandColumnCustomButtonVisibility"),
		DefaultValue(TreeListCustomButtonVisibility.BrowsableNode), Category("Appearance"), NotifyParentProperty(true)]
		public TreeListCustomButtonVisibility Visibility {
			// An unset value reads as BrowsableNode, matching the DefaultValue attribute. A
			// differing value is stored and Changed notifies the column.
			get { return (TreeListCustomButtonVisibility)GetEnumProperty("Visibility", TreeListCustomButtonVisibility.BrowsableNode); }
			set { if(value != Visibility) { SetEnumProperty("Visibility", TreeListCustomButtonVisibility.BrowsableNode, value); Changed(); } }
		}

		[DevExpressWebASPxTreeListLocalizedDescription("TreeListCommandColumnCustomButtonText"),
		LocalizableAttribute(true), DefaultValue(""), NotifyParentProperty(true), 
		Category("Appearance")]
		public string Text {
			get { return GetStringProperty("Text", string.Empty); }
			set { if(value != Text) { SetStringProperty("Text", string.Empty, value); Changed(); } }
		}
		[DevExpressWebASPxTreeListLocalizedDescription("TreeListCommandColumnCustomButtonImage"),
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Category("Appearance")]
		public ImageProperties Image { get { return image; } }

		[DevExpressWebASPxTreeListLocalizedDescription("TreeListCommandColumnCustomButtonStyles"),
		PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true), Category("Appearance")]
		public ButtonControlStyles Styles { get { return styles; } }

		/// <summary>
		/// Maps Visibility to a per-row answer: Hidden gives false on every row, EditableNode shows
		/// the button only on the row being edited, and BrowsableNode shows it only on rows not
		/// being edited. With the default BrowsableNode, isEditRow true gives false and isEditRow
		/// false gives true.
		/// </summary>
		protected internal bool IsVisible(bool isEditRow) {
			switch (Visibility) {
				case TreeListCustomButtonVisibility.Hidden:
					return false;
				case TreeListCustomButtonVisibility.EditableNode:
					return isEditRow;
				case TreeListCustomButtonVisibility.BrowsableNode:
					return !isEditRow;
				// AllNodes lands here, as would any value outside the enum, and the button then
				// shows on every row.
				default:
					return true;
			}
		}

		[LocalizableAttribute(false), DefaultValue(""), DevExpressWebASPxTreeListLocalizedDescription("TreeListCommandColumnCustomButtonID"), 
		Category("Behavior"), NotifyParentProperty(true)]
		public string ID {
			get { return GetStringProperty("ID", string.Empty); }
			set { if(value != ID) { SetStringProperty("ID", string.Empty, value); Changed(); } }
		}
		protected override IStateManager[] GetStateManagedObjects() {
			return ViewStateUtils.GetMergedStateManagedObjects(base.GetStateManagedObjects(), 
				this.Image, this.Styles);
		}

		/// <summary>
		/// Copies base settings, then Visibility, Text and ID through their setters, then the image
		/// and styles into this button's own objects. A source of another type stops after the base
		/// copy.
		/// </summary>
		public override void Assign(CollectionItem source) {
			base.Assign(source);
			TreeListCommandColumnCustomButton button = source as TreeListCommandColumnCustomButton;
			if(button == null) return;
			this.Visibility = button.Visibility;
			this.Text = button.Text;
			this.ID = button.ID;
			Image.Assign(button.Image);
			this.Styles.CopyFrom(button.Styles);
		}
		/// <summary>
		/// Notifies the column only when this button sits in a
		/// TreeListCommandColumnCustomButtonCollection. A button not yet added to one changes with
		/// no notification.
		/// </summary>
		void Changed() {
			TreeListCommandColumnCustomButtonCollection owner = Collection as TreeListCommandColumnCustomButtonCollection;
			if(owner != null) owner.Column.OnColumnChanged();
		}
		/// <summary>
		/// Uses ID when it is non-empty, else Text: ID "" with Text "Copy" gives "Copy". When both
		/// are empty the result is Text's empty value.
		/// </summary>
		protected internal string GetID() {
			return !string.IsNullOrEmpty(ID) ? ID : Text;
		}
		/// <summary>
		/// Mirror of GetID: Text when non-empty, else ID, so a button with only the ID "copy" is
		/// labeled "copy".
		/// </summary>
		protected internal string GetText() {
			return !string.IsNullOrEmpty(Text) ? Text : ID;
		}
	}
	/// <summary>
	/// Custom buttons of one command column. The column given to the constructor receives a change
	/// notification whenever the collection changes.
	/// </summary>
	public class TreeListCommandColumnCustomButtonCollection : Collection<TreeListCommandColumnCustomButton> {
		private TreeListCommandColumn column;
		public TreeListCommandColumnCustomButtonCollection(TreeListCommandColumn column) {
			this.column = column;
		}
		[DevExpressWebASPxTreeListLocalizedDescription("TreeListCommandColumnCustomButtonCollectionColumn")]
		public TreeListCommandColumn Column { get { return column; } }
		public override string ToString() { return string.Empty; }
		/// <summary>
		/// Runs the base handling first and then tells the column. Column is set only by the
		/// constructor, so a collection built with a null column throws here.
		/// </summary>
		protected override void OnChanged() {
			base.OnChanged();
			Column.OnColumnChanged();
		}
	}
	#endregion
}
