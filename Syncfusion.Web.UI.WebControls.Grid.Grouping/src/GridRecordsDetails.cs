using System;
using System.Xml.Serialization;
using System.ComponentModel;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// The RecordsDetails class contains information about the selection state for a record.
	/// </summary>
	public class GridRecordsDetails : RecordsDetails, IGridTableCellAppearanceSource
	{
		private GridTableCellAppearance appearance;

		/// <summary>
		/// Initializes a new instance of the RecordsDetails class with the specified
		/// Group as its parent.
		/// </summary>
		/// <param name="parent">The Group that contains this Table.</param>
		public GridRecordsDetails(Group parent):base(parent)
		{
		}

		/// <summary>
		/// Releases the resources used by the object.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			// The owned appearance is disposed and then dropped, so a later read of Appearance
			// after disposal would build a fresh one instead of returning a disposed object.
			if (appearance != null)
				appearance.Dispose();
			appearance = null;

			// Base disposal runs last, after the appearance that refers to this element has been
			// released.
			base.Dispose(disposing);
		}

		#region Properties

		/// <summary>
		/// Gets the containing TableDescriptor object for this instance.
		/// This property is read-only.
		/// </summary>
		[XmlIgnore]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new GridTableDescriptor ParentTableDescriptor
		{
			// The cast assumes this element only ever lives under a grid table descriptor; any
			// other descriptor type throws InvalidCastException here.
			get { return (GridTableDescriptor)base.ParentTableDescriptor; }
		}

		/// <summary>
		/// Gets the container <see cref="GridEngine"/> in the engine framework.
		/// This property is read-only.
		/// </summary>
		public new GridEngine Engine
		{
			get { return (GridEngine)base.Engine; }
		}

		/// <summary>
		/// Gets the container <see cref="GridTable"/> in the engine framework.
		/// This property is read-only.
		/// </summary>
		public new GridTable EngineTable
		{
			get { return (GridTable)base.EngineTable; }
		}

		/// <summary>
		/// Gets parent <see cref="GridRecord"/>.
		/// This property is read-only.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new GridRecord ParentRecord
		{
			get { return (GridRecord)base.ParentRecord; }
		}


		/// <summary>
		/// Gets parent <see cref="GridChildTable"/>.
		/// This property is read-only.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new GridChildTable ParentChildTable
		{
			get { return (GridChildTable)base.ParentChildTable; }
		}


		/// <summary>
		/// Gets the parent <see cref="Table"/> instance.
		/// </summary>
		[XmlIgnore]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new GridTable ParentTable
		{
			get{return (GridTable) base.ParentTable;}
			set
			{
				base.ParentTable = value;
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
			// The walk starts at the parent, not at this element, so this element's own appearance
			// is never returned by this method.
			Element c = this.ParentElement;
			// Only an ancestor whose appearance was actually modified counts; unmodified ones are
			// skipped so the search keeps climbing. Reaching the root without a match returns
			// null.
			while (c != null)
			{	if (c is IGridTableCellAppearanceSource && ((IGridTableCellAppearanceSource)c).ShouldSerializeAppearance())
					return ((IGridTableCellAppearanceSource)c).GetAppearance();
				c = c.ParentElement;
			}
			return null;
		}

		/// <summary>
		/// Gets a read-only  GridTableCellAppearance object that determines
		/// the visual attributes for cells of this element.
		/// </summary>
		/// <value>A GridTableCellAppearance object.</value>
		[Browsable(false)]
		[XmlIgnore]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GridTableCellAppearance ReadOnlyAppearance
		{
			// Reading this never creates an appearance for this element; with none of its own it
			// falls back to the nearest modified ancestor and may return null.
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
		/// Gets an GridTableCellAppearance object that determines the visual attributes for cells of this element.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GridTableCellAppearance Appearance
		{
			// Reading Appearance always creates an empty appearance on first use, which is why
			// ShouldSerializeAppearance also checks IsModified rather than only null.
			get
			{	if (this.appearance == null)
					this.appearance = new GridTableCellAppearance(this);
				return this.appearance;
			}
			// A non-null value is copied into this element's own appearance instead of being
			// stored, so the caller keeps ownership of the object passed in. Null resets rather
			// than clears.
			set
			{	if (value != null)
					Appearance.InitializeFrom(value);
				else
					ResetAppearance();
			}
		}

		/// <summary>
		/// Specifies that the Appearance property should be persisted.
		/// </summary>
		/// <returns>true if the appearance should be persisted; otherwise false.</returns>
		public bool ShouldSerializeAppearance()
		{	return this.appearance != null && this.appearance.IsModified;
		}

		/// <summary>
		/// Resets the Appearance property to its default value.
		/// </summary>
		public void ResetAppearance()
		{	if (this.appearance != null && this.appearance.IsModified)
				this.appearance.Reset();
		}

		/// <summary>
		/// Ancestor lookups in other elements go through this, so it also creates an appearance
		/// when none exists.
		/// </summary>
		GridTableCellAppearance IGridTableCellAppearanceSource.GetAppearance()
		{	return this.Appearance;
		}

		/// <summary>
		/// Change notifications from the appearance are accepted and ignored by this element.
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
