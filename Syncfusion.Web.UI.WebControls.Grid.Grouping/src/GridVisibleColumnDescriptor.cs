using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Xml.Serialization;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// The GridVisibleColumnDescriptor class identifies a visible column by its name.
	/// You can access instances through the <i>collection</i> member.
	/// </summary>
	[TypeConverter(typeof(GridVisibleColumnDescriptorTypeConverter))]
	public class GridVisibleColumnDescriptor:DescriptorBase, IStandardValuesProvider, ICloneable
	{
		/// <summary>
		/// The value compared by Equals and emitted by the type converter.
		/// </summary>
		private string name;
		/// <summary>
		/// Set only by the owning collection through SetCollection, and cleared on Dispose.
		/// </summary>
		private GridVisibleColumnDescriptorCollection collection;

		
		/// <summary>
		/// PropertyChanged will be fired after a  property was modified.
		/// </summary>
		public event DescriptorPropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// PropertyChanging will be fired before a property is being modified.
		/// </summary>
		public event DescriptorPropertyChangedEventHandler PropertyChanging;

		/// <summary>
		/// True only between the PropertyChanging and PropertyChanged notifications of a Name
		/// change, so handlers can tell a rename apart from other changes.
		/// </summary>
		private bool inSetName;

		/// <summary>
		/// Called on IDisposable.Dispose(). Sets the name to "Disposed" and 
		/// releases the reference to the containing collection.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{			
			// Once disposed, TableDescriptor returns null and later property changes no longer
			// reach a collection.
			if (disposing) 
			{
				name = "Disposed";
				collection = null;
			}

			base.Dispose(disposing);
		}

		
		/// <summary>
		/// Always returns false; the descriptor is not serialized.
		/// </summary>
		/// <returns></returns>
		public override bool ShouldSerialize()
		{
			return false;
		}

		
		/// <summary>
		/// Returns the internal name of the descriptor.
		/// </summary>
		/// <returns></returns>
		public override string GetName()
		{
			return Name;
		}


		#region Constructor
		/// <summary>
		/// Default Constructor. Name will be set to an empty string.
		/// </summary>
		public GridVisibleColumnDescriptor():this("")
		{
		}

		/// <summary>
		/// Initializes a GridVisibleColumnDescriptor with a specified name.
		/// </summary>
		/// <param name="name"></param> 
		public GridVisibleColumnDescriptor(string name)	
		{
			this.name = name;
		}
		#endregion

		#region Collection
		internal void SetCollection(GridVisibleColumnDescriptorCollection collection)
		{
			this.collection = collection;
		}

		/// <summary>
		/// A reference to the GridVisibleColumnDescriptorCollection collection that stores the descriptor.
		/// </summary>
		[XmlIgnore,DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
		public GridVisibleColumnDescriptorCollection Collection
		{ 
			get { return collection; }			
		}
		#endregion

		#region TableDescriptor
		/// <summary>
		/// Returns the TableDescriptor object associated with this descriptor. If the descriptor hasn't
		/// been added to a collection a null reference will be returned.
		/// </summary>
		/// <returns>
		/// Returns the TableDescriptor object associated with this descriptor.
		/// </returns>
		[Browsable(false),XmlIgnore,DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GridTableDescriptor TableDescriptor
		{
			get 
			{ 
				if (collection != null)
					return collection.TableDescriptor;

				return null;
			}
		}
		#endregion

		#region Events
		/// <summary>
		/// Called when a property is about to change.  Calls the PropertyChanging event and
		/// notifies the containing collection.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnPropertyChanging(DescriptorPropertyChangedEventArgs e) 
		{
			// Raises nothing while disposing. Subscribers to PropertyChanging are notified before
			// the containing collection.
			if (Disposing)
				return;

			if (PropertyChanging != null)
				PropertyChanging(this, e);

			if (collection != null)
				collection.RaisePropertyItemChanging(this, e);
		}

		/// <summary>
		/// Calls the PropertyChanged event and notifies the containing collection.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnPropertyChanged(DescriptorPropertyChangedEventArgs e) 
		{
			// Same order as OnPropertyChanging: own subscribers first, then the collection.
			if (Disposing)
				return;

			if (PropertyChanged != null)
				PropertyChanged(this, e);

			if (collection != null)
				collection.RaisePropertyItemChanged(this, e);
		}
		#endregion

		#region Clone
		object ICloneable.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Creates a new instance of GridVisibleColumnDescriptor and initializes all properties using 
		/// the InitializeFrom member.
		/// </summary>
		/// <returns></returns>
		public GridVisibleColumnDescriptor Clone()
		{
			// Only the name is copied. The clone belongs to no collection, so its TableDescriptor
			// is null until it is added somewhere.
			GridVisibleColumnDescriptor clone = new GridVisibleColumnDescriptor();
			clone.InitializeFrom(this);
			return clone;
		}

		/// <summary>
		/// Copies all properties from <var>other</var> to <var>this</var>.
		/// </summary>
		/// <param name="other"></param>
		public void InitializeFrom(GridVisibleColumnDescriptor other)
		{
			// Goes through the Name setter, so a different name raises PropertyChanging and
			// PropertyChanged on this instance. An equal name raises nothing.
			this.Name = other.name;
		}
		#endregion

		#region Equals
		/// <summary>
		/// Compares two descriptors and returns true if they are equal.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			if (this == null && obj == null)
				return true;
			else if (this == null || !(obj is GridVisibleColumnDescriptor))
				return false;

			return Equals((GridVisibleColumnDescriptor)obj);
		}
    
		/// <summary>
		/// Descriptors are equal when their names match, whichever collection holds them.
		/// </summary>
		private bool Equals(GridVisibleColumnDescriptor other)
		{
			return other.name == this.name;
		}

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="GridVisibleColumnDescriptor"/>.
		/// </returns>
		public override int GetHashCode()
		{
			return name == null ? 0 : name.GetHashCode();
		}
		#endregion

		#region Standard Values
		/// <summary>
		/// Supplies the choices for the Name drop-down. It is only usable once the descriptor
		/// belongs to a collection.
		/// </summary>
		System.Collections.ICollection IStandardValuesProvider.GetStandardValues(PropertyDescriptor pd)
		{
			return collection.GetStandardValues();
		}
		#endregion

		#region Properties
		/// <summary>
		/// Returns true while the Name property is being changed.
		/// </summary>
		 [Browsable(false),Syncfusion.Documentation.DocumentationExcludeAttribute(),XmlIgnore,DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool InSetName 
		{
			get { return inSetName; }
		}

		/// <summary>
		/// Gets or sets the name of the descriptor.
		/// </summary>
		[DefaultValue(""),RefreshProperties(RefreshProperties.All),TypeConverter(typeof(Syncfusion.Grouping.StandardValuesCollectionConverter))]
		public virtual string Name
		{
			get { return name; }
			set 
			{ 
				// Assigning the current name is a no-op and raises no events. Otherwise the order
				// is: set flag, Changing, assign, Changed, clear flag.
				if (name != value)
				{
					inSetName = true;
					OnPropertyChanging(new DescriptorPropertyChangedEventArgs("Name"));
					name = value;
					OnPropertyChanged(new DescriptorPropertyChangedEventArgs("Name"));
					inSetName = false;
				}
			}
		}
		#endregion


		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			// A descriptor named "Price" gives "GridVisibleColumnDescriptor { Price }". Derived
			// types show their own type name.
			return GetType().Name + " { " + Name + " }";
		}
	}

	/// <summary>
	/// Type converter for GridVisibleColumnDescriptor that supports conversion to an InstanceDescriptor.
	/// </summary>
	public class GridVisibleColumnDescriptorTypeConverter:DescriptorBaseConverter
	{
		/// <summary>
		/// Returns whether this converter can convert the object to the specified type, using the specified context.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="destinationType"></param>
		/// <returns></returns>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			// Lets designer code serialization emit a constructor call instead of property
			// assignments.
			if (destinationType == typeof(InstanceDescriptor))
				return true;
			
			return base.CanConvertTo( context, destinationType );
		}

		/// <summary>
		/// Converts the given value object to the specified type, using the
		/// specified context and culture information.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="culture"></param>
		/// <param name="value"></param>
		/// <param name="destinationType"></param>
		/// <returns></returns>
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			// Only Name is carried into the generated code, for example new
			// GridVisibleColumnDescriptor("Price"). The collection link is restored when the new
			// instance is added.
			if (destinationType == typeof(InstanceDescriptor) && value is GridVisibleColumnDescriptor)
			{
				GridVisibleColumnDescriptor descriptor = (GridVisibleColumnDescriptor)value;
			
				ConstructorInfo ctor = typeof(GridVisibleColumnDescriptor).GetConstructor(new Type[] { typeof(string)});

				if (ctor != null)
					return new InstanceDescriptor(ctor, new object[] { descriptor.Name });
			}
			
			return base.ConvertTo (context, culture, value, destinationType);
		}

		/// <summary>
		/// Retrieves the set of properties for this type.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="value"></param>
		/// <param name="attributes"></param>
		/// <returns></returns>
		public override System.ComponentModel.PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value.GetType(),attributes);
			// Lists Name first in the property grid, ahead of the remaining properties.
			return pdc.Sort(new string[] { "Name" });
		}		
	}
}
