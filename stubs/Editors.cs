// Stand-in for the shared web/data library that the tree list derives from, written from this
// code's calls: editor properties for each column type and a plain editor control that renders
// an input, with the images, styles and arguments the tree list hands to it.
using System;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web {
	public class EditPropertiesBase : PropertiesBase {
		public EditPropertiesBase() { }
		public EditPropertiesBase(IPropertiesOwner owner) : base(owner) { }
		public string DisplayFormatString {
			get { return GetStringProperty("DisplayFormatString", string.Empty); }
			set { SetStringProperty("DisplayFormatString", string.Empty, value ?? string.Empty); Changed(); }
		}
		protected virtual string InputType { get { return "text"; } }
		public virtual ASPxEditBase CreateEditControl(CreateEditControlArgs args) {
			ASPxEditBase editor = new ASPxEditBase(InputType);
			editor.Value = args.Value;
			if(args.AllowSizeRecalc) editor.Width = Unit.Percentage(100);
			return editor;
		}
	}
	public class TextBoxProperties : EditPropertiesBase {
		public TextBoxProperties() { }
		public TextBoxProperties(IPropertiesOwner owner) : base(owner) { }
	}
	public class MemoProperties : TextBoxProperties {
		public MemoProperties(IPropertiesOwner owner) : base(owner) { }
	}
	public class ButtonEditProperties : TextBoxProperties {
		public ButtonEditProperties() { }
		public ButtonEditProperties(IPropertiesOwner owner) : base(owner) { }
	}
	public class SpinEditProperties : ButtonEditProperties {
		public SpinEditProperties() { }
		public SpinEditProperties(IPropertiesOwner owner) : base(owner) { }
	}
	public class DropDownEditProperties : ButtonEditProperties {
		public DropDownEditProperties() { }
		public DropDownEditProperties(IPropertiesOwner owner) : base(owner) { }
	}
	public class DateEditProperties : DropDownEditProperties {
		public DateEditProperties() { }
		public DateEditProperties(IPropertiesOwner owner) : base(owner) { }
	}
	public class ComboBoxProperties : DropDownEditProperties {
		public ComboBoxProperties(IPropertiesOwner owner) : base(owner) { }
	}
	public class TokenBoxProperties : DropDownEditProperties {
		public TokenBoxProperties(IPropertiesOwner owner) : base(owner) { }
	}
	public class ColorEditProperties : DropDownEditProperties { }
	public class TimeEditProperties : SpinEditProperties { }
	public class HyperLinkProperties : EditPropertiesBase {
		public HyperLinkProperties(IPropertiesOwner owner) : base(owner) { }
	}
	public class ProgressBarProperties : EditPropertiesBase { }
	public class CheckBoxProperties : EditPropertiesBase {
		public CheckBoxProperties() { }
		public CheckBoxProperties(IPropertiesOwner owner) : base(owner) { }
		public bool UseDisplayImages {
			get { return GetBoolProperty("UseDisplayImages", false); }
			set { SetBoolProperty("UseDisplayImages", false, value); Changed(); }
		}
		protected override string InputType { get { return "checkbox"; } }
	}
	public abstract class ImageEditPropertiesBase : EditPropertiesBase { }
	public class ImageEditProperties : ImageEditPropertiesBase { }
	public class BinaryImageEditProperties : ImageEditPropertiesBase { }

	/// <summary>
	/// Renders one plain input element whose type comes from the properties class, unlike the
	/// library's editors, which build their own richer markup and client scripts.
	/// </summary>
	public class ASPxEditBase : WebControl {
		readonly string inputType;
		public ASPxEditBase(string inputType) : base(HtmlTextWriterTag.Input) {
			this.inputType = inputType;
		}
		public object Value { get; set; }
		protected override void AddAttributesToRender(HtmlTextWriter writer) {
			writer.AddAttribute(HtmlTextWriterAttribute.Type, inputType);
			if(!string.IsNullOrEmpty(ID)) writer.AddAttribute(HtmlTextWriterAttribute.Name, ID);
			if(inputType == "checkbox") {
				if(Value is bool && (bool)Value) writer.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
			}
			else if(Value != null)
				writer.AddAttribute(HtmlTextWriterAttribute.Value, Convert.ToString(Value, CultureInfo.CurrentCulture));
			base.AddAttributesToRender(writer);
		}
	}
	public class EditorImages : PropertiesBase {
		public EditorImages(IPropertiesOwner owner) : base(owner) { }
	}
	public class EditorStyles : PropertiesBase {
		public EditorStyles(IPropertiesOwner owner) : base(owner) { }
	}
	public class ImageProperties : PropertiesBase {
		public ImageProperties() { }
		public ImageProperties(IPropertiesOwner owner) : base(owner) { }
	}
	public class CreateEditControlArgs {
		/// <summary>
		/// Only the value and the size flag are kept; the data type, images, styles, owner and mode
		/// are dropped, while the library's arguments carry them on to the created editor.
		/// </summary>
		public CreateEditControlArgs(object value, Type dataType, EditorImages images, EditorStyles styles, Control owner, EditorInplaceMode mode, bool allowSizeRecalc) {
			Value = value;
			AllowSizeRecalc = allowSizeRecalc;
		}
		public object Value { get; private set; }
		public bool AllowSizeRecalc { get; private set; }
	}
}
namespace DevExpress.Web.Internal {
	public static class EditRegistrationInfo {
		public static EditPropertiesBase CreatePropertiesByDataType(Type dataType) {
			Type type = dataType != null ? Nullable.GetUnderlyingType(dataType) ?? dataType : typeof(string);
			if(type == typeof(DateTime)) return new DateEditProperties();
			if(type == typeof(bool)) return new CheckBoxProperties();
			if(type.IsPrimitive || type == typeof(decimal)) return new SpinEditProperties();
			return new TextBoxProperties();
		}
	}
}
