// Stand-in for the outside web collection base: holds its items, calls the hooks when an item joins or leaves, and saves/loads the items by type name in view state.
using System.Collections;
using System.Web.UI;

namespace Syncfusion.Collections.Web
{
	public abstract class Collection : ArrayList, IStateManager
	{
		bool tracking;
		public override int Add(object value) { int i = base.Add(value); AddHandlers(value); return i; }
		public override void Insert(int index, object value) { base.Insert(index, value); AddHandlers(value); }
		public override void Remove(object obj) { int i = IndexOf(obj); if (i >= 0) RemoveAt(i); }
		public override void RemoveAt(int index) { object item = this[index]; base.RemoveAt(index); ReleaseHandler(item); }
		public override void Clear() { foreach (object item in ToArray()) ReleaseHandler(item); base.Clear(); }
		public override object this[int index] { get { return base[index]; } set { ReleaseHandler(base[index]); base[index] = value; AddHandlers(value); } }
		protected virtual void AddHandlers(object item) { if (tracking && item is IStateManager) ((IStateManager)item).TrackViewState(); }
		protected virtual void ReleaseHandler(object item) { }
		protected abstract string GetItemType(object item);
		protected abstract object CreateItem(string itemType);
		bool IStateManager.IsTrackingViewState { get { return tracking; } }
		void IStateManager.TrackViewState() { tracking = true; foreach (object item in this) if (item is IStateManager) ((IStateManager)item).TrackViewState(); }
		object IStateManager.SaveViewState()
		{
			if (Count == 0) return null;
			object[] state = new object[Count];
			for (int i = 0; i < Count; i++) state[i] = new Pair(GetItemType(this[i]), this[i] is IStateManager ? ((IStateManager)this[i]).SaveViewState() : null);
			return state;
		}
		void IStateManager.LoadViewState(object state)
		{
			object[] items = state as object[];
			if (items == null) return;
			Clear();
			foreach (Pair p in items)
			{
				object item = CreateItem((string)p.First);
				Add(item);
				if (item is IStateManager && p.Second != null) ((IStateManager)item).LoadViewState(p.Second);
			}
		}
	}
}
