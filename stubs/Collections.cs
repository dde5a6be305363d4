// Stand-in for the shared web/data library that the tree list derives from, written from this
// code's calls: item collections with their insert/remove/change hooks and the web column base.
using System;
using System.Collections;
using System.Web.UI;

namespace DevExpress.Web {
	public class Collection : CollectionBase, IStateManager {
		bool isTracking;
		public Collection() { }
		public Collection(IWebControlObject owner) {
			Owner = owner;
		}
		public IWebControlObject Owner { get; private set; }
		protected internal void Changed() { OnChanged(); }
		protected virtual void OnChanged() { }
		protected virtual Type GetKnownType() { return typeof(CollectionItem); }
		protected override void OnValidate(object value) {
			base.OnValidate(value);
			if(!GetKnownType().IsInstanceOfType(value))
				throw new ArgumentException("The item must be a " + GetKnownType().Name + ".");
		}
		protected override void OnInsertComplete(int index, object value) {
			CollectionItem item = (CollectionItem)value;
			item.Collection = this;
			if(isTracking) ((IStateManager)item).TrackViewState();
		}
		protected override void OnRemoveComplete(int index, object value) {
			((CollectionItem)value).Collection = null;
			Changed();
		}
		protected override void OnClearComplete() { Changed(); }
		public virtual void Assign(Collection source) {
			Clear();
			foreach(CollectionItem sourceItem in source) {
				CollectionItem item = (CollectionItem)Activator.CreateInstance(sourceItem.GetType());
				List.Add(item);
				item.Assign(sourceItem);
			}
		}
		bool IStateManager.IsTrackingViewState { get { return isTracking; } }
		void IStateManager.TrackViewState() {
			isTracking = true;
			foreach(IStateManager item in this) item.TrackViewState();
		}
		object IStateManager.SaveViewState() {
			object[] state = new object[Count];
			bool empty = true;
			for(int i = 0; i < Count; i++) {
				state[i] = ((IStateManager)List[i]).SaveViewState();
				empty &= state[i] == null;
			}
			return empty ? null : state;
		}
		void IStateManager.LoadViewState(object savedState) {
			object[] state = savedState as object[];
			if(state == null) return;
			for(int i = 0; i < Count && i < state.Length; i++)
				((IStateManager)List[i]).LoadViewState(state[i]);
		}
	}
	/// <summary>
	/// Only an indexer and Add are offered here, while the library's generic collection also has
	/// members such as Insert, Remove and IndexOf.
	/// </summary>
	public class Collection<T> : Collection where T : CollectionItem {
		public Collection() { }
		public T this[int index] { get { return (T)List[index]; } }
		public void Add(T item) { List.Add(item); }
		protected override Type GetKnownType() { return typeof(T); }
	}
	public class WebColumnCollectionBase : Collection {
		public WebColumnCollectionBase(IWebControlObject owner) : base(owner) { }
	}
	public abstract class WebColumnBase : CollectionItem {
		public Control OwnerControl {
			get { return Collection != null ? Collection.Owner as Control : null; }
		}
		public string Caption {
			get { return GetStringProperty("Caption", string.Empty); }
			set { SetStringProperty("Caption", string.Empty, value); OnColumnChanged(); }
		}
		public string Name {
			get { return GetStringProperty("Name", string.Empty); }
			set { SetStringProperty("Name", string.Empty, value); OnColumnChanged(); }
		}
		public bool Visible {
			get { return GetBoolProperty("Visible", true); }
			set { SetBoolProperty("Visible", true, value); OnColumnChanged(); }
		}
		public int VisibleIndex {
			get { return GetIntProperty("VisibleIndex", -1); }
			set { SetIntProperty("VisibleIndex", -1, value); OnColumnChanged(); }
		}
		public bool ShowInCustomizationForm {
			get { return GetBoolProperty("ShowInCustomizationForm", true); }
			set { SetBoolProperty("ShowInCustomizationForm", true, value); OnColumnChanged(); }
		}
		protected internal void OnColumnChanged() { Changed(); }
		protected void TemplatesChanged() { Changed(); }
		protected virtual string GetDesignTimeCaption() { return ToString(); }
		protected virtual int GetDesignTimeVisibleIndex() { return VisibleIndex; }
		protected virtual void SetDesignTimeVisibleIndex(int index) { VisibleIndex = index; }
		protected virtual bool GetDesignTimeVisible() { return Visible; }
		protected virtual void SetDesignTimeVisible(bool visible) { Visible = visible; }
	}
}
