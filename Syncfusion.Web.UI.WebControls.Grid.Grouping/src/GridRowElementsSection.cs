using System;
using System.Xml.Serialization;
using System.ComponentModel;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Represents a section of row elements in a group, with its own cell appearance.
	/// </summary>
	public class GridRowElementsSection : RowElementsSection, IGridTableCellAppearanceSource
	{
		private GridTableCellAppearance appearance;

		/// <summary>
		/// Initializes a new instance of the RowElementsSection class with the
		/// specified Group as its parent.
		/// </summary>
		/// <param name="parent">The Group that contains this RowElementsSection.</param>
		public GridRowElementsSection(Group parent):base(parent)
		{
		}

		/// <summary>
		/// Releases the resources used by the object.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			// The owned appearance is disposed and dropped before base disposal, so later access
			// builds a new one rather than reusing a disposed object.
			if (appearance != null)
				appearance.Dispose();
			appearance = null;
			base.Dispose(disposing);
		}

		#region Properties

		/// <summary>
		/// Gets the containing TableDescriptor object for this instance.
		/// This property is read-only.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new GridTableDescriptor ParentTableDescriptor
		{
			// The cast throws InvalidCastException if the section sits under a descriptor that is
			// not a grid table descriptor.
			get { return (GridTableDescriptor)base.ParentTableDescriptor; }
		}

		/// <summary>
		/// Gets the container GridEngine in the engine framework.
		/// </summary>
		public new GridEngine Engine
		{
			get { return (GridEngine)base.Engine; }
		}

		/// <summary>
		/// Gets the container GridTable in the engine framework.
		/// </summary>
		public new GridTable EngineTable
		{
			get { return (GridTable)base.EngineTable; }
		}

		/// <summary>
		/// Gets parent record that this element is displayed for.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new GridRecord ParentRecord
		{
			get { return (GridRecord)base.ParentRecord; }
		}


		/// <summary>
		/// Gets parent <see cref="GridChildTable"/> which contains the parent <see cref="GridRecord"/> .
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new GridChildTable ParentChildTable
		{
			get { return (GridChildTable)base.ParentChildTable; }
		}

		/// <summary>
		/// Gets the parent Table instance.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new GridTable ParentTable
		{
			get{return (GridTable) base.ParentTable;}
			set{	base.ParentTable = value;
			}
		}
		#endregion

		#region Memory Management 	- UnManaged

		/// <summary>
		/// Gets the GridTableCellAppearance from this object if defined
		/// or from the nearest ancestor object that defines a GridTableCellAppearance.
		/// </summary>
		/// <returns>A GridTableCellAppearance object.</returns>
		public GridTableCellAppearance GetBaseAppearance()
		{
			// The search begins at the parent, so this section's own appearance is never the
			// result here.
			Element c = this.ParentElement;
			// Only ancestors with a modified appearance stop the climb; if none is found up to the
			// root the result is null.
			while (c != null)
			{	if (c is IGridTableCellAppearanceSource && ((IGridTableCellAppearanceSource)c).ShouldSerializeAppearance())
					return ((IGridTableCellAppearanceSource)c).GetAppearance();
				c = c.ParentElement;
			}
			return null;
		}

		/// <summary>
		/// Gets a read-only GridTableCellAppearance object that determines
		/// the visual attributes for cells of this element.
		/// </summary>
		/// <value>A GridTableCellAppearance object.</value>
		[Browsable(false)]
		[XmlIgnore]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GridTableCellAppearance ReadOnlyAppearance
		{
			// Reading this never allocates an appearance for the section; without its own it
			// returns the nearest modified ancestor's, possibly null.
			get
			{	if (this.appearance == null)
					return GetBaseAppearance();
				else
					return this.Appearance;
			}
		}
		#endregion

		#region Properties and Methods

		/// <summary>
		/// Gets a GridTableCellAppearance object that determines the visual attributes for cells of this element.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GridTableCellAppearance Appearance
		{
			// First read creates an empty appearance, so a non-null field alone does not mean
			// anything was customised.
			get
			{	if (this.appearance == null)
					this.appearance = new GridTableCellAppearance(this);
				return this.appearance;
			}
			// A non-null value is copied in rather than kept, and null resets the existing
			// appearance instead of removing it.
			set
			{	if (value != null)
					Appearance.InitializeFrom(value);
				else
					ResetAppearance();
			}
		}

		/// <summary>
		/// Gets a value indicating whether the appearance of the cells in the RowElementsSection
		/// should be persisted.
		/// </summary>
		/// <returns>true if the appearance should be persisted; otherwise false.</returns>
		public bool ShouldSerializeAppearance()
		{	return this.appearance != null && this.appearance.IsModified;
		}

		/// <summary>
		/// Resets the appearance of the cells in the RowElementsSection.
		/// </summary>
		public void ResetAppearance()
		{	if (this.appearance != null && this.appearance.IsModified)
				this.appearance.Reset();
		}

		/// <summary>
		/// Called by descendants during their ancestor search; it creates an appearance if none
		/// exists yet.
		/// </summary>
		GridTableCellAppearance IGridTableCellAppearanceSource.GetAppearance()
		{	return this.Appearance;
		}

		/// <summary>
		/// Appearance change notifications are received and ignored here.
		/// </summary>
		void IGridTableCellAppearanceSource.RaiseAppearanceChanged(GridTableCellStyleInfoChangedEventArgs e)
		{
		}

		void IGridTableCellAppearanceSource.RaiseAppearanceChanging(GridTableCellStyleInfoChangedEventArgs e)
		{
		}

		#endregion
	}
}
