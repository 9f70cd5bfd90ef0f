using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Xml;
using Syncfusion.Styles;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// The look and feel of a grid apart from its data: the cell appearance styles and the
	/// table and group options. It can be copied from one grid, written as XML, read back and
	/// applied to a grid. Values are written with their type's invariant text form; values
	/// without one are left out.
	/// </summary>
	public class GridGroupingLookAndFeel
	{
		private const string AppearancePrefix = "Appearance.";
		private Hashtable styles = new Hashtable();

		/// <summary>
		/// Copies the settings that the grid's styles hold themselves.
		/// </summary>
		public void InitializeFrom(GridGroupingControl grid)
		{
			styles.Clear();
			foreach (DictionaryEntry e in GetStyles(grid))
			{
				StyleInfoBase copy = CreateHolder((string)e.Key);
				copy.CopyFrom((StyleInfoBase)e.Value);
				styles[e.Key] = copy;
			}
		}

		/// <summary>
		/// Replaces the settings of each grid style this look and feel holds by its own.
		/// </summary>
		public void ApplyTo(GridGroupingControl grid)
		{
			foreach (DictionaryEntry e in GetStyles(grid))
			{
				StyleInfoBase source = styles[e.Key] as StyleInfoBase;
				if (source == null)
					continue;
				StyleInfoBase target = (StyleInfoBase)e.Value;
				target.Reset();
				target.CopyFrom(source);
			}
		}

		/// <summary>
		/// The grid's styles by name: the options and each cell style of the appearance.
		/// </summary>
		private static IDictionary GetStyles(GridGroupingControl grid)
		{
			SortedList list = new SortedList();
			list["TableOptions"] = grid.TableOptions;
			list["TopLevelGroupOptions"] = grid.TopLevelGroupOptions;
			list["ChildGroupOptions"] = grid.ChildGroupOptions;
			list["NestedTableGroupOptions"] = grid.NestedTableGroupOptions;
			object appearance = grid.Appearance;
			foreach (PropertyInfo pi in appearance.GetType().GetProperties())
			{
				if (typeof(GridTableCellStyleInfo).IsAssignableFrom(pi.PropertyType) && pi.GetIndexParameters().Length == 0)
					list[AppearancePrefix + pi.Name] = pi.GetValue(appearance, null);
			}
			return list;
		}

		private static StyleInfoBase CreateHolder(string name)
		{
			if (name == "TableOptions")
				return new GridTableOptionsStyleInfo();
			if (name.EndsWith("GroupOptions"))
				return new GridGroupOptionsStyleInfo();
			if (name.StartsWith(AppearancePrefix))
				return new GridTableCellStyleInfo();
			return null;
		}

		/// <summary>
		/// Writes one Style element per style, holding one Value element per set value (with its
		/// type when it is not the property's type); a sub-object (font, borders ...) is a Value
		/// element holding its own values.
		/// </summary>
		public void WriteXml(XmlWriter xw)
		{
			xw.WriteStartElement("GridGroupingLookAndFeel");
			foreach (DictionaryEntry e in new SortedList(styles))
			{
				xw.WriteStartElement("Style");
				xw.WriteAttributeString("name", (string)e.Key);
				WriteValues(xw, ((StyleInfoBase)e.Value).Store);
				xw.WriteEndElement();
			}
			xw.WriteEndElement();
			xw.Flush();
		}

		private static void WriteValues(XmlWriter xw, StyleInfoStore store)
		{
			foreach (StyleInfoProperty sip in GetSetProperties(store))
			{
				object value = store.GetValue(sip);
				if (value == null)
					continue;
				StyleInfoSubObjectBase sub = value as StyleInfoSubObjectBase;
				if (sub != null)
				{
					xw.WriteStartElement("Value");
					xw.WriteAttributeString("name", sip.PropertyName);
					WriteValues(xw, sub.Store);
					xw.WriteEndElement();
					continue;
				}
				TypeConverter tc = TypeDescriptor.GetConverter(value.GetType());
				if (!tc.CanConvertTo(typeof(string)) || !tc.CanConvertFrom(typeof(string)))
					continue;
				xw.WriteStartElement("Value");
				xw.WriteAttributeString("name", sip.PropertyName);
				if (value.GetType() != sip.PropertyType)
					xw.WriteAttributeString("type", value.GetType().AssemblyQualifiedName);
				xw.WriteString(tc.ConvertToInvariantString(value));
				xw.WriteEndElement();
			}
		}

		private static ICollection GetSetProperties(StyleInfoStore store)
		{
			ArrayList list = new ArrayList();
			foreach (StyleInfoProperty sip in store.Properties)
				list.Add(sip);
			return list;
		}

		/// <summary>
		/// Reads a look and feel written by <see cref="WriteXml"/>.
		/// </summary>
		public static GridGroupingLookAndFeel CreateFromXml(TextReader reader)
		{
			XmlTextReader xr = new XmlTextReader(reader);
			xr.XmlResolver = null;
			xr.DtdProcessing = DtdProcessing.Prohibit;
			return CreateFromXml(xr);
		}

		/// <summary>
		/// Reads a look and feel written by <see cref="WriteXml"/>; unknown styles and values are skipped.
		/// </summary>
		public static GridGroupingLookAndFeel CreateFromXml(XmlReader reader)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(reader);
			GridGroupingLookAndFeel lookAndFeel = new GridGroupingLookAndFeel();
			foreach (XmlElement s in doc.DocumentElement.SelectNodes("Style"))
			{
				string name = s.GetAttribute("name");
				StyleInfoBase holder = CreateHolder(name);
				if (holder == null)
					continue;
				ReadValues(s, holder);
				lookAndFeel.styles[name] = holder;
			}
			return lookAndFeel;
		}

		private static void ReadValues(XmlElement parent, StyleInfoBase style)
		{
			foreach (XmlElement v in parent.SelectNodes("Value"))
			{
				StyleInfoProperty sip = FindProperty(style.Store, v.GetAttribute("name"));
				if (sip == null)
					continue;
				if (sip.IsSubObject)
				{
					ReadValues(v, style.GetSubObject(sip));
					continue;
				}
				Type t = v.HasAttribute("type") ? Type.GetType(v.GetAttribute("type"), false) : sip.PropertyType;
				if (t != null && sip.PropertyType.IsAssignableFrom(t))
					style.SetValue(sip, TypeDescriptor.GetConverter(t).ConvertFromInvariantString(v.InnerText));
			}
		}

		private static StyleInfoProperty FindProperty(StyleInfoStore store, string name)
		{
			foreach (StyleInfoProperty sip in store.StaticData.Properties)
				if (sip.PropertyName == name)
					return sip;
			foreach (StyleInfoProperty sip in store.AllProperties)
				if (sip.PropertyName == name)
					return sip;
			return null;
		}
	}
}
