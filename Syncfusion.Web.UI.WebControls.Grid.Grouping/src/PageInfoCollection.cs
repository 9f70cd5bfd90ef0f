/*
 * Splits the grid's display rows, fed in order, into a chain of fixed-size PageInfo pages, and
 * repeats the header rows of still-open groups at the top of each new page. Open groups form a
 * stack, each with its own GroupHeaderInfo. BeginGroup and EndGroup must come in matched nested
 * pairs, with AddRecord, AddElement and AddTrailingElement called between them and EndParsing
 * called last. Along the way it notes the page holding the table's current element, picks the page
 * to show, and adds a showing-range suffix to group captions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    class PageInfoCollection
    {
        private PageInfo _currentPageInfo;
        private PageInfo _firstPage;

        private          GridPageInfo gpi;
        /// <summary>
        /// Creates the first page lazily, and a new one whenever the newest page reports
        /// EndOfPageReached, so even a plain read can advance the chain.
        /// </summary>
        private PageInfo CurrentPageInfo
        {
            get
            {
                if (_currentPageInfo == null || _currentPageInfo.EndOfPageReached)
                {
                    CreateNewPage();
                    if (_firstPage == null)
                    {
                        _firstPage = _currentPageInfo;
                    }
                }
                return _currentPageInfo;
            }
        }


        /// <summary>
        /// A value of -1 means no page was chosen here, and the getter then falls back to
        /// gpi.PreferredVisiblePage.
        /// </summary>
        private int _suggestedVisiblePage = -1;

        public int            SuggestedVisiblePage {
            get
            {
                if (_suggestedVisiblePage == -1)
                {
                    return gpi.PreferredVisiblePage;
                }
                return _suggestedVisiblePage;
            }
            set
            {
                _suggestedVisiblePage = value;
            }
        }
        private int         currentRecordPage = -1;

        ArrayList groupContexts = new ArrayList();
        /// <summary>
        /// Maps each open group to its GroupHeaderInfo from BeginGroup until EndGroup.
        /// </summary>
        Hashtable groupVsGroupHeaders = new Hashtable();

        public PageInfoCollection(GridPageInfo gpi)
        {
            this.gpi = gpi;
        }

        /// <summary>
        /// Reading CurrentPageInfo here can open one more page after a full last page, and a page
        /// whose TopRow is -1 is dropped by stepping back. For example, with preferred page 5, only
        /// 3 pages and no explicit choice, page 3 becomes the page to show.
        /// </summary>
        public void EndParsing()
        {
            if (CurrentPageInfo.TopRow == -1)
            {
                _currentPageInfo = _currentPageInfo.PrevPage;
                if (_currentPageInfo.Page < SuggestedVisiblePage)
                {
                    SuggestedVisiblePage = _currentPageInfo.Page;
                }
            }
            else if (_suggestedVisiblePage == -1 && 
                      _currentPageInfo.Page < gpi.PreferredVisiblePage)
            {
                SuggestedVisiblePage = _currentPageInfo.Page;
            }
        }

        public PageInfo VisiblePage
        {
            get
            {
                return this[SuggestedVisiblePage];
            }

        }
        public bool IsCurrentPageFilled()
        {
            return _currentPageInfo.EndOfPageReached ;
        }

        /// <summary>
        /// True once parsing has moved past the page to show, or has reached it and filled it.
        /// </summary>
        private bool IsCurrentVisiblePageFilled()
        {
            if (_currentPageInfo.Page > SuggestedVisiblePage || 
                (_currentPageInfo.Page == SuggestedVisiblePage && _currentPageInfo.EndOfPageReached))
            {
                return true;
            }
            return false;
        }

        public int LastPage
        {
            get
            {
                return _currentPageInfo.Page;
            }
        }

        public int CurrentRecordPage
        {
            get
            {
                return currentRecordPage;
            }
        }
        /// <summary>
        /// True only when the page to show is complete, the current element's page is known, and
        /// total page information is not needed.
        /// </summary>
        public bool HasGeneratedEnoughPages()
        {
            return IsCurrentVisiblePageFilled() &&
                (CurrentRecordPage != -1) &&
                !gpi.NeedTotalPagesInfo;
        }

        /// <summary>
        /// Walks NextPage links from the first page, numbered from 1. Index 3 follows two links,
        /// and any index of 1 or less gives the first page.
        /// </summary>
        private PageInfo this[int i]
        {
            get
            {
                PageInfo pi = _firstPage;
                for (; i > 1; i--)
                {
                    pi = pi.NextPage;
                }
                return pi;
            }
        }

        private Group CurrentGroup
        {
            get
            {
                if (groupContexts.Count == 0)
                    return null;
                return groupContexts[groupContexts.Count - 1] as Group;
            }
        }
        private GroupHeaderInfo CurrentGroupHeaderInfo
        {
            get
            {
                if (CurrentGroup == null)
                    return null;
                return groupVsGroupHeaders[CurrentGroup] as GroupHeaderInfo;
            }

        }

        public void BeginGroup(Group group, Element e, int index)
        {
            // A nested group counts as content of its parent, so the parent's headers are kept
            // when the parent ends.
            if (CurrentGroupHeaderInfo != null)
            {
                CurrentGroupHeaderInfo.ChildRecordSeen = true;
            }

            // This must come before the push, because a page created afterwards would replay this
            // group's headers before its GroupHeaderInfo exists.
            PageInfo currentPage = CurrentPageInfo; //to ensure we have a valid page before adding to it 
            
            groupContexts.Add(group);
            
            if (e != null)
            {
                groupVsGroupHeaders[group] = new GroupHeaderInfo(e as GridCaptionRow);
                CurrentGroupHeaderInfo.groupHeaders.Add(e);


                AddToPage(e, index);
            }
            else
            {
                //for invisible grids, we dont have group header, so use some dummy info
                groupVsGroupHeaders[group] = new GroupHeaderInfo(null);
            }
        }


        /// <summary>
        /// Throws ArgumentException, before changing anything, unless group is the innermost open
        /// group.
        /// </summary>
        public void EndGroup(Group group)
        {
            if (groupContexts.Count == 0 || groupContexts[groupContexts.Count - 1] != group)
            {
                throw new ArgumentException("Improper use of BeginGroup and EndGroup calls. They should be called in sync.");
            }

            GroupHeaderInfo  currentGroupHeader = CurrentGroupHeaderInfo;


            // No record followed the headers since the group began or since the last page break,
            // so the page takes back as many header rows as this group registered.
            if (!currentGroupHeader.ChildRecordSeen)
            {
                //we can remove the child group headers
                CurrentPageInfo.RemoveGroupHeadersInPage(currentGroupHeader.groupHeaders.Count);
            }
            else if ((_suggestedVisiblePage == -1 && 
                         _currentPageInfo.Page < gpi.PreferredVisiblePage) ||
                        CurrentPageInfo.Page == SuggestedVisiblePage)
            {
                // Only a group that continues from an earlier page, whose first child on this page
                // is past its first child overall, gets a range caption, and only if it has a
                // caption row.
                if (currentGroupHeader.TopVisibleChild > 1 && currentGroupHeader.CaptionRow != null)
                {
                    UpdateGroupCaption(currentGroupHeader, currentGroupHeader.CaptionRow);
                }
            }

            // PagingCaptionText is set only where CaptionRow is non-null, so the caption row is
            // available to reach the owning group, whose caption text gets the suffix appended.
            if (currentGroupHeader.PagingCaptionText != string.Empty)
            {
                CaptionSection captionSection = (CaptionSection)currentGroupHeader.CaptionRow.ParentSection;
                IGridGroupOptionsSource source = captionSection.ParentGroup as IGridGroupOptionsSource;
                if (source != null)
                {
                    source.GroupOptions.CaptionText += currentGroupHeader.PagingCaptionText;
                }
            }

            groupContexts.RemoveAt(groupContexts.Count - 1);
            groupVsGroupHeaders.Remove(group);

            
        }

        /// <summary>
        /// Counts the record as a child of every open group, from outer to inner, then places it as
        /// a non-header row.
        /// </summary>
        public void AddRecord(Element e, int index)
        {
            foreach (Group  group in groupContexts)
            {
                GroupHeaderInfo info = groupVsGroupHeaders[group] as GroupHeaderInfo;

                info.NewRecordAdded();
            }
            AddElement(e, index, true);
        }

        /// <summary>
        /// Extends the current page's last row without going through CurrentPageInfo, so it never
        /// opens a new page or runs end-of-page handling.
        /// </summary>
        public void AddTrailingElement(Element e, int index)
        {


            _currentPageInfo.SetNewLastVisibleRow(index, false);

        }

        /// <summary>
        /// A group must be open, because the header lookup is keyed by CurrentGroup.
        /// </summary>
        public void AddElement(Element e, int index, bool isRecordsTrailingElement)
        {
            GroupHeaderInfo currentGroupHeader = groupVsGroupHeaders[CurrentGroup] as GroupHeaderInfo;

            // Rows met before the group's first record, other than summaries and captions, become
            // headers that are replayed on later pages. The first other row marks every open group
            // as having content.
            if (e.Kind != DisplayElementKind.Summary &&
                 e.Kind != DisplayElementKind.Caption  &&
                 !isRecordsTrailingElement  &&
                  !currentGroupHeader.ChildRecordSeen)
            {
                currentGroupHeader.groupHeaders.Add(e);
            }
            else if (!currentGroupHeader.ChildRecordSeen)
            {
                SetRecordSeenOnAllGroups();
            }

            AddToPage(e, index);
        }

        private void SetRecordSeenOnAllGroups()
        {
            foreach (Group group in groupContexts)
            {
                GroupHeaderInfo info = groupVsGroupHeaders[group] as GroupHeaderInfo;
                info.ChildRecordSeen = true;
            }
        }

        /// <summary>
        /// Notes the page when e belongs to the table's current element, either directly or through
        /// its group or record. A first hit is kept unless a later hit lands on the preferred page.
        /// </summary>
        private void CheckIsCurrentRecord(Element e)
        {
            if (e.ParentElement == e.ParentTable.CurrentElement ||
                 e.ParentGroup == e.ParentTable.CurrentElement ||
                 e.ParentRecord == e.ParentTable.CurrentElement)
            {
                if (currentRecordPage == -1 || CurrentPageInfo.Page == gpi.PreferredVisiblePage)
                {
                    currentRecordPage = CurrentPageInfo.Page;
                    // With EnsureCurrentRecordVisible set, the page of a Record hit, or of any hit
                    // on the preferred page, becomes the page to show.
                    if (gpi.EnsureCurrentRecordVisible)
                    {
                        if (e.Kind == DisplayElementKind.Record ||
                             gpi.PreferredVisiblePage == currentRecordPage)
                        {
                            SuggestedVisiblePage = currentRecordPage;
                        }
                    }
                }
            }
        }

        private void AddToPage(Element e, int index)
        {
            CheckIsCurrentRecord(e);
            CurrentPageInfo.SetNewLastVisibleRow(index,
                                           e.Kind != DisplayElementKind.ColumnHeader);
            // A filled page closes out the group ranges at once, and the next CurrentPageInfo read
            // starts the next page.
            if (_currentPageInfo.EndOfPageReached)
            {
                OnEndOfPageReached(e);
            }
        }

        private class GroupHeaderInfo
        {
            /// <summary>
            /// Set once a record or nested group follows the headers, and cleared at each page
            /// break so that EndGroup can drop an empty continuation.
            /// </summary>
            public bool ChildRecordSeen;

            private GridCaptionRow captionElement;
            /// <summary>
            /// Count of the group's records so far; it is never reset, so ordinals continue across
            /// pages.
            /// </summary>
            private int childrenAdded;
            public ArrayList groupHeaders = new ArrayList();
            private string pagingCaptionText = string.Empty;

            public GroupHeaderInfo(GridCaptionRow captionElement)
            {
                this.captionElement = captionElement;
            }

            public string PagingCaptionText
            {
                get { return pagingCaptionText; }
                set { pagingCaptionText = value; }
            }

            public GridCaptionRow CaptionRow
            {
                get
                {
                    return captionElement;
                }
            }

            private int topVisibleChild = -1;
            private int bottomVisibleChild = -1;

            public int TopVisibleChild
            {
                get { return topVisibleChild; }
            }

            public int BottomVisibleChild
            {
                get { return bottomVisibleChild; }
            }

            /// <summary>
            /// For example, after 10 records and a page-break reset, the next record sets
            /// childrenAdded, TopVisibleChild and BottomVisibleChild to 11, and nine more records
            /// move only the bottom, to 20.
            /// </summary>
            public void NewRecordAdded()
            {
                childrenAdded++;
                if (topVisibleChild == -1)
                {
                    topVisibleChild = childrenAdded;
                }
                bottomVisibleChild = childrenAdded;
            }

            public void ResetVisibleChildren()
            {
                topVisibleChild = -1;
                bottomVisibleChild = -1;
            }
        }

        /// <summary>
        /// For every open group, writes the range caption if the filled page is the page to show,
        /// then resets the range and ChildRecordSeen for the next page.
        /// </summary>
        private void OnEndOfPageReached(Element e)
        {

                foreach (Group  group in groupContexts)
                {
                    GroupHeaderInfo  info = groupVsGroupHeaders[group] as GroupHeaderInfo;

                    if (SuggestedVisiblePage == _currentPageInfo.Page &&
                         info.CaptionRow != null)
                    {
                        UpdateGroupCaption(info, info.CaptionRow);
                    }
                    info.ResetVisibleChildren();

                    info.ChildRecordSeen = false;
                }
        }

        /// <summary>
        /// For example, a top of 11 and a bottom of 20 give " (Showing 11 to 20) ", and if either
        /// value is -1, both show as 0.
        /// </summary>
        private void UpdateGroupCaption(GroupHeaderInfo  ghi, GridCaptionRow gcr)
        {
            
            int firstChildOnPage = ghi.TopVisibleChild;
            int lastChildOnPage = ghi.BottomVisibleChild;
            if (firstChildOnPage == -1 || lastChildOnPage == -1)
            {
                firstChildOnPage = 0;
                lastChildOnPage = 0;
            }
            ghi.PagingCaptionText = String.Format(" (Showing {0} to {1}) ",firstChildOnPage , lastChildOnPage);
        }

        private void CreateNewPage()
        {
            _currentPageInfo = new PageInfo(_currentPageInfo, gpi.PageSize);
            AddAllPartialGroupHeadersToCurrentPage();
        }

        /// <summary>
        /// Writes through the field because the page is still being built. Each replayed header is
        /// also checked for the current element, outer groups first.
        /// </summary>
        private void AddAllPartialGroupHeadersToCurrentPage()
        {
            foreach (Group group in groupContexts)
            {
                GroupHeaderInfo info = groupVsGroupHeaders[group] as GroupHeaderInfo;

                ArrayList headers = info.groupHeaders;
                foreach(Element ele in headers)
                {
                    CheckIsCurrentRecord(ele);
                    _currentPageInfo.AddGroupHeader(ele);
                }
            }
        }
    }
}
