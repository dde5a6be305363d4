/*
 * Extends the tree list print settings with two export options, a client-side export API flag and
 * a file name. The flag goes through the base Get/SetBoolProperty, and the file name is kept in
 * view state through ViewStateUtils. Assign lets the base copy the print settings first, then
 * copies these two only when the source is also a TreeListSettingsExport.
 */
using System.ComponentModel;
using DevExpress.Web.ASPxTreeList.Localization;
using DevExpress.Web.Internal;
namespace DevExpress.Web.ASPxTreeList {
    public class TreeListSettingsExport : ASPxTreeListPrintSettings {
        public TreeListSettingsExport(IPropertiesOwner owner) : base(owner) { }
        [NotifyParentProperty(true), AutoFormatDisable, DefaultValue(false)]
        public bool EnableClientSideExportAPI {
            get { return GetBoolProperty("EnableClientSideExportAPI", false); }
            set {
                // Returning early on an unchanged value keeps Changed from firing when the set is
                // a no-op.
                if(value == EnableClientSideExportAPI)
                    return;
                SetBoolProperty("EnableClientSideExportAPI", false, value);
                // Changed is raised only after the new value is stored, so anything reacting to it
                // reads the updated flag.
                Changed();
            }
        }
        [NotifyParentProperty(true), LocalizableAttribute(false), DefaultValue(""), DevExpressWebASPxTreeListLocalizedDescription("TreeListSettingsExportFileName")]
        public string FileName {
            get { return ViewStateUtils.GetStringProperty(ViewState, "FileName", string.Empty); }
            set {
                // A null value is turned into the empty default, so setting null and setting ""
                // store the same thing; this setter does not call Changed.
                if(value == null)
                    value = string.Empty;
                ViewStateUtils.SetStringProperty(ViewState, "FileName", string.Empty, value);
            }
        }
        public override void Assign(ASPxTreeListPrintSettings source) {
            base.Assign(source);
            var exportSource = source as TreeListSettingsExport;
            // With a plain ASPxTreeListPrintSettings source, only the base print settings are
            // copied and these two keep their current values.
            if(exportSource != null) {
                EnableClientSideExportAPI = exportSource.EnableClientSideExportAPI;
                FileName = exportSource.FileName;
            }
        }
    }
}
