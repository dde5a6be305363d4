// Stand-in for the shared web/data library that the tree list derives from, written from this
// code's calls: the property store (PropertiesBase, CollectionItem), its owner interfaces and the
// view state helpers.
using System;
using System.Collections.Generic;
using System.Web.UI;
using DevExpress.Utils;
using DevExpress.Web.Internal;

namespace DevExpress.Web {
	public interface IPropertiesOwner {
		void Changed(PropertiesBase properties);
	}
	public interface IWebControlObject { }
	public interface IWebColumnsOwner {
		void OnColumnCollectionChanged();
	}
	public abstract class StateManagedObject : IStateManager {
		StateBag viewState;
		protected internal StateBag ViewState {
			get {
				if(viewState == null) {
					viewState = new StateBag();
					if(IsTrackingViewState) ((IStateManager)viewState).TrackViewState();
				}
				return viewState;
			}
		}
		protected bool IsTrackingViewState { get; private set; }
		protected virtual IStateManager[] GetStateManagedObjects() { return new IStateManager[0]; }
		protected string GetStringProperty(string key, string defaultValue) { return ViewStateUtils.GetStringProperty(ViewState, key, defaultValue); }
		protected void SetStringProperty(string key, string defaultValue, string value) { ViewStateUtils.SetStringProperty(ViewState, key, defaultValue, value); }
		protected int GetIntProperty(string key, int defaultValue) { return (int)ViewStateUtils.GetObjectProperty(ViewState, key, defaultValue); }
		protected void SetIntProperty(string key, int defaultValue, int value) { ViewStateUtils.SetObjectProperty(ViewState, key, defaultValue, value); }
		protected bool GetBoolProperty(string key, bool defaultValue) { return (bool)ViewStateUtils.GetObjectProperty(ViewState, key, defaultValue); }
		protected void SetBoolProperty(string key, bool defaultValue, bool value) { ViewStateUtils.SetObjectProperty(ViewState, key, defaultValue, value); }
		protected object GetEnumProperty(string key, object defaultValue) { return ViewStateUtils.GetEnumProperty(ViewState, key, defaultValue); }
		protected void SetEnumProperty(string key, object defaultValue, object value) { ViewStateUtils.SetEnumProperty(ViewState, key, defaultValue, value); }
		protected DefaultBoolean GetDefaultBooleanProperty(string key, DefaultBoolean defaultValue) { return (DefaultBoolean)GetEnumProperty(key, defaultValue); }
		protected void SetDefaultBooleanProperty(string key, DefaultBoolean defaultValue, DefaultBoolean value) { SetEnumProperty(key, defaultValue, value); }
		protected void CopyViewState(StateManagedObject source) {
			if(source == null || source == this) return;
			foreach(string key in source.ViewState.Keys)
				ViewState[key] = source.ViewState[key];
		}
		bool IStateManager.IsTrackingViewState { get { return IsTrackingViewState; } }
		void IStateManager.TrackViewState() {
			IsTrackingViewState = true;
			((IStateManager)ViewState).TrackViewState();
			foreach(IStateManager item in GetStateManagedObjects())
				if(item != null) item.TrackViewState();
		}
		object IStateManager.SaveViewState() {
			IStateManager[] items = GetStateManagedObjects();
			object[] state = new object[items.Length + 1];
			state[0] = ((IStateManager)ViewState).SaveViewState();
			bool empty = state[0] == null;
			for(int i = 0; i < items.Length; i++) {
				state[i + 1] = items[i] != null ? items[i].SaveViewState() : null;
				empty &= state[i + 1] == null;
			}
			return empty ? null : state;
		}
		void IStateManager.LoadViewState(object savedState) {
			object[] state = savedState as object[];
			if(state == null) return;
			((IStateManager)ViewState).LoadViewState(state[0]);
			IStateManager[] items = GetStateManagedObjects();
			for(int i = 0; i < items.Length && i + 1 < state.Length; i++)
				if(items[i] != null) items[i].LoadViewState(state[i + 1]);
		}
	}
	public class PropertiesBase : StateManagedObject {
		public PropertiesBase() : this(null) { }
		public PropertiesBase(IPropertiesOwner owner) {
			Owner = owner;
		}
		public IPropertiesOwner Owner { get; private set; }
		protected internal virtual void Changed() {
			if(Owner != null) Owner.Changed(this);
		}
		public virtual void Assign(PropertiesBase source) {
			CopyViewState(source);
		}
	}
	public class CollectionItem : StateManagedObject, IPropertiesOwner {
		public Collection Collection { get; internal set; }
		protected internal void Changed() {
			if(Collection != null) Collection.Changed();
		}
		void IPropertiesOwner.Changed(PropertiesBase properties) { Changed(); }
		public virtual void Assign(CollectionItem source) {
			CopyViewState(source);
		}
		protected virtual string[] GetDesignTimeHiddenPropertyNames() { return new string[0]; }
		protected virtual PropertiesBase GetDesignTimeItemEditProperties() { return null; }
	}
}
namespace DevExpress.Web.Internal {
	public static class ViewStateUtils {
		public static object GetObjectProperty(StateBag viewState, string key, object defaultValue) {
			object value = viewState[key];
			return value != null ? value : defaultValue;
		}
		public static void SetObjectProperty(StateBag viewState, string key, object defaultValue, object value) {
			if(object.Equals(value, defaultValue))
				viewState.Remove(key);
			else
				viewState[key] = value;
		}
		public static string GetStringProperty(StateBag viewState, string key, string defaultValue) {
			return (string)GetObjectProperty(viewState, key, defaultValue);
		}
		public static void SetStringProperty(StateBag viewState, string key, string defaultValue, string value) {
			SetObjectProperty(viewState, key, defaultValue, value);
		}
		public static object GetEnumProperty(StateBag viewState, string key, object defaultValue) {
			object value = viewState[key];
			return value != null ? Enum.ToObject(defaultValue.GetType(), value) : defaultValue;
		}
		public static void SetEnumProperty(StateBag viewState, string key, object defaultValue, object value) {
			int number = Convert.ToInt32(value);
			SetObjectProperty(viewState, key, Convert.ToInt32(defaultValue), number);
		}
		public static IStateManager[] GetMergedStateManagedObjects(IStateManager[] objects, params IStateManager[] addition) {
			List<IStateManager> result = new List<IStateManager>(objects);
			result.AddRange(addition);
			return result.ToArray();
		}
	}
}
