using System;
using System.Drawing;
using System.Runtime.Serialization;
using Syncfusion.Styles;
using Syncfusion.Windows.Forms.Grid;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Derived from GridStyleInfoStore this is the underlying implementation behind 
	/// the GridTableCellStyleInfo control
	/// </summary>
	[Serializable, StaticDataField("sd")]
	[System.Diagnostics.DebuggerStepThrough()]
	public class GridTableCellStyleInfoStore:GridStyleInfoStore
	{
		/// <summary>
		/// Property table shared by every instance of this store. Static initializers run in
		/// textual order, so sd is assigned before ImageUrlProperty and ImageSizeProperty call
		/// CreateStyleInfoProperty on it.
		/// </summary>
		private static StaticData sd = new StaticData(typeof(GridTableCellStyleInfoStore), typeof(GridTableCellStyleInfo), false);

		#region Constructor
		
		/// <summary>
		/// Initializes a new instance of GridTableCellStyleInfoStore
		/// </summary>
		public GridTableCellStyleInfoStore()
		{
			// Make sure StaticData has been initialized for this style info type.
			// This only has an effect first time, so there is no performance hit 
			// for creating multiple instances.
			if (sd.IsEmpty)
				new GridTableCellStyleInfo();
		}

		/// <summary>
		/// Deserialization constructor. It repeats the StaticData check because a deserialized
		/// store may be the first instance created in the process.
		/// </summary>
		protected GridTableCellStyleInfoStore(SerializationInfo info, StreamingContext context): base(info, context)
		{
			// Make sure StaticData has been initialized for this style info type.
			if (sd.IsEmpty)
				new GridTableCellStyleInfo();
		}

		#endregion

		#region Static Data
		/// <summary>
		/// Gives code in the same assembly the property table without going through an instance.
		/// </summary>
		internal static StaticData StaticData
		{
			get 
			{ 
				return sd; 
			}
		}


		/// <summary>
		///  Property object to access the image URL for the corresponding object in Grid's table cell.
		/// </summary>
		public static readonly StyleInfoProperty ImageUrlProperty 
			= sd.CreateStyleInfoProperty(typeof(string), "ImageUrl");

		/// <summary>
		///  Property object to access the image size for the corresponding object in Grid's table cell.
		/// </summary>
		public static readonly StyleInfoProperty ImageSizeProperty 
			= sd.CreateStyleInfoProperty(typeof(Size), "ImageSize");
		#endregion

		#region Implementation
		/// <summary>
		/// Override to be able to access the static data of the this store.
		/// </summary>
		protected override StaticData StaticDataStore 
		{ 
			get 
			{ 
				return sd; 
			} 
		}

		/// <summary>
		/// Override to make a new copy of GridTableCellStyleInfoStore.
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			// Creates a store of this derived type, so the copy keeps ImageUrl and ImageSize along
			// with the base properties. CopyTo then fills it.
			StyleInfoStore newStore = new GridTableCellStyleInfoStore();
			this.CopyTo(newStore);
			return newStore;
		}
		#endregion
	}
}
