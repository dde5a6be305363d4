// Stand-in for the shared web/data library that the tree list derives from, written from this
// code's calls: enums, attributes and the small utilities the tree list files call.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;

namespace DevExpress.Utils {
	public enum DefaultBoolean { True, False, Default }
}
namespace DevExpress.Data {
	public enum ColumnSortOrder { None, Ascending, Descending }
	public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}
namespace DevExpress.Web {
	public enum AutoFilterCondition { Default, BeginsWith, EndsWith, Contains, DoesNotContain, Equals, Less, LessOrEqual, Greater, GreaterOrEqual, NotEqual }
	public enum ColumnFilterMode { Value, DisplayText }
	public enum GridHeaderFilterMode { List, CheckedList, DateRangeCalendar, DateRangePicker }
	public enum GridViewAutoFilterEventKind { CreateCriteria, ExtractDisplayText }
	public enum EditorInplaceMode { StandAlone, Inplace, EditForm }

	[AttributeUsage(AttributeTargets.Property)]
	public sealed class AutoFormatDisableAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class AutoFormatEnableAttribute : Attribute { }
	public class GridExportAppearanceBase { }
}
namespace DevExpress.Web.Internal {
	public enum GridCommandButtonType { ApplyFilter, ClearFilter, ApplySearchPanelFilter, ClearSearchPanelFilter }
	public class UniversalCollectionTypeConverter : TypeConverter {
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
			if(destinationType == typeof(string)) return string.Empty;
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
	public static class CommonUtils {
		public static void CheckNegativeValue(int value, string name) {
			if(value < 0) throw new ArgumentOutOfRangeException(name, "The value cannot be negative.");
		}
		public static string SplitPascalCaseString(string text) {
			StringBuilder result = new StringBuilder();
			for(int i = 0; i < text.Length; i++) {
				if(i > 0 && char.IsUpper(text[i]) && (char.IsLower(text[i - 1]) || i + 1 < text.Length && char.IsLower(text[i + 1])) && text[i - 1] != ' ')
					result.Append(' ');
				result.Append(text[i]);
			}
			return result.ToString();
		}
	}
	public static class DataUtils {
		public static string[] MergeStringArrays(string[] first, string[] second) {
			string[] result = new string[first.Length + second.Length];
			first.CopyTo(result, 0);
			second.CopyTo(result, first.Length);
			return result;
		}
		public static bool IsFloatType(Type type) {
			type = Nullable.GetUnderlyingType(type) ?? type;
			return type == typeof(float) || type == typeof(double) || type == typeof(decimal);
		}
		public static string FixFloatingPoint(string text, CultureInfo culture) {
			string separator = culture.NumberFormat.NumberDecimalSeparator;
			if(text.IndexOf(separator, StringComparison.Ordinal) < 0)
				text = text.Replace(",", separator).Replace(".", separator);
			return text;
		}
	}
	public static class GridFilterUtils {
		public static ColumnFilterMode GetColumnFilterMode(ColumnFilterMode mode, bool isCheckBox, bool forceDisplayText) {
			if(isCheckBox) return ColumnFilterMode.Value;
			return forceDisplayText ? ColumnFilterMode.DisplayText : mode;
		}
	}
}
