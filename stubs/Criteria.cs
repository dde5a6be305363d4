// Stand-in for the shared web/data library that the tree list derives from, written from this
// code's calls: the few criteria operators that auto filtering makes, printed as text and evaluated
// against a row's values, and the data column info that converts typed text to a field's type.
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace DevExpress.Data.Filtering {
	public interface IFilterablePropertyInfo {
		string DisplayName { get; }
		string PropertyName { get; }
		Type PropertyType { get; }
	}
	public abstract class CriteriaOperator {
		/// <summary>
		/// Evaluate and Fit are this stub's own row test against a field getter; the library
		/// evaluates criteria through separate evaluator classes rather than through a method on
		/// the operator.
		/// </summary>
		public abstract object Evaluate(Func<string, object> getFieldValue);
		public bool Fit(Func<string, object> getFieldValue) {
			object result = Evaluate(getFieldValue);
			return result is bool && (bool)result;
		}
		public static CriteriaOperator And(params CriteriaOperator[] operands) {
			CriteriaOperator[] list = operands.Where(o => !ReferenceEquals(o, null)).ToArray();
			if(list.Length == 0) return null;
			return list.Length == 1 ? list[0] : new GroupOperator(list);
		}
		public static string ToString(CriteriaOperator criteria) {
			return ReferenceEquals(criteria, null) ? string.Empty : criteria.ToString();
		}
		protected internal static int Compare(object left, object right) {
			if(left == null || left is DBNull) return right == null || right is DBNull ? 0 : -1;
			if(right == null || right is DBNull) return 1;
			if(left.GetType() != right.GetType() && left is IConvertible && right is IConvertible) {
				try {
					right = Convert.ChangeType(right, left.GetType(), CultureInfo.InvariantCulture);
				} catch(Exception e) when(e is FormatException || e is InvalidCastException || e is OverflowException) {
					return string.CompareOrdinal(left.ToString(), right.ToString());
				}
			}
			return Comparer.DefaultInvariant.Compare(left, right);
		}
	}
	public class OperandProperty : CriteriaOperator {
		public OperandProperty(string propertyName) { PropertyName = propertyName; }
		public string PropertyName { get; private set; }
		public override object Evaluate(Func<string, object> getFieldValue) { return getFieldValue(PropertyName); }
		public override string ToString() { return "[" + PropertyName + "]"; }
	}
	public class OperandValue : CriteriaOperator {
		public OperandValue(object value) { Value = value; }
		public object Value { get; private set; }
		public override object Evaluate(Func<string, object> getFieldValue) { return Value; }
		public override string ToString() {
			if(Value == null) return "null";
			if(Value is string) return "'" + ((string)Value).Replace("'", "''") + "'";
			if(Value is DateTime) return "#" + ((DateTime)Value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "#";
			if(Value is bool) return (bool)Value ? "True" : "False";
			return Convert.ToString(Value, CultureInfo.InvariantCulture);
		}
	}
	/// <summary>
	/// Only the six comparisons exist here, while the library's operator type enum also holds
	/// arithmetic, bitwise and other operators.
	/// </summary>
	public enum BinaryOperatorType { Equal, NotEqual, Less, LessOrEqual, Greater, GreaterOrEqual }
	public class BinaryOperator : CriteriaOperator {
		static readonly string[] signs = { "=", "<>", "<", "<=", ">", ">=" };
		public BinaryOperator(CriteriaOperator left, CriteriaOperator right, BinaryOperatorType type) {
			Left = left; Right = right; OperatorType = type;
		}
		public CriteriaOperator Left { get; private set; }
		public CriteriaOperator Right { get; private set; }
		public BinaryOperatorType OperatorType { get; private set; }
		public override object Evaluate(Func<string, object> getFieldValue) {
			object left = Left.Evaluate(getFieldValue), right = Right.Evaluate(getFieldValue);
			if(OperatorType == BinaryOperatorType.Equal || OperatorType == BinaryOperatorType.NotEqual)
				return (Compare(left, right) == 0) == (OperatorType == BinaryOperatorType.Equal);
			if(left == null || left is DBNull || right == null) return false;
			int result = Compare(left, right);
			switch(OperatorType) {
				case BinaryOperatorType.Less: return result < 0;
				case BinaryOperatorType.LessOrEqual: return result <= 0;
				case BinaryOperatorType.Greater: return result > 0;
				default: return result >= 0;
			}
		}
		public override string ToString() { return Left + " " + signs[(int)OperatorType] + " " + Right; }
	}
	/// <summary>
	/// Only three functions exist here; the library's function type enum has many more, such as
	/// other string, date and math functions.
	/// </summary>
	public enum FunctionOperatorType { StartsWith, EndsWith, Contains }
	public class FunctionOperator : CriteriaOperator {
		public FunctionOperator(FunctionOperatorType type, CriteriaOperator operand, CriteriaOperator value) {
			OperatorType = type; Operand = operand; Value = value;
		}
		public FunctionOperatorType OperatorType { get; private set; }
		public CriteriaOperator Operand { get; private set; }
		public CriteriaOperator Value { get; private set; }
		public override object Evaluate(Func<string, object> getFieldValue) {
			object operand = Operand.Evaluate(getFieldValue), value = Value.Evaluate(getFieldValue);
			if(operand == null || operand is DBNull || value == null) return false;
			string text = Convert.ToString(operand, CultureInfo.InvariantCulture), part = Convert.ToString(value, CultureInfo.InvariantCulture);
			switch(OperatorType) {
				case FunctionOperatorType.StartsWith: return text.StartsWith(part, StringComparison.OrdinalIgnoreCase);
				case FunctionOperatorType.EndsWith: return text.EndsWith(part, StringComparison.OrdinalIgnoreCase);
				default: return text.IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0;
			}
		}
		public override string ToString() { return OperatorType + "(" + Operand + ", " + Value + ")"; }
	}
	/// <summary>
	/// This stub's unary operator always negates its operand, whereas the library's takes an
	/// operator type and also supports forms such as IsNull and unary minus.
	/// </summary>
	public class UnaryOperator : CriteriaOperator {
		public UnaryOperator(CriteriaOperator operand) { Operand = operand; }
		public CriteriaOperator Operand { get; private set; }
		public override object Evaluate(Func<string, object> getFieldValue) { return !Operand.Fit(getFieldValue); }
		public override string ToString() { return "Not " + Operand; }
	}
	/// <summary>
	/// Always an And group in this stub, whereas the library's group operator also takes a type and
	/// can be an Or.
	/// </summary>
	public class GroupOperator : CriteriaOperator {
		public GroupOperator(params CriteriaOperator[] operands) { Operands = operands; }
		public CriteriaOperator[] Operands { get; private set; }
		public override object Evaluate(Func<string, object> getFieldValue) {
			return Operands.All(o => o.Fit(getFieldValue));
		}
		public override string ToString() { return string.Join(" And ", Operands.Select(o => "(" + o + ")")); }
	}
}
namespace DevExpress.Data {
	public class DataColumnInfo {
		public DataColumnInfo(PropertyDescriptor descriptor) {
			PropertyDescriptor = descriptor;
		}
		public PropertyDescriptor PropertyDescriptor { get; private set; }
		public string Name { get { return PropertyDescriptor.Name; } }
		public Type Type { get { return PropertyDescriptor.PropertyType; } }
		public object ConvertValue(object value) {
			if(value == null || value is DBNull) return null;
			Type type = Nullable.GetUnderlyingType(Type) ?? Type;
			if(type.IsInstanceOfType(value)) return value;
			string text = value as string;
			if(text != null && text.Length == 0 && type != typeof(string)) return null;
			if(type.IsEnum) return text != null ? Enum.Parse(type, text, true) : Enum.ToObject(type, value);
			if(type == typeof(Guid)) return new Guid(text ?? value.ToString());
			if(type == typeof(TimeSpan)) return TimeSpan.Parse(text ?? value.ToString(), CultureInfo.InvariantCulture);
			if(type == typeof(object)) return value;
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}
	}
}
