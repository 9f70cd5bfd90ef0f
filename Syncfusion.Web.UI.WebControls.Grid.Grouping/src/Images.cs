/*
 * Supplies image URLs for the grid's elements, all built from the owner's image folder. The
 * internal read-only images join Owner.GetResolvedImageFilesPath() to a fixed file name on every
 * read. Each public image property keeps a ViewState entry only when set to something other than
 * its default, which is Owner.ImageFilesPath plus a file name, and its getter falls back to that
 * default. A matching Get method swaps the unresolved folder for the resolved one, and each
 * ShouldSerialize and Reset pair follows the component-model naming pattern that designers use to
 * decide persistence and to restore defaults.
 */
using System.ComponentModel;
using Syncfusion.Web.UI.WebControls.Grid.Grouping.Design;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Specifies a link to a Single Image for each type of element in the GridGroupingControl.
	/// NOTE: The entire path must be specified(including protocol) for images
	/// not part of a web application (external images) because the resulting path to the images in such a case
	/// is interpreted as relative to the physical path of the web application.
	/// </summary>
	public class Images : PropertiesCollection 
	{
		/// <summary>
		/// Hands the owner to the base collection; every image path below is computed through the
		/// Owner property, which reads it back.
		/// </summary>
		internal Images(IImagePropertiesOwner Owner) : base(Owner)
		{}

		/// <summary>
		/// Re-types the base Owner so members here can reach ImageFilesPath and
		/// GetResolvedImageFilesPath.
		/// </summary>
		internal IImagePropertiesOwner Owner
		{
			get
			{
				return base.Owner as IImagePropertiesOwner;
			}
		}

		/// <summary>
		/// Read-only images like this have no setter or ViewState entry, so they track the resolved
		/// folder on every read. The folder is joined without a separator, so it must end with one:
		/// "img/" gives "img/dummy.gif", while "img" would give "imgdummy.gif".
		/// </summary>
		internal string Dummy
		{
			get
			{
				return Owner.GetResolvedImageFilesPath() + "dummy.gif";
			}
		}
		internal string EBCollapse
		{
			get
			{
				return Owner.GetResolvedImageFilesPath() + "Collapse.gif";
			}
		}
		internal string EBExpand
		{
			get
			{
				return Owner.GetResolvedImageFilesPath() + "Expand.gif";
			}
		}
		internal string SortAsc
		{
			get
			{
				return Owner.GetResolvedImageFilesPath() + "sortup.gif";
			}
		}
		internal string SortDesc
		{
			get
			{
				return Owner.GetResolvedImageFilesPath() + "sortdown.gif";
			}
		}
		/// <summary>
		/// Grouped and Ungrouped differ only in file name; both are recomputed per read, so a
		/// change to the owner's folder shows up at once.
		/// </summary>
		internal string Grouped
		{
			get
			{
				return Owner.GetResolvedImageFilesPath() + "group.gif";
			}
		}
		internal string Ungrouped
		{
			get
			{
				return Owner.GetResolvedImageFilesPath() + "ungroup.gif";
			}
		}
		internal string ArrowUp
		{
			get
			{
				return Owner.GetResolvedImageFilesPath() + "hintarrowup.gif";
			}
		}
		internal string ArrowDown
		{
			get
			{
				return Owner.GetResolvedImageFilesPath() + "hintarrowdown.gif";
			}
		}

		/// <summary>
		/// The image to display when showing indicators (Reserve space even when hidden).
		///</summary>
		[NotifyParentProperty(true)]
		[Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Bindable(true)]
		public string Indicator
		{
			get
			{
				// A missing or null entry means unset, and the default is computed from the
				// owner's current ImageFilesPath at read time, so changing ImageFilesPath moves
				// every unset image with it.
				object val = ViewState["Indicator"];
				return val == null ? Owner.ImageFilesPath + "Indicator.gif" : (string)val;
			}
			set
			{
				// A value equal to the default is stored as null, keeping ViewState free of
				// redundant entries. Example: with ImageFilesPath "img/", assigning
				// "img/Indicator.gif" stores null and reads back as that same string, while
				// "skins/dot.gif" is stored as given. Assigning null also stores null and reads
				// back as the default.
				ViewState["Indicator"] = (value != Owner.ImageFilesPath + "Indicator.gif") ? value : null;
				// Called on every assignment, including one that stores null or repeats the
				// current value.
				Changed();
			}
		}
		internal string GetIndicator()
		{
			string indicator = Indicator;
			// Replaces every occurrence of ImageFilesPath with the resolved folder, so a custom
			// URL without ImageFilesPath in it comes back unchanged. Example: ImageFilesPath
			// "img/" and a resolved folder "/site/img/" turn "img/Indicator.gif" into
			// "/site/img/Indicator.gif".
			indicator = indicator.Replace(Owner.ImageFilesPath, Owner.GetResolvedImageFilesPath());
			return indicator;
		}
		private bool ShouldSerializeIndicator()
		{
			// Compares the effective value rather than the raw ViewState entry, so an unset
			// property and one assigned the default both report false.
			if(Indicator == Owner.ImageFilesPath + "Indicator.gif")
				return false;
			
			return true;
			
		}
		private void ResetIndicator()
		{
			// Dropping the key makes the getter return the default again; unlike the setter, this
			// path does not call Changed.
			ViewState.Remove("Indicator");
		}
 

		#region Pager Images

		/// <summary>
		/// The image to use as the first page button on the ButtonBar. 
		///</summary>
		[NotifyParentProperty(true)]
		[Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Bindable(true)]
		public string BtnFirst
		{
			get
			{
				// The ViewState key matches the property name, and ResetBtnFirst removes that same
				// key.
				object val = ViewState["BtnFirst"];
				return val == null ? Owner.ImageFilesPath + "btnFirst.gif" : (string)val;
			}
			set
			{
				// The default check is an exact, case-sensitive string match: with ImageFilesPath
				// "img/", "img/BtnFirst.gif" differs from "img/btnFirst.gif" and is stored as an
				// override.
				ViewState["BtnFirst"] = (value != Owner.ImageFilesPath + "btnFirst.gif") ? value : null;
				Changed();
			}
		}
		internal string GetBtnFirst()
		{
			string Btnfirst = BtnFirst;
			// When nothing is stored, this yields the resolved folder followed by btnFirst.gif.
			Btnfirst = Btnfirst.Replace(Owner.ImageFilesPath, Owner.GetResolvedImageFilesPath());
			return Btnfirst;
		}
		private bool ShouldSerializeBtnFirst()
		{
			// True only when the effective value differs from ImageFilesPath + "btnFirst.gif".
			if(BtnFirst == Owner.ImageFilesPath + "btnFirst.gif")
				return false;
			
			return true;
			
		}
		private void ResetBtnFirst()
		{
			ViewState.Remove("BtnFirst");
		}

		#region Page
		/// <summary>
		/// The image to use as the Page Previous button on the ButtonBar. 
		///</summary>
		[NotifyParentProperty(true)]
		[Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Bindable(true)]
		public string BtnPrevPage
		{
			get
			{
				object val = ViewState["BtnPrevPage"];
				// The default file is spelled btnPrevpage.gif here, in the setter and in
				// ShouldSerializeBtnPrevPage; all three must agree for a default value to be
				// recognised as unset.
				return val == null ? Owner.ImageFilesPath + "btnPrevpage.gif" : (string)val;
			}
			set
			{
				ViewState["BtnPrevPage"] = (value != Owner.ImageFilesPath + "btnPrevpage.gif") ? value : null;
				Changed();
			}
		}
		internal string GetBtnPrevPage()
		{
			string BtnPrevpage = BtnPrevPage;
			BtnPrevpage = BtnPrevpage.Replace(Owner.ImageFilesPath, Owner.GetResolvedImageFilesPath());
			return BtnPrevpage;
		}
		private bool ShouldSerializeBtnPrevPage()
		{
			if(BtnPrevPage == Owner.ImageFilesPath + "btnPrevpage.gif")
				return false;
			
			return true;
			
		}
		private void ResetBtnPrevPage()
		{
			ViewState.Remove("BtnPrevPage");
		}

		/// <summary>
		/// The image to use as the Row Previous button on the ButtonBar. 
		///</summary>
		[NotifyParentProperty(true)]
		[Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Bindable(true)]
		public string BtnPrev
		{
			get
			{
				// Row-level previous image, kept under its own "BtnPrev" key apart from
				// BtnPrevPage.
				object val = ViewState["BtnPrev"];
				return val == null ? Owner.ImageFilesPath + "btnPrev.gif" : (string)val;
			}
			set
			{
				ViewState["BtnPrev"] = (value != Owner.ImageFilesPath + "btnPrev.gif") ? value : null;
				Changed();
			}
		}
		internal string GetBtnPrev()
		{
			// The local variable shadows the property, so the property is read through this.
			string BtnPrev = this.BtnPrev;
			BtnPrev = BtnPrev.Replace(Owner.ImageFilesPath, Owner.GetResolvedImageFilesPath());
			return BtnPrev;
		}
		private bool ShouldSerializeBtnPrev()
		{
			if(BtnPrev == Owner.ImageFilesPath + "btnPrev.gif")
				return false;
			
			return true;
			
		}
		private void ResetBtnPrev()
		{
			ViewState.Remove("BtnPrev");
		}

		/// <summary>
		/// The image to use for the Change Page Size button 
		///</summary>
		[NotifyParentProperty(true)]
		[Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Bindable(true)]
		public string BtnChPS
		{
			get
			{
				object val = ViewState["BtnChPS"];
				// The default file btnPgsize.gif does not follow the property name, so a rename
				// must be made in the getter, setter and ShouldSerializeBtnChPS together.
				return val == null ? Owner.ImageFilesPath + "btnPgsize.gif" : (string)val;
			}
			set
			{
				ViewState["BtnChPS"] = (value != Owner.ImageFilesPath + "btnPgsize.gif") ? value : null;
				Changed();
			}
		}
		internal string GetBtnChPS()
		{
			string BtnChPS = this.BtnChPS;
			BtnChPS = BtnChPS.Replace(Owner.ImageFilesPath, Owner.GetResolvedImageFilesPath());
			return BtnChPS;
		}
		private bool ShouldSerializeBtnChPS()
		{
			// An override equal to the page-size default is never stored, so this is false both
			// when unset and when explicitly set to the default.
			if(BtnChPS == Owner.ImageFilesPath + "btnPgsize.gif")
				return false;
			
			return true;			
		}
		private void ResetBtnChPS()
		{
			ViewState.Remove("BtnChPS");
		}

		/// <summary>
		/// The image to use as the Next Row button on the ButtonBar. 
		///</summary>
		[NotifyParentProperty(true)]
		[Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Bindable(true)]
		public string BtnNext
		{
			get
			{
				// Example: with ImageFilesPath "img/" and nothing stored, this returns
				// "img/btnNext.gif".
				object val = ViewState["BtnNext"];
				return val == null ? Owner.ImageFilesPath + "btnNext.gif" : (string)val;
			}
			set
			{
				// Assigning "img/btnNext.gif" under that same folder clears the override instead
				// of storing it.
				ViewState["BtnNext"] = (value != Owner.ImageFilesPath + "btnNext.gif") ? value : null;
				Changed();
			}
		}
		internal string GetBtnNext()
		{
			string BtnNext = this.BtnNext;
			BtnNext = BtnNext.Replace(Owner.ImageFilesPath, Owner.GetResolvedImageFilesPath());
			return BtnNext;
		}
		private bool ShouldSerializeBtnNext()
		{
			if(BtnNext == Owner.ImageFilesPath + "btnNext.gif")
				return false;
			
			return true;
			
		}
		private void ResetBtnNext()
		{
			ViewState.Remove("BtnNext");
		}

		/// <summary>
		/// The image to use as the Page Next button on the ButtonBar. 
		///</summary>
		[NotifyParentProperty(true)]
		[Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Bindable(true)]	
		public string BtnNextPage
		{
			get
			{
				object val = ViewState["BtnNextPage"];
				// The default btnNextpage.gif mirrors the lower-case "page" spelling used by
				// BtnPrevPage.
				return val == null ? Owner.ImageFilesPath + "btnNextpage.gif" : (string)val;
			}
			set
			{
				ViewState["BtnNextPage"] = (value != Owner.ImageFilesPath + "btnNextpage.gif") ? value : null;
				Changed();
			}
		}
		internal string GetBtnNextPage()
		{
			string BtnNextpage = BtnNextPage;
			// The replacement runs on the stored override too, so an override placed under
			// ImageFilesPath also moves to the resolved folder.
			BtnNextpage = BtnNextpage.Replace(Owner.ImageFilesPath, Owner.GetResolvedImageFilesPath());
			return BtnNextpage;
		}
		private bool ShouldSerializeBtnNextPage()
		{
			if(BtnNextPage == Owner.ImageFilesPath + "btnNextpage.gif")
				return false;
			
			return true;
			
		}
		private void ResetBtnNextPage()
		{
			ViewState.Remove("BtnNextPage");
		}

		/// <summary>
		/// The image to use as the last page button on the ButtonBar.
		///</summary>
		[NotifyParentProperty(true)]
		[Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Bindable(true)]
		public string BtnLast
		{
			get
			{
				object val = ViewState["BtnLast"];
				// Reads the "BtnLast" key; a null entry falls back to btnLast.gif under
				// ImageFilesPath.
				return val == null ? Owner.ImageFilesPath + "btnLast.gif" : (string)val;
			}
			set
			{
				ViewState["BtnLast"] = (value != Owner.ImageFilesPath + "btnLast.gif") ? value : null;
				Changed();
			}
		}
		internal string GetBtnLast()
		{
			string BtnLast = this.BtnLast;
			// Example: a stored "img/custom/last.gif" with ImageFilesPath "img/" and a resolved
			// folder "/site/img/" becomes "/site/img/custom/last.gif".
			BtnLast = BtnLast.Replace(Owner.ImageFilesPath, Owner.GetResolvedImageFilesPath());
			return BtnLast;
		}
		private bool ShouldSerializeBtnLast()
		{
			if(BtnLast == Owner.ImageFilesPath + "btnLast.gif")
				return false;
			
			return true;
			
		}
		private void ResetBtnLast()
		{
			ViewState.Remove("BtnLast");
		}
		#endregion

		#region Toolbar


		
		/// <summary>
		/// The image to use as the New button on the ButtonBar.
		///</summary>
		[NotifyParentProperty(true)]
		[Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Bindable(true)]
		public string NewRow
		{
			// Lacks the Btn prefix of its neighbours, but follows the same default, override and
			// reset rules under the "NewRow" key.
			get
			{
				object val = ViewState["NewRow"];
				return val == null ? Owner.ImageFilesPath + "newRow.gif" : (string)val;
			}
			set
			{
				ViewState["NewRow"] = (value != Owner.ImageFilesPath + "newRow.gif") ? value : null;
				Changed();
			}
		}
		internal string GetNewRow()
		{
			// The local named NewRow shadows the property, hence the this qualifier.
			string NewRow = this.NewRow;
			NewRow = NewRow.Replace(Owner.ImageFilesPath, Owner.GetResolvedImageFilesPath());
			return NewRow;
		}
		private bool ShouldSerializeNewRow()
		{
			if(NewRow == Owner.ImageFilesPath + "newRow.gif")
				return false;
			
			return true;
			
		}
		private void ResetNewRow()
		{
			ViewState.Remove("NewRow");
		}

		/// <summary>
		/// The image to use as the Edit Row button on the ButtonBar.
		///</summary>
		[NotifyParentProperty(true)]
		[Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Bindable(true)]
		public string BtnEdit
		{
			get
			{
				object val = ViewState["BtnEdit"];
				// The default btnEdit.gif is resolved against the owner's folder only at read
				// time, not when it is assigned.
				return val == null ? Owner.ImageFilesPath + "btnEdit.gif" : (string)val;
			}
			set
			{
				ViewState["BtnEdit"] = (value != Owner.ImageFilesPath + "btnEdit.gif") ? value : null;
				Changed();
			}
		}
		internal string GetBtnEdit()
		{
			string BtnEdit = this.BtnEdit;
			BtnEdit = BtnEdit.Replace(Owner.ImageFilesPath, Owner.GetResolvedImageFilesPath());
			return BtnEdit;
		}
		private bool ShouldSerializeBtnEdit()
		{
			// Lets a designer skip this property when it still matches ImageFilesPath +
			// "btnEdit.gif".
			if(BtnEdit == Owner.ImageFilesPath + "btnEdit.gif")
				return false;
			
			return true;
			
		}
		private void ResetBtnEdit()
		{
			ViewState.Remove("BtnEdit");
		}

		/// <summary>
		/// The image to use as the Delete Row button on the ButtonBar.
		///</summary>
		[NotifyParentProperty(true)]
		[Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Bindable(true)]
		public string BtnDel
		{
			get
			{
				object val = ViewState["BtnDel"];
				// The "BtnDel" key is shared with ResetBtnDel; both must change together.
				return val == null ? Owner.ImageFilesPath + "btnDel.gif" : (string)val;
			}
			set
			{
				ViewState["BtnDel"] = (value != Owner.ImageFilesPath + "btnDel.gif") ? value : null;
				Changed();
			}
		}
		internal string GetBtnDel()
		{
			string BtnDel = this.BtnDel;
			// Without an override this gives the resolved folder plus btnDel.gif.
			BtnDel = BtnDel.Replace(Owner.ImageFilesPath, Owner.GetResolvedImageFilesPath());
			return BtnDel;
		}
		private bool ShouldSerializeBtnDel()
		{
			if(BtnDel == Owner.ImageFilesPath + "btnDel.gif")
				return false;
			
			return true;
			
		}
		private void ResetBtnDel()
		{
			ViewState.Remove("BtnDel");
		}

		/// <summary>
		/// The image to use as the Refresh Grid button on the ButtonBar.
		///</summary>
		[NotifyParentProperty(true)]
		[Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Bindable(true)]
		public string BtnRefresh
		{
			get
			{
				object val = ViewState["BtnRefresh"];
				// Falls back to btnRefresh.gif under ImageFilesPath whenever the entry is absent
				// or null.
				return val == null ? Owner.ImageFilesPath + "btnRefresh.gif" : (string)val;
			}
			set
			{
				ViewState["BtnRefresh"] = (value != Owner.ImageFilesPath + "btnRefresh.gif") ? value : null;
				Changed();
			}
		}
		internal string GetBtnRefresh()
		{
			string BtnRefresh = this.BtnRefresh;
			BtnRefresh = BtnRefresh.Replace(Owner.ImageFilesPath, Owner.GetResolvedImageFilesPath());
			return BtnRefresh;
		}
		private bool ShouldSerializeBtnRefresh()
		{
			// A value that differs from the default only in letter case still counts as changed
			// here.
			if(BtnRefresh == Owner.ImageFilesPath + "btnRefresh.gif")
				return false;
			
			return true;
			
		}
		private void ResetBtnRefresh()
		{
			ViewState.Remove("BtnRefresh");
		}

		/// <summary>
		/// The image to use as the Save button on the ButtonBar.
		///</summary>
		[NotifyParentProperty(true)]
		[Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Bindable(true)]
		public string BtnSave
		{
			get
			{
				object val = ViewState["BtnSave"];
				// The "BtnSave" key holds only a non-default override; the default itself is never
				// written to ViewState.
				return val == null ? Owner.ImageFilesPath + "btnSave.gif" : (string)val;
			}
			set
			{
				ViewState["BtnSave"] = (value != Owner.ImageFilesPath + "btnSave.gif") ? value : null;
				Changed();
			}
		}
		internal string GetBtnSave()
		{
			string BtnSave = this.BtnSave;
			// Output is meant for runtime rendering, while the BtnSave property keeps the
			// unresolved designer-facing form.
			BtnSave = BtnSave.Replace(Owner.ImageFilesPath, Owner.GetResolvedImageFilesPath());
			return BtnSave;
		}
		private bool ShouldSerializeBtnSave()
		{
			if(BtnSave == Owner.ImageFilesPath + "btnSave.gif")
				return false;
			
			return true;
			
        }
		private void ResetBtnSave()
		{
			ViewState.Remove("BtnSave");
		}

		/// <summary>
		/// The image to use as the Cancel button on the ButtonBar.
		///</summary>
		[NotifyParentProperty(true)]
		[Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Bindable(true)]
		public string BtnCancel
		{
			get
			{
				object val = ViewState["BtnCancel"];
				// Reads the "BtnCancel" override, or btnCancel.gif under ImageFilesPath when none
				// is stored.
				return val == null ? Owner.ImageFilesPath + "btnCancel.gif" : (string)val;
			}
			set
			{
				ViewState["BtnCancel"] = (value != Owner.ImageFilesPath + "btnCancel.gif") ? value : null;
				Changed();
			}
		}
		internal string GetBtnCancel()
		{
			string BtnCancel = this.BtnCancel;
			BtnCancel = BtnCancel.Replace(Owner.ImageFilesPath, Owner.GetResolvedImageFilesPath());
			return BtnCancel;
		}
		private bool ShouldSerializeBtnCancel()
		{
			// False for the default path, so Reset and the absence of persistence line up.
			if(BtnCancel == Owner.ImageFilesPath + "btnCancel.gif")
				return false;
			
			return true;
			
		}
		private void ResetBtnCancel()
		{
			ViewState.Remove("BtnCancel");
		}


		/// <summary>
		/// The image to use as the Goto Page button on the ButtonBar.
		///</summary>
		[NotifyParentProperty(true)]
		[Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Bindable(true)]
		public string BtnGoToPage
		{
			get
			{
				// The ViewState key "ImgBBGoToPg" differs from the property name, so the setter
				// and ResetBtnGoToPage must use that exact key or reset would leave an override in
				// place.
				object val = ViewState["ImgBBGoToPg"];
				return val == null ? Owner.ImageFilesPath + "btnGotopage.gif" : (string)val;
			}
			set
			{
				// With ImageFilesPath "img/", assigning "img/btnGotopage.gif" stores null; any
				// other string is kept under "ImgBBGoToPg".
				ViewState["ImgBBGoToPg"] = (value != Owner.ImageFilesPath + "btnGotopage.gif") ? value : null;
				Changed();
			}
		}
		internal string GetBtnGoToPage()
		{
			string BtnGotoPage = this.BtnGoToPage;
			// Only occurrences of ImageFilesPath are rewritten; an absolute URL is returned as it
			// was.
			BtnGotoPage = BtnGotoPage.Replace(Owner.ImageFilesPath, Owner.GetResolvedImageFilesPath());
			return BtnGotoPage;
		}
		private bool ShouldSerializeBtnGoToPage()
		{
			if(BtnGoToPage == Owner.ImageFilesPath + "btnGotopage.gif")
				return false;
			
			return true;
			
		}
		private void ResetBtnGoToPage()
		{
			// Must stay in step with the "ImgBBGoToPg" key used by the getter and setter.
			ViewState.Remove("ImgBBGoToPg");
		}
		#endregion
		#endregion
	}
}
