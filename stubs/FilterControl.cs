// Stand-in for the shared web/data library that the tree list derives from, written from this
// code's calls: the filter builder's column contract and its clause class rule.
using System;
using DevExpress.Data.Filtering;

namespace DevExpress.Web.FilterControl {
	public enum FilterColumnClauseClass { String, DateTime, Generic, Lookup, Blob }
	public interface IFilterColumn : IFilterablePropertyInfo {
		FilterColumnClauseClass ClauseClass { get; }
		int Index { get; }
		EditPropertiesBase PropertiesEdit { get; }
	}
	public static class FilterControlColumn {
		public static FilterColumnClauseClass GetClauseClass(IFilterablePropertyInfo column, EditPropertiesBase properties) {
			Type type = column.PropertyType;
			type = type != null ? Nullable.GetUnderlyingType(type) ?? type : typeof(object);
			if(properties is ImageEditPropertiesBase || type == typeof(byte[])) return FilterColumnClauseClass.Blob;
			if(properties is ComboBoxProperties) return FilterColumnClauseClass.Lookup;
			if(properties is DateEditProperties || type == typeof(DateTime)) return FilterColumnClauseClass.DateTime;
			if(type == typeof(string)) return FilterColumnClauseClass.String;
			return FilterColumnClauseClass.Generic;
		}
	}
}
