using System.Collections;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// One page of rendered rows, linked to the pages before and after it. TopRow and BottomRow
	/// are the inclusive display element indexes the page shows; GroupHeaders are the headers of
	/// groups begun on an earlier page, drawn again above the rows. Only rows added as counted
	/// fill the page: column headers, trailing elements and repeated headers do not.
	/// </summary>
	internal class PageInfo
	{
		private PageInfo prevPage;
		private PageInfo nextPage;
		private int page;
		private int pageSize;
		private int topRow = -1;
		private int bottomRow = -1;
		private int rowCount;
		private ArrayList groupHeaders = new ArrayList();

		/// <summary>
		/// Creates the page after prevPage (or page 1 when prevPage is null) and links it there.
		/// </summary>
		public PageInfo(PageInfo prevPage, int pageSize)
		{
			this.prevPage = prevPage;
			this.pageSize = pageSize;
			if (prevPage == null)
				page = 1;
			else
			{
				page = prevPage.page + 1;
				prevPage.nextPage = this;
			}
		}

		public PageInfo PrevPage
		{
			get { return prevPage; }
		}

		public PageInfo NextPage
		{
			get { return nextPage; }
		}

		/// <summary>
		/// The 1-based page number.
		/// </summary>
		public int Page
		{
			get { return page; }
		}

		/// <summary>
		/// The first display element index of the page; -1 while the page has no row.
		/// </summary>
		public int TopRow
		{
			get { return topRow; }
		}

		public int BottomRow
		{
			get { return bottomRow; }
		}

		public ArrayList GroupHeaders
		{
			get { return groupHeaders; }
		}

		/// <summary>
		/// True once the page holds as many counted rows as the page size.
		/// </summary>
		public bool EndOfPageReached
		{
			get { return rowCount >= pageSize; }
		}

		/// <summary>
		/// Extends the page to the row at index; countRow tells whether it fills a place.
		/// </summary>
		public void SetNewLastVisibleRow(int index, bool countRow)
		{
			if (topRow == -1)
				topRow = index;
			bottomRow = index;
			if (countRow)
				rowCount++;
		}

		public void AddGroupHeader(Element groupHeader)
		{
			groupHeaders.Add(groupHeader);
		}

		/// <summary>
		/// Takes the last count repeated group headers off the page again, those of a group that
		/// showed nothing more on it.
		/// </summary>
		public void RemoveGroupHeadersInPage(int count)
		{
			if (count > groupHeaders.Count)
				count = groupHeaders.Count;
			groupHeaders.RemoveRange(groupHeaders.Count - count, count);
		}
	}
}
