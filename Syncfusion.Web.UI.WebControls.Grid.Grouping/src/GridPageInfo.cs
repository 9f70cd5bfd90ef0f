namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// The paging settings PageInfoCollection splits the rows with: the rows per page, the page
	/// asked for, whether the page of the current record is to be shown instead, and whether the
	/// total page count is needed (for page index buttons), so parsing may not stop early.
	/// </summary>
	internal class GridPageInfo
	{
		private int pageSize;
		private int preferredVisiblePage;
		private bool ensureCurrentRecordVisible;
		private bool needTotalPagesInfo;

		public GridPageInfo(int pageSize, int preferredVisiblePage, bool ensureCurrentRecordVisible, bool needTotalPagesInfo)
		{
			this.pageSize = pageSize;
			this.preferredVisiblePage = preferredVisiblePage;
			this.ensureCurrentRecordVisible = ensureCurrentRecordVisible;
			this.needTotalPagesInfo = needTotalPagesInfo;
		}

		/// <summary>
		/// Rows counted per page.
		/// </summary>
		public int PageSize
		{
			get { return pageSize; }
		}

		/// <summary>
		/// The 1-based page asked for.
		/// </summary>
		public int PreferredVisiblePage
		{
			get { return preferredVisiblePage; }
		}

		public bool EnsureCurrentRecordVisible
		{
			get { return ensureCurrentRecordVisible; }
		}

		public bool NeedTotalPagesInfo
		{
			get { return needTotalPagesInfo; }
		}
	}
}
