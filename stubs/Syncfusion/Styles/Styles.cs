// Stand-in for the style system (outside code): stores keep values per property, styles fall back to their base styles and raise changes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;

namespace Syncfusion.Styles
{
	public class StyleInfoProperty
	{
		object defaultValue;
		internal StyleInfoProperty(StaticData staticData, Type propertyType, string propertyName, object defaultValue) { StaticData = staticData; PropertyType = propertyType; PropertyName = propertyName; this.defaultValue = defaultValue; }
		public StaticData StaticData { get; }
		public Type PropertyType { get; }
		public string PropertyName { get; }
		public bool IsSubObject => typeof(StyleInfoSubObjectBase).IsAssignableFrom(PropertyType);
		public object DefaultValue => defaultValue ?? (PropertyType == typeof(string) ? "" : PropertyType.IsValueType ? Activator.CreateInstance(PropertyType) : null);
		public override string ToString() => PropertyName;
	}

	public class StaticData
	{
		readonly List<StyleInfoProperty> properties = new List<StyleInfoProperty>();
		/// <summary>
		/// The sortProperties argument is ignored in this stub, so Properties keeps the order in
		/// which CreateStyleInfoProperty was called; in the library, passing true gives the
		/// properties sorted.
		/// </summary>
		public StaticData(Type storeType, Type styleInfoType, bool sortProperties) { StoreType = storeType; StyleInfoType = styleInfoType; }
		public Type StoreType { get; }
		public Type StyleInfoType { get; }
		public bool IsEmpty => properties.Count == 0;
		public IList<StyleInfoProperty> Properties => properties;
		public StyleInfoProperty CreateStyleInfoProperty(Type type, string name) => CreateStyleInfoProperty(type, name, null);
		public StyleInfoProperty CreateStyleInfoProperty(Type type, string name, object defaultValue) { StyleInfoProperty p = new StyleInfoProperty(this, type, name, defaultValue); properties.Add(p); return p; }
	}

	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class StaticDataFieldAttribute : Attribute
	{
		public StaticDataFieldAttribute(string fieldName) { FieldName = fieldName; }
		public string FieldName { get; }
	}

	[Serializable]
	public abstract class StyleInfoStore : ICloneable, ISerializable
	{
		Dictionary<StyleInfoProperty, object> values = new Dictionary<StyleInfoProperty, object>();
		protected StyleInfoStore() { }
		protected StyleInfoStore(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry e in info)
				foreach (StyleInfoProperty p in AllProperties)
					if (p.PropertyName == e.Name) values[p] = e.Value;
		}
		protected abstract StaticData StaticDataStore { get; }
		public StaticData StaticData => StaticDataStore;
		public IEnumerable<StyleInfoProperty> AllProperties
		{
			get
			{
				foreach (StyleInfoProperty p in StaticDataStore.Properties) yield return p;
				for (Type t = GetType().BaseType; t != null; t = t.BaseType)
				{
					StaticDataFieldAttribute a = (StaticDataFieldAttribute)Attribute.GetCustomAttribute(t, typeof(StaticDataFieldAttribute), false);
					FieldInfo f = a == null ? null : t.GetField(a.FieldName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
					StaticData sd = f == null ? null : f.GetValue(null) as StaticData;
					if (sd != null) foreach (StyleInfoProperty p in sd.Properties) yield return p;
				}
			}
		}
		public bool IsEmpty => values.Count == 0;
		public bool HasValue(StyleInfoProperty sip) => values.ContainsKey(sip);
		public object GetValue(StyleInfoProperty sip) { object v; return values.TryGetValue(sip, out v) ? v : null; }
		public void SetValue(StyleInfoProperty sip, object value) { values[sip] = value; }
		public void ResetValue(StyleInfoProperty sip) { values.Remove(sip); }
		public IEnumerable<StyleInfoProperty> Properties => values.Keys;
		public virtual void CopyTo(StyleInfoStore target)
		{
			foreach (KeyValuePair<StyleInfoProperty, object> kv in values)
				target.values[kv.Key] = kv.Value is StyleInfoSubObjectBase ? ((StyleInfoSubObjectBase)kv.Value).Clone() : kv.Value;
		}
		public virtual object Clone() { StyleInfoStore s = (StyleInfoStore)MemberwiseClone(); s.values = new Dictionary<StyleInfoProperty, object>(); CopyTo(s); return s; }
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			foreach (KeyValuePair<StyleInfoProperty, object> kv in values)
				if (kv.Value == null || kv.Value.GetType().IsSerializable) info.AddValue(kv.Key.PropertyName, kv.Value);
		}
	}

	public interface IStyleInfo
	{
		bool HasValue(StyleInfoProperty sip);
		object GetValue(StyleInfoProperty sip);
	}

	public delegate void StyleChangedEventHandler(object sender, StyleChangedEventArgs e);

	public class StyleChangedEventArgs : EventArgs
	{
		public StyleChangedEventArgs(StyleInfoProperty sip) { Sip = sip; }
		public StyleInfoProperty Sip { get; }
	}

	public abstract class StyleInfoIdentityBase : IDisposable
	{
		public bool IsDisposed { get; private set; }
		public abstract IStyleInfo[] GetBaseStyles(IStyleInfo thisStyleInfo);
		public virtual void OnStyleChanging(StyleInfoBase style, StyleInfoProperty sip) { }
		public virtual void OnStyleChanged(StyleInfoBase style, StyleInfoProperty sip) { }
		public virtual void Dispose() { IsDisposed = true; }
	}

	public abstract class StyleInfoBase : IStyleInfo
	{
		StyleInfoStore store;
		protected StyleInfoBase(StyleInfoStore store) { this.store = store; }
		protected StyleInfoBase(StyleInfoIdentityBase identity, StyleInfoStore store) { Identity = identity; this.store = store; }
		[Browsable(false)] public StyleInfoStore Store => store;
		[Browsable(false)] public StyleInfoIdentityBase Identity { get; set; }
		public event StyleChangedEventHandler Changing;
		public event StyleChangedEventHandler Changed;
		public bool HasValue(StyleInfoProperty sip) => store.HasValue(sip);
		protected T Get<T>(StyleInfoProperty sip) => (T)GetValue(sip);
		public object GetValue(StyleInfoProperty sip)
		{
			if (sip.IsSubObject) return GetSubObject(sip);
			object v;
			return TryGetValue(sip, out v) ? v : sip.DefaultValue;
		}
		public bool TryGetValue(StyleInfoProperty sip, out object value)
		{
			if (store.HasValue(sip)) { value = store.GetValue(sip); return true; }
			foreach (IStyleInfo b in GetBaseStyles())
			{
				StyleInfoBase sb = b as StyleInfoBase;
				if (sb != null) { if (sb.TryGetValue(sip, out value)) return true; }
				else if (b.HasValue(sip)) { value = b.GetValue(sip); return true; }
			}
			value = null;
			return false;
		}
		public IStyleInfo[] GetBaseStyles() => Identity == null ? new IStyleInfo[0] : Array.FindAll(Identity.GetBaseStyles(this), b => b != null && b != this);
		public void SetValue(StyleInfoProperty sip, object value)
		{
			OnStyleChanging(sip);
			StyleInfoSubObjectBase so = value as StyleInfoSubObjectBase;
			if (so != null) so.Attach(this, sip);
			store.SetValue(sip, value);
			OnStyleChanged(sip);
		}
		public void ResetValue(StyleInfoProperty sip) { OnStyleChanging(sip); store.ResetValue(sip); OnStyleChanged(sip); }
		public StyleInfoSubObjectBase GetSubObject(StyleInfoProperty sip)
		{
			StyleInfoSubObjectBase so = store.GetValue(sip) as StyleInfoSubObjectBase;
			if (so == null) { so = (StyleInfoSubObjectBase)Activator.CreateInstance(sip.PropertyType); store.SetValue(sip, so); }
			so.Attach(this, sip);
			return so;
		}
		internal void CollectBaseSubObjects(StyleInfoProperty sip, List<IStyleInfo> list)
		{
			foreach (IStyleInfo b in GetBaseStyles())
			{
				StyleInfoBase sb = b as StyleInfoBase;
				if (sb == null) continue;
				if (sb.HasValue(sip)) list.Add(sb.GetSubObject(sip)); else sb.CollectBaseSubObjects(sip, list);
			}
		}
		public virtual void CopyFrom(IStyleInfo style)
		{
			StyleInfoBase sb = style as StyleInfoBase;
			if (sb == null || sb == this) return;
			foreach (StyleInfoProperty p in new List<StyleInfoProperty>(sb.store.Properties))
			{
				object v = sb.store.GetValue(p);
				SetValue(p, v is StyleInfoSubObjectBase ? ((StyleInfoSubObjectBase)v).Clone() : v);
			}
		}
		public virtual void Reset() { foreach (StyleInfoProperty p in new List<StyleInfoProperty>(store.Properties)) ResetValue(p); }
		protected virtual void OnStyleChanging(StyleInfoProperty sip)
		{
			if (Identity != null) Identity.OnStyleChanging(this, sip);
			if (Changing != null) Changing(this, new StyleChangedEventArgs(sip));
		}
		protected virtual void OnStyleChanged(StyleInfoProperty sip)
		{
			if (Identity != null) Identity.OnStyleChanged(this, sip);
			if (Changed != null) Changed(this, new StyleChangedEventArgs(sip));
		}
		internal void RaiseSubObjectChange(StyleInfoProperty sip, bool changed) { if (changed) OnStyleChanged(sip); else OnStyleChanging(sip); }
	}

	public abstract class StyleInfoSubObjectBase : StyleInfoBase
	{
		protected StyleInfoSubObjectBase(StyleInfoStore store) : base(store) { }
		public StyleInfoBase Owner => ((SubObjectIdentity)Identity)?.Owner;
		internal void Attach(StyleInfoBase owner, StyleInfoProperty sip) { if (Owner != owner) Identity = new SubObjectIdentity(owner, sip); }
		public virtual StyleInfoSubObjectBase Clone() { StyleInfoSubObjectBase c = (StyleInfoSubObjectBase)Activator.CreateInstance(GetType()); Store.CopyTo(c.Store); return c; }

		sealed class SubObjectIdentity : StyleInfoIdentityBase
		{
			public SubObjectIdentity(StyleInfoBase owner, StyleInfoProperty sip) { Owner = owner; Sip = sip; }
			public StyleInfoBase Owner { get; }
			public StyleInfoProperty Sip { get; }
			public override IStyleInfo[] GetBaseStyles(IStyleInfo thisStyleInfo) { List<IStyleInfo> list = new List<IStyleInfo>(); Owner.CollectBaseSubObjects(Sip, list); return list.ToArray(); }
			public override void OnStyleChanging(StyleInfoBase style, StyleInfoProperty sip) { Owner.RaiseSubObjectChange(Sip, false); }
			public override void OnStyleChanged(StyleInfoBase style, StyleInfoProperty sip) { Owner.RaiseSubObjectChange(Sip, true); }
		}
	}

	public class StyleInfoBaseConverter : ExpandableObjectConverter
	{
	}
}
