using System.ComponentModel;
using System.Web.UI;
using System.Xml.Serialization;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Describes a column of a grid table: the field of the bound list it shows (MappingName),
	/// its header text, width, what the user may do with it and its templates. Changes are
	/// reported to the table descriptor through the collection.
	/// </summary>
	public class GridColumnDescriptor : DescriptorBase
	{
		private string name;
		private string mappingName;
		private string headerText;
		private int width = -1;
		private bool allowFilter;
		private bool allowGroupByColumn = true;
		private ITemplate headerTemplate;
		private ITemplate itemTemplate;
		private ITemplate editItemTemplate;
		private GridColumnDescriptorCollection collection;

		public GridColumnDescriptor() : this("")
		{
		}

		/// <summary>
		/// Initializes a column of the given name that shows the field of the same name.
		/// </summary>
		public GridColumnDescriptor(string name) : this(name, name)
		{
		}

		/// <summary>
		/// Initializes a column of the given name that shows the field named mappingName.
		/// </summary>
		public GridColumnDescriptor(string name, string mappingName)
		{
			this.name = name;
			this.mappingName = mappingName;
		}

		public override string GetName()
		{
			return Name;
		}

		internal void SetCollection(GridColumnDescriptorCollection collection)
		{
			this.collection = collection;
		}

		/// <summary>
		/// The table descriptor whose Columns hold this column; null while it is in none.
		/// </summary>
		[Browsable(false), XmlIgnore, DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GridTableDescriptor TableDescriptor
		{
			get { return collection == null ? null : collection.TableDescriptor; }
		}

		/// <summary>
		/// The position of the column in its collection; -1 while it is in none.
		/// </summary>
		internal int index
		{
			get { return collection == null ? -1 : collection.IndexOf(this); }
		}

		/// <summary>
		/// The engine's descriptor of the mapped field; null when the bound list has no such field.
		/// </summary>
		[Browsable(false), XmlIgnore, DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FieldDescriptor FieldDescriptor
		{
			get { return TableDescriptor == null ? null : TableDescriptor.Fields[MappingName]; }
		}

		/// <summary>
		/// The name the column is known by in the table descriptor.
		/// </summary>
		[DefaultValue("")]
		public string Name
		{
			get { return name; }
			set
			{
				if (name != value)
				{
					name = value;
					OnPropertyChanged("Name");
				}
			}
		}

		/// <summary>
		/// The name of the field of the bound list the column shows; the column's name when not set.
		/// </summary>
		public string MappingName
		{
			get { return mappingName == null || mappingName.Length == 0 ? name : mappingName; }
			set
			{
				if (mappingName != value)
				{
					mappingName = value;
					OnPropertyChanged("MappingName");
				}
			}
		}

		/// <summary>
		/// The text of the column header; the column's name when not set.
		/// </summary>
		public string HeaderText
		{
			get { return headerText == null || headerText.Length == 0 ? name : headerText; }
			set
			{
				if (headerText != value)
				{
					headerText = value;
					OnPropertyChanged("HeaderText");
				}
			}
		}

		/// <summary>
		/// The width in pixels; -1 leaves the width to the browser.
		/// </summary>
		[DefaultValue(-1)]
		public int Width
		{
			get { return width; }
			set
			{
				if (width != value)
				{
					width = value;
					OnPropertyChanged("Width");
				}
			}
		}

		/// <summary>
		/// Whether the filter bar offers a choice list for the column.
		/// </summary>
		[DefaultValue(false)]
		public bool AllowFilter
		{
			get { return allowFilter; }
			set
			{
				if (allowFilter != value)
				{
					allowFilter = value;
					OnPropertyChanged("AllowFilter");
				}
			}
		}

		/// <summary>
		/// Whether the user may group the table by the column.
		/// </summary>
		[DefaultValue(true)]
		public bool AllowGroupByColumn
		{
			get { return allowGroupByColumn; }
			set
			{
				if (allowGroupByColumn != value)
				{
					allowGroupByColumn = value;
					OnPropertyChanged("AllowGroupByColumn");
				}
			}
		}

		#region Templates
		[Browsable(false), PersistenceMode(PersistenceMode.InnerProperty), XmlIgnore, DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ITemplate HeaderTemplate
		{
			get { return headerTemplate; }
			set
			{
				headerTemplate = value;
				OnPropertyChanged("HeaderTemplate");
			}
		}

		[Browsable(false), PersistenceMode(PersistenceMode.InnerProperty), XmlIgnore, DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ITemplate ItemTemplate
		{
			get { return itemTemplate; }
			set
			{
				itemTemplate = value;
				OnPropertyChanged("ItemTemplate");
			}
		}

		[Browsable(false), PersistenceMode(PersistenceMode.InnerProperty), XmlIgnore, DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ITemplate EditItemTemplate
		{
			get { return editItemTemplate; }
			set
			{
				editItemTemplate = value;
				OnPropertyChanged("EditItemTemplate");
			}
		}

		/// <summary>
		/// The column's header template, else the one the table descriptor gives all columns.
		/// </summary>
		public ITemplate GetHeaderTemplate()
		{
			return headerTemplate != null || TableDescriptor == null ? headerTemplate : TableDescriptor.HeaderTemplate;
		}

		/// <summary>
		/// The column's item template, else the one the table descriptor gives all columns.
		/// </summary>
		public ITemplate GetItemTemplate()
		{
			return itemTemplate != null || TableDescriptor == null ? itemTemplate : TableDescriptor.ItemTemplate;
		}

		/// <summary>
		/// The column's template for a record being edited, else the table descriptor's.
		/// </summary>
		public ITemplate GetEditItemTemplate()
		{
			return editItemTemplate != null || TableDescriptor == null ? editItemTemplate : TableDescriptor.EditItemTemplate;
		}

		internal bool AreTemplatesAvailable()
		{
			return headerTemplate != null || itemTemplate != null || editItemTemplate != null;
		}
		#endregion

		/// <summary>
		/// Tells the collection, which tells the table descriptor.
		/// </summary>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (Disposing)
				return;
			DescriptorPropertyChangedEventArgs e = new DescriptorPropertyChangedEventArgs(propertyName);
			if (collection != null)
				collection.RaisePropertyItemChanged(this, e);
		}
	}
}
