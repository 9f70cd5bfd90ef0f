using System.Web.UI.WebControls;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Members the other parts of the control use: the page size default and the handler
	/// lists behind the events whose accessors are written out in GridGroupingControl.2.cs and
	/// GridGroupingControl.8.cs.
	/// </summary>
	public partial class GridGroupingControl : WebControl, IImagePropertiesOwner, IPropertiesCollectionOwner, IOptionsOwner, System.Web.UI.IPostBackEventHandler, System.ComponentModel.ICustomTypeDescriptor
	{
		/// <summary>
		/// Rows per page when PageSize was never set; such a size is not kept in the view state.
		/// </summary>
		internal const int DefaultPageSize = 12;

		// QueryValue, SaveValue
		private FieldValueEventHandler al, am;
		// RecordDeleted, RecordCollapsing, RecordExpanded, RecordDeleting
		private RecordEventHandler bm, br, bt, bz;
		// InvalidatingSummaries, CategorizingRecords, InvalidatingCounters
		private TableEventHandler bn, bp, bx;
		// RecordValueChanging
		private RecordValueChangingEventHandler bo;
		// SortingItemsInGroup, GroupCollapsed, SortedItemsInGroup, GroupExpanding, GroupSummaryInvalidated
		private GroupEventHandler bq, bu, ca, cb, cc;
		// ExceptionRaised
		private ExceptionRaisedEventHandler bs;
		// SelectedRecordsChanging
		private SelectedRecordsChangedEventHandler bv;
		// SourceListListChanged
		private TableListChangedEventHandler bw;
	}
}
