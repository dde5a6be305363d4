/*
 * Holds the tree list's user-visible texts: command button captions, delete messages, toolbar
 * captions and customization window texts. Most are stored through the base
 * GetStringProperty/SetStringProperty, each under a key equal to its property name. Command and
 * delete texts fall back to an ASPxTreeListLocalizer string. Toolbar texts fall back to empty and
 * are turned into localized strings only by the GetToolbar* methods, so an empty setting means
 * "use the localized caption". LoadingPanelText is not stored here; it forwards to the tree list's
 * SettingsLoadingPanel, and GetCommandButtonText maps tree-list button types to grid types before
 * asking the base for their text.
 */
using DevExpress.Utils;
using DevExpress.Web;
using DevExpress.Web.ASPxTreeList;
using DevExpress.Web.ASPxTreeList.Localization;
namespace DevExpress.Web.ASPxTreeList {
    using System;
    using System.ComponentModel;
    using DevExpress.Web.Internal;
    public class TreeListSettingsText : ASPxGridTextSettingsBase {
        public TreeListSettingsText(ASPxTreeList treeList)
            : base(treeList) {
        }
        /// <summary>
        /// A direct cast, so it throws InvalidCastException if Owner is some other type; a null
        /// Owner yields null.
        /// </summary>
        public ASPxTreeList TreeList { get { return (ASPxTreeList)Owner; } }
        [NotifyParentProperty(true),
             LocalizableAttribute(true),
             DevExpressWebASPxTreeListLocalizedDescription("TreeListSettingsTextConfirmDelete"),
               System.ComponentModel.DefaultValue("Confirm Delete?")]
        public string ConfirmDelete {
            // The default passed to GetStringProperty is the localizer's ConfirmDelete text,
            // fetched on every access so it follows the current localization; the DefaultValue
            // attribute only gives the designer a fixed string.
            get { return GetStringProperty("ConfirmDelete", ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.ConfirmDelete)); }
            // The key and the default must match the getter's, or a value written here would not
            // be read back under the same name and default.
            set { SetStringProperty("ConfirmDelete", ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.ConfirmDelete), value); }
        }
        [NotifyParentProperty(true),
             LocalizableAttribute(true),
             DevExpressWebASPxTreeListLocalizedDescription("TreeListSettingsTextCommandEdit"),
               System.ComponentModel.DefaultValue("Edit")]
        public string CommandEdit {
            // Same pattern as ConfirmDelete, with the key "CommandEdit" and the localized
            // CommandEdit text as the fallback.
            get { return GetStringProperty("CommandEdit", ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.CommandEdit)); }
            set { SetStringProperty("CommandEdit", ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.CommandEdit), value); }
        }
        [NotifyParentProperty(true),
             LocalizableAttribute(true),
             DevExpressWebASPxTreeListLocalizedDescription("TreeListSettingsTextCommandNew"),
               System.ComponentModel.DefaultValue("New")]
        public string CommandNew {
            // Key "CommandNew"; when nothing is stored, the localized CommandNew text is used.
            get { return GetStringProperty("CommandNew", ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.CommandNew)); }
            set { SetStringProperty("CommandNew", ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.CommandNew), value); }
        }
        [NotifyParentProperty(true),
             LocalizableAttribute(true),
             DevExpressWebASPxTreeListLocalizedDescription("TreeListSettingsTextCommandDelete"),
               System.ComponentModel.DefaultValue("Delete")]
        public string CommandDelete {
            // Key "CommandDelete", falling back to the localized CommandDelete text.
            get { return GetStringProperty("CommandDelete", ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.CommandDelete)); }
            set { SetStringProperty("CommandDelete", ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.CommandDelete), value); }
        }
        [NotifyParentProperty(true),
             LocalizableAttribute(true),
             DevExpressWebASPxTreeListLocalizedDescription("TreeListSettingsTextCommandUpdate"),
               System.ComponentModel.DefaultValue("Update")]
        public string CommandUpdate {
            // Key "CommandUpdate", falling back to the localized CommandUpdate text.
            get { return GetStringProperty("CommandUpdate", ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.CommandUpdate)); }
            set { SetStringProperty("CommandUpdate", ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.CommandUpdate), value); }
        }
        [NotifyParentProperty(true),
             LocalizableAttribute(true),
             DevExpressWebASPxTreeListLocalizedDescription("TreeListSettingsTextCommandCancel"),
               System.ComponentModel.DefaultValue("Cancel")]
        public string CommandCancel {
            // Key "CommandCancel", falling back to the localized CommandCancel text.
            get { return GetStringProperty("CommandCancel", ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.CommandCancel)); }
            set { SetStringProperty("CommandCancel", ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.CommandCancel), value); }
        }
        [NotifyParentProperty(true),
          LocalizableAttribute(true),
          DevExpressWebASPxTreeListLocalizedDescription("TreeListSettingsTextCommandClearFilter"),
            System.ComponentModel.DefaultValue("")]
        public string CommandClearFilter {
            // A pure pass-through to the base property, redeclared so that it carries the
            // tree-list description and an empty designer default.
            get { return base.CommandClearFilter; }
            set { base.CommandClearFilter = value; }
        }
        [NotifyParentProperty(true),
          LocalizableAttribute(true),
          DevExpressWebASPxTreeListLocalizedDescription("TreeListSettingsTextCommandApplyFilter"),
            System.ComponentModel.DefaultValue("")]
        public string CommandApplyFilter {
            // A pass-through like CommandClearFilter; all storage and defaults belong to the base
            // property.
            get { return base.CommandApplyFilter; }
            set { base.CommandApplyFilter = value; }
        }
        [NotifyParentProperty(true),
             LocalizableAttribute(true),
             DevExpressWebASPxTreeListLocalizedDescription("TreeListSettingsTextRecursiveDeleteError"),
               System.ComponentModel.DefaultValue("The node has descendant nodes.")]
        public string RecursiveDeleteError {
            // Key "RecursiveDeleteError"; the fallback is the localizer's RecursiveDeleteError
            // text, not the DefaultValue string shown above.
            get { return GetStringProperty("RecursiveDeleteError", ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.RecursiveDeleteError)); }
            set { SetStringProperty("RecursiveDeleteError", ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.RecursiveDeleteError), value); }
        }
        #region Toolbar Texts
        [NotifyParentProperty(true),
             LocalizableAttribute(true),
             DevExpressWebASPxTreeListLocalizedDescription("TreeListSettingsTextToolbarFullExpand"),
             System.ComponentModel.DefaultValue("")]
        public string ToolbarFullExpand {
            // An empty default means no custom caption; GetToolbarFullExpand then substitutes the
            // localized Toolbar_FullExpand text.
            get { return GetStringProperty("ToolbarFullExpand", string.Empty);}
            set { SetStringProperty("ToolbarFullExpand", string.Empty, value); }
        }
        [NotifyParentProperty(true),
             LocalizableAttribute(true),
             DevExpressWebASPxTreeListLocalizedDescription("TreeListSettingsTextToolbarFullCollapse"),
             System.ComponentModel.DefaultValue("")]
        public string ToolbarFullCollapse {
             // Stored as-is with an empty default; GetToolbarFullCollapse supplies the localized
             // text when this is empty.
             get { return GetStringProperty("ToolbarFullCollapse", string.Empty);}
            set { SetStringProperty("ToolbarFullCollapse", string.Empty, value); }
        }
        [NotifyParentProperty(true),
         LocalizableAttribute(true),
         DevExpressWebASPxTreeListLocalizedDescription("TreeListSettingsTextToolbarClearSorting"),
         System.ComponentModel.DefaultValue("")]
        public string ToolbarClearSorting {
            // Empty unless set; GetToolbarClearSorting resolves it.
            get { return GetStringProperty("ToolbarClearSorting", string.Empty);}
            set { SetStringProperty("ToolbarClearSorting", string.Empty, value); }
        }
        [NotifyParentProperty(true),
         LocalizableAttribute(true),
         DevExpressWebASPxTreeListLocalizedDescription("TreeListSettingsTextToolbarShowFooter"),
         System.ComponentModel.DefaultValue("")]
        public string ToolbarShowFooter {
            // Empty unless set; GetToolbarShowFooter resolves it.
            get { return GetStringProperty("ToolbarShowFooter", string.Empty);}
            set { SetStringProperty("ToolbarShowFooter", string.Empty, value); }
        }
        [NotifyParentProperty(true),
           LocalizableAttribute(true),
           DevExpressWebASPxTreeListLocalizedDescription("TreeListSettingsTextToolbarShowCustomizationWindow"),
           System.ComponentModel.DefaultValue("")]
        public string ToolbarShowCustomizationWindow {
            // Empty unless set; GetToolbarShowCustomizationWindow resolves it.
            get { return GetStringProperty("ToolbarShowCustomizationWindow", string.Empty); }
            set { SetStringProperty("ToolbarShowCustomizationWindow", string.Empty, value); }
        }
        [NotifyParentProperty(true),
         LocalizableAttribute(true),
         DevExpressWebASPxTreeListLocalizedDescription("TreeListSettingsTextToolbarExpandNode"),
         System.ComponentModel.DefaultValue("")]
        public string ToolbarExpandNode {
            // Empty unless set; GetToolbarExpandNode resolves it.
            get { return GetStringProperty("ToolbarExpandNode", string.Empty);}
            set { SetStringProperty("ToolbarExpandNode", string.Empty, value); }
        }
        [NotifyParentProperty(true),
         LocalizableAttribute(true),
         DevExpressWebASPxTreeListLocalizedDescription("TreeListSettingsTextToolbarCollapseNode"),
         System.ComponentModel.DefaultValue("")]
        public string ToolbarCollapseNode {
            // Empty unless set; GetToolbarCollapseNode resolves it.
            get { return GetStringProperty("ToolbarCollapseNode", string.Empty);}
            set { SetStringProperty("ToolbarCollapseNode", string.Empty, value); }
        }
        [NotifyParentProperty(true),
         LocalizableAttribute(true),
         DevExpressWebASPxTreeListLocalizedDescription("TreeListSettingsTextToolbarRefresh"),
         System.ComponentModel.DefaultValue("")]
        public string ToolbarRefresh {
            // Empty unless set; GetToolbarRefresh resolves it.
            get { return GetStringProperty("ToolbarRefresh", string.Empty);}
            set { SetStringProperty("ToolbarRefresh", string.Empty, value); }
        }
        [NotifyParentProperty(true),
         LocalizableAttribute(true),
         DevExpressWebASPxTreeListLocalizedDescription("TreeListSettingsTextToolbarNewRoot"),
         System.ComponentModel.DefaultValue("")]
        public string ToolbarNewRoot {
            // Empty unless set; GetToolbarNewRoot resolves it.
            get { return GetStringProperty("ToolbarNewRoot", string.Empty);}
            set { SetStringProperty("ToolbarNewRoot", string.Empty, value); }
        }
        [NotifyParentProperty(true),
         LocalizableAttribute(true),
         DevExpressWebASPxTreeListLocalizedDescription("TreeListSettingsTextToolbarNew"),
         System.ComponentModel.DefaultValue("")]
        public string ToolbarNew {
            // Empty unless set; GetToolbarNew resolves it.
            get { return GetStringProperty("ToolbarNew", string.Empty);}
            set { SetStringProperty("ToolbarNew", string.Empty, value); }
        }
        [NotifyParentProperty(true),
         LocalizableAttribute(true),
         DevExpressWebASPxTreeListLocalizedDescription("TreeListSettingsTextToolbarEdit"),
         System.ComponentModel.DefaultValue("")]
        public string ToolbarEdit {
            // Empty unless set; GetToolbarEdit resolves it.
            get { return GetStringProperty("ToolbarEdit", string.Empty);}
            set { SetStringProperty("ToolbarEdit", string.Empty, value); }
        }
        [NotifyParentProperty(true),
         LocalizableAttribute(true),
         DevExpressWebASPxTreeListLocalizedDescription("TreeListSettingsTextToolbarDelete"),
         System.ComponentModel.DefaultValue("")]
        public string ToolbarDelete {
            // Empty unless set; GetToolbarDelete resolves it.
            get { return GetStringProperty("ToolbarDelete", string.Empty);}
            set { SetStringProperty("ToolbarDelete", string.Empty, value); }
        }
        [NotifyParentProperty(true),
         LocalizableAttribute(true),
         DevExpressWebASPxTreeListLocalizedDescription("TreeListSettingsTextToolbarUpdate"),
         System.ComponentModel.DefaultValue("")]
        public string ToolbarUpdate {
            // Empty unless set; GetToolbarUpdate resolves it.
            get { return GetStringProperty("ToolbarUpdate", string.Empty);}
            set { SetStringProperty("ToolbarUpdate", string.Empty, value); }
        }
        [NotifyParentProperty(true),
         LocalizableAttribute(true),
         DevExpressWebASPxTreeListLocalizedDescription("TreeListSettingsTextToolbarCancel"),
         System.ComponentModel.DefaultValue("")]
        public string ToolbarCancel {
            // Empty unless set; GetToolbarCancel resolves it.
            get { return GetStringProperty("ToolbarCancel", string.Empty);}
            set { SetStringProperty("ToolbarCancel", string.Empty, value); }
        }
        [NotifyParentProperty(true),
         LocalizableAttribute(true),
         DevExpressWebASPxTreeListLocalizedDescription("TreeListSettingsTextToolbarExportTo"),
         System.ComponentModel.DefaultValue("")]
        public string ToolbarExportTo {
            // Empty unless set; the resolver for it is GetToolbarExport, whose name drops the
            // "To".
            get { return GetStringProperty("ToolbarExportTo", string.Empty);}
            set { SetStringProperty("ToolbarExportTo", string.Empty, value); }
        }
        [NotifyParentProperty(true),
         LocalizableAttribute(false),
         DevExpressWebASPxTreeListLocalizedDescription("TreeListSettingsTextCustomizationWindowCaption"),
         System.ComponentModel.DefaultValue("")]
        public string CustomizationWindowCaption {
            // Stored under its own key with an empty default, and no localized fallback is applied
            // in this class.
            get { return GetStringProperty("CustomizationWindowCaption", string.Empty);}
            set { SetStringProperty("CustomizationWindowCaption", string.Empty, value); }
        }
        [NotifyParentProperty(true),
         LocalizableAttribute(false),
         DevExpressWebASPxTreeListLocalizedDescription("TreeListSettingsTextCustomizationWindowCaption"),
         System.ComponentModel.DefaultValue("")]
        public string CustomizationWindowFooterText {
            // Empty by default like the caption, with no localized fallback here.
            get { return GetStringProperty("CustomizationWindowFooterText", string.Empty);}
            set { SetStringProperty("CustomizationWindowFooterText", string.Empty, value); }
        }
        [NotifyParentProperty(true),
         LocalizableAttribute(false),
         DevExpressWebASPxTreeListLocalizedDescription("TreeListSettingsTextLoadingPanelText"),
         System.ComponentModel.DefaultValue("Loading&hellip;")]
        public string LoadingPanelText {
            get {
                // Not stored in this object: reads the tree list's loading panel text, and gives
                // null when there is no owning tree list.
                return TreeList == null ? null : TreeList.SettingsLoadingPanel.Text;
            }
            set {
                // When TreeList is null the value is dropped, so a later get returns null rather
                // than what was set.
                if(TreeList != null) TreeList.SettingsLoadingPanel.Text = value;
            }
        }
        #endregion
        /// <summary>
        /// Returns the custom caption when it is neither null nor empty, otherwise the localizer's
        /// Toolbar_FullExpand string. For example, ToolbarFullExpand = "" gives the localized text,
        /// while "Open all" gives "Open all".
        /// </summary>
        protected internal string GetToolbarFullExpand() {
            if(!string.IsNullOrEmpty(ToolbarFullExpand)) return ToolbarFullExpand;
            return ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.Toolbar_FullExpand);
        }
        /// <summary>
        /// Same rule: a non-empty ToolbarFullCollapse wins, otherwise the localized
        /// Toolbar_FullCollapse string.
        /// </summary>
        protected internal string GetToolbarFullCollapse() {
            if(!string.IsNullOrEmpty(ToolbarFullCollapse)) return ToolbarFullCollapse;
            return ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.Toolbar_FullCollapse);
        }
        /// <summary>
        /// A non-empty ToolbarClearSorting wins, otherwise the localized Toolbar_ClearSorting
        /// string.
        /// </summary>
        protected internal string GetToolbarClearSorting() {
            if(!string.IsNullOrEmpty(ToolbarClearSorting)) return ToolbarClearSorting;
            return ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.Toolbar_ClearSorting);
        }
        /// <summary>
        /// A non-empty ToolbarShowFooter wins, otherwise the localized Toolbar_ShowFooter string.
        /// </summary>
        protected internal string GetToolbarShowFooter() {
            if(!string.IsNullOrEmpty(ToolbarShowFooter)) return ToolbarShowFooter;
            return ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.Toolbar_ShowFooter);
        }
        /// <summary>
        /// A non-empty ToolbarShowCustomizationWindow wins, otherwise the localized
        /// Toolbar_ShowCustomizationWindow string.
        /// </summary>
        protected internal string GetToolbarShowCustomizationWindow() {
            if(!string.IsNullOrEmpty(ToolbarShowCustomizationWindow)) return ToolbarShowCustomizationWindow;
            return ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.Toolbar_ShowCustomizationWindow);
        }        
        /// <summary>
        /// A non-empty ToolbarExpandNode wins, otherwise the localized Toolbar_ExpandNode string.
        /// </summary>
        protected internal string GetToolbarExpandNode() {
            if(!string.IsNullOrEmpty(ToolbarExpandNode)) return ToolbarExpandNode;
            return ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.Toolbar_ExpandNode);
        }
        /// <summary>
        /// A non-empty ToolbarCollapseNode wins, otherwise the localized Toolbar_CollapseNode
        /// string.
        /// </summary>
        protected internal string GetToolbarCollapseNode() {
            if(!string.IsNullOrEmpty(ToolbarCollapseNode)) return ToolbarCollapseNode;
            return ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.Toolbar_CollapseNode);
        }
        /// <summary>
        /// A non-empty ToolbarRefresh wins, otherwise the localized Toolbar_Refresh string.
        /// </summary>
        protected internal string GetToolbarRefresh() {
            if(!string.IsNullOrEmpty(ToolbarRefresh)) return ToolbarRefresh;
            return ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.Toolbar_Refresh);
        }
        /// <summary>
        /// A non-empty ToolbarNewRoot wins, otherwise the localized Toolbar_NewRoot string.
        /// </summary>
        protected internal string GetToolbarNewRoot() {
            if(!string.IsNullOrEmpty(ToolbarNewRoot)) return ToolbarNewRoot;
            return ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.Toolbar_NewRoot);
        }
        /// <summary>
        /// A non-empty ToolbarNew wins, otherwise the localized Toolbar_New string.
        /// </summary>
        protected internal string GetToolbarNew() {
            if(!string.IsNullOrEmpty(ToolbarNew)) return ToolbarNew;
            return ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.Toolbar_New);
        }
        /// <summary>
        /// A non-empty ToolbarEdit wins, otherwise the localized Toolbar_Edit string.
        /// </summary>
        protected internal string GetToolbarEdit() {
            if(!string.IsNullOrEmpty(ToolbarEdit)) return ToolbarEdit;
            return ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.Toolbar_Edit);
        }
        /// <summary>
        /// A non-empty ToolbarDelete wins, otherwise the localized Toolbar_Delete string.
        /// </summary>
        protected internal string GetToolbarDelete() {
            if(!string.IsNullOrEmpty(ToolbarDelete)) return ToolbarDelete;
            return ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.Toolbar_Delete);
        }
        /// <summary>
        /// A non-empty ToolbarUpdate wins, otherwise the localized Toolbar_Update string.
        /// </summary>
        protected internal string GetToolbarUpdate() {
            if(!string.IsNullOrEmpty(ToolbarUpdate)) return ToolbarUpdate;
            return ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.Toolbar_Update);
        }
        /// <summary>
        /// A non-empty ToolbarCancel wins, otherwise the localized Toolbar_Cancel string.
        /// </summary>
        protected internal string GetToolbarCancel() {
            if(!string.IsNullOrEmpty(ToolbarCancel)) return ToolbarCancel;
            return ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.Toolbar_Cancel);
        }
        /// <summary>
        /// Reads ToolbarExportTo and falls back to the localized Toolbar_ExportTo string, despite
        /// the shorter method name.
        /// </summary>
        protected internal string GetToolbarExport() {
            if(!string.IsNullOrEmpty(ToolbarExportTo)) return ToolbarExportTo;
            return ASPxTreeListLocalizer.GetString(ASPxTreeListStringId.Toolbar_ExportTo);
        }
        
        /// <summary>
        /// Maps the tree-list button type to the grid type and then calls the base overload,
        /// passing false as its second argument. Because of the mapping, only the four
        /// filter-related button types get a text; any other type throws ArgumentException before
        /// the base is reached.
        /// </summary>
        protected internal virtual string GetCommandButtonText(TreeListCommandColumnButtonType buttonType) {
            return GetCommandButtonText(ConvertCommandColumnButtonType(buttonType), false);
        }
        /// <summary>
        /// Maps each of ApplySearchPanelFilter, ClearSearchPanelFilter, ApplyFilter and ClearFilter
        /// to the grid member of the same name.
        /// </summary>
        protected internal DevExpress.Web.Internal.GridCommandButtonType ConvertCommandColumnButtonType(TreeListCommandColumnButtonType buttonType) {
            switch(buttonType) {
                case TreeListCommandColumnButtonType.ApplySearchPanelFilter:
                    return DevExpress.Web.Internal.GridCommandButtonType.ApplySearchPanelFilter;
                case TreeListCommandColumnButtonType.ClearSearchPanelFilter:
                    return DevExpress.Web.Internal.GridCommandButtonType.ClearSearchPanelFilter;
                case TreeListCommandColumnButtonType.ApplyFilter:
                    return DevExpress.Web.Internal.GridCommandButtonType.ApplyFilter;
                case TreeListCommandColumnButtonType.ClearFilter:
                    return DevExpress.Web.Internal.GridCommandButtonType.ClearFilter;
                default:
                    // Every other tree-list button type ends here with an ArgumentException that
                    // carries no message.
                    throw new ArgumentException();
            }
        }
        /// <summary>
        /// The base copy runs first. The tree-list texts are copied only when the source is a
        /// TreeListSettingsText, and each goes through its setter, so it is stored under that
        /// setter's key. LoadingPanelText lives on the tree list's loading panel settings and is
        /// not copied here.
        /// </summary>
        public override void Assign(PropertiesBase source) {
            base.Assign(source);
            TreeListSettingsText src = source as TreeListSettingsText;
            // With a source of another type, only the base properties are copied and every text
            // below keeps its current value.
            if(src != null) {
                CommandCancel = src.CommandCancel;
                CommandDelete = src.CommandDelete;
                CommandEdit = src.CommandEdit;
                CommandNew = src.CommandNew;
                CommandUpdate = src.CommandUpdate;
                ConfirmDelete = src.ConfirmDelete;
                RecursiveDeleteError = src.RecursiveDeleteError;
                ToolbarFullExpand = src.ToolbarFullExpand;
                ToolbarFullCollapse = src.ToolbarFullCollapse;
                ToolbarClearSorting = src.ToolbarClearSorting;
                ToolbarShowCustomizationWindow = src.ToolbarShowCustomizationWindow;
                ToolbarExpandNode = src.ToolbarExpandNode;
                ToolbarCollapseNode = src.ToolbarCollapseNode;
                ToolbarRefresh = src.ToolbarRefresh;
                ToolbarNewRoot = src.ToolbarNewRoot;
                ToolbarNew = src.ToolbarNew;
                ToolbarEdit = src.ToolbarEdit;
                ToolbarDelete = src.ToolbarDelete;
                ToolbarShowFooter = src.ToolbarShowFooter;
                ToolbarUpdate = src.ToolbarUpdate;
                ToolbarCancel = src.ToolbarCancel;
                ToolbarExportTo = src.ToolbarExportTo;
                // These two have no localized fallback, so copying an empty value leaves the
                // target empty as well.
                CustomizationWindowCaption = src.CustomizationWindowCaption;
                CustomizationWindowFooterText = src.CustomizationWindowFooterText;
            }
        }
    }
}
