using System.ComponentModel;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Specifies all the Tooltips of the ButtonBar to set
	/// </summary>
	public class ButtonTooltips : PropertiesCollection
	{
		#region private variables
		/// <summary>
		/// These constants serve as the defaults, the DefaultValue attributes and the comparison in
		/// each setter; the three uses must stay identical so that a default is never stored.
		/// </summary>
		private const string FIRSTROW = "First row";
		private const string PREVROW = "Previous row";
		private const string PREVPAGE = "Previous page";
		private const string CHPGSIZE = "Change page size";
		private const string PGSIZE = "Page size";
		private const string NXTROW = "Next row";
		private const string NXTPG = "Next page";
		private const string LSTROW = "Last row";
		private const string EDROW = "Edit row";
		private const string DELROW = "Delete row";
		private const string REF = "Refresh";
		private const string SAVCHANGES = "Save changes";
		private const string CANLCHANGES = "Cancel changes";
		private const string GOTOPAGE = "Go to page";
		private const string PGINDEX = "Page index";
		#endregion

		/// <summary>
		/// Unlike Images, any IPropertiesCollectionOwner works here because the tooltips do not
		/// depend on any path.
		/// </summary>
		internal ButtonTooltips(IPropertiesCollectionOwner Owner) : base(Owner){}

		#region Page
		
		/// <summary>
		/// The Tooltip to use as the first page button on the Tooltip.
		/// </summary>
		[NotifyParentProperty(true)]
		[Bindable(true)]
		[System.ComponentModel.DefaultValue(FIRSTROW)]
		public string FirstRow
		{
			get
			{
				object val = ViewState["FirstRow"];
				return val == null ? FIRSTROW : (string)val;
			}
			set
			{
				// A value equal to the default is stored as null, so the DefaultValue attribute
				// and view state agree and the default text is not written to the markup.
				ViewState["FirstRow"]	= (value !=	FIRSTROW) ? value : null;
				Changed();
			}
		}
		
		/// <summary>
		/// The Tooltip to use as the Row Previous button on the Tooltip. 
		///</summary>
		[NotifyParentProperty(true)]
		[Bindable(true)]
		[System.ComponentModel.DefaultValue(PREVROW)]
		public string PreviousRow
		{
			get
			{
				object val = ViewState["TitlePrevRow"];
				return val == null ? PREVROW : (string)val;
			}
			set
			{
				ViewState["TitlePrevRow"]	= (value !=	PREVROW) ? value : null;
				Changed();
			}
		}

		/// <summary>
		/// The Tooltip to use as the Page Previous button on the Tooltip. 
		///</summary>
		[NotifyParentProperty(true)]
		[Bindable(true)]
		[System.ComponentModel.DefaultValue(PREVPAGE)]
		public string PreviousPage
		{
			get
			{
				object val = ViewState["PrevPg"];
				return val == null ? PREVPAGE : (string)val;
			}
			set
			{
				ViewState["PrevPg"]	= (value !=	PREVPAGE) ? value : null;
				Changed();
			}
		}

		/// <summary>
		///  The Tooltip to use for the Change Page Size button 
		///</summary>
		[NotifyParentProperty(true)]
		[Bindable(true)]
		[System.ComponentModel.DefaultValue(CHPGSIZE)]
		public string ChangePageSize
		{
			get
			{
				object val = ViewState["TitleChPgSz"];
				return val == null ? CHPGSIZE : (string)val;
			}
			set
			{
				ViewState["TitleChPgSz"]	= (value !=	CHPGSIZE) ? value : null;
				Changed();
			}
		}

		/// <summary>
		///  The Tooltip to display when Page Size editing is enabled.
		///</summary>
		[NotifyParentProperty(true)]
		[Bindable(true)]
		[System.ComponentModel.DefaultValue(PGSIZE)]
		public string ChangePageSizeEdit
		{
			get
			{
				object val = ViewState["TitlePgSzEdit"];
				return val == null ? PGSIZE : (string)val;
			}
			set
			{
				ViewState["TitlePgSzEdit"]	= (value !=	PGSIZE) ? value : null;
				Changed();
			}
		}

		/// <summary>
		/// The Tooltip to use as the Next Row button on the Tooltip. 
		///</summary>	
		[NotifyParentProperty(true)]
		[Bindable(true)]
		[System.ComponentModel.DefaultValue(NXTROW)]
		public string NextRow
		{
			get
			{
				object val = ViewState["NextRow"];
				return val == null ? NXTROW : (string)val;
			}
			set
			{
				ViewState["NextRow"]  = (value !=	NXTROW) ? value : null;
				Changed();
			}
		}

		/// <summary>
		/// The Tooltip to use as the Page Next button on the Tooltip. 
		///</summary>	
		[NotifyParentProperty(true)]
		[Bindable(true)]
		[System.ComponentModel.DefaultValue(NXTPG)]
		public string NextPage
		{
			get
			{
				object val = ViewState["NextPg"];
				return val == null ? NXTPG : (string)val;
			}
			set
			{
				ViewState["NextPg"]  = (value !=	NXTPG) ? value : null;
				Changed();
			}
		}

		/// <summary>
		/// The Tooltip to use as the last page button on the Tooltip.
		///</summary>
		[NotifyParentProperty(true)]
		[Bindable(true)]
		[System.ComponentModel.DefaultValue(LSTROW)]
		public string LastRow
		{
			get
			{
				object val = ViewState["LastRow"];
				return val == null ? LSTROW : (string)val;
			}
			set
			{
				ViewState["LastRow"]  = (value !=	LSTROW) ? value : null;
				Changed();
			}
		}

		#endregion

		#region Toolbar

		/// <summary>
		/// The Tooltip to use as the Edit Row button on the Tooltip.
		///</summary>
		[NotifyParentProperty(true)]
		[Bindable(true)]
		[System.ComponentModel.DefaultValue(EDROW)]
		public string EditRow
		{
			get
			{
				object val = ViewState["EditRow"];
				return val == null ? EDROW : (string)val;
			}
			set
			{
				ViewState["EditRow"]  = (value !=	EDROW) ? value : null;
				Changed();
			}
		}

		/// <summary>
		/// The Tooltip to use as the Delete Row button on the Tooltip.
		///</summary>
		[NotifyParentProperty(true)]
		[Bindable(true)]
		[System.ComponentModel.DefaultValue(DELROW)]
		public string DeleteRow
		{
			get
			{
				object val = ViewState["DelRow"];
				return val == null ? DELROW : (string)val;
			}
			set
			{
				ViewState["DelRow"]  = (value !=	DELROW) ? value : null;
				Changed();
			}
		}


		/// <summary>
		/// The Tooltip to use as the Refresh Grid button on the Tooltip.
		///</summary>
		[NotifyParentProperty(true)]
		[Bindable(true)]
		[System.ComponentModel.DefaultValue(REF)]
		public string Refresh
		{
			get
			{
				// The constant REF doubles as the view state key, so changing the default text
				// also renames the key, and tooltips stored under the old key are lost.
				object val = ViewState[REF];
				return val == null ? REF : (string)val;
			}
			set
			{
				ViewState[REF]  = (value !=	REF) ? value : null;
				Changed();
			}
		}

		/// <summary>
		/// The Tooltip to use as the Save button on the Tooltip.
		///</summary>
		[NotifyParentProperty(true)]
		[Bindable(true)]
		[System.ComponentModel.DefaultValue(SAVCHANGES)]
		public string SaveChanges
		{
			get
			{
				object val = ViewState["SaveChng"];
				return val == null ? SAVCHANGES : (string)val;
			}
			set
			{
				ViewState["SaveChng"]  = (value !=	SAVCHANGES) ? value : null;
				Changed();
			}
		}

		/// <summary>
		/// The Tooltip to use as the Cancel button on the Tooltip.
		///</summary>
		[NotifyParentProperty(true)]
		[Bindable(true)]
		[System.ComponentModel.DefaultValue(CANLCHANGES)]
		public string CancelChanges
		{
			get
			{
				object val = ViewState["CancChng"];
				return val == null ? CANLCHANGES : (string)val;
			}
			set
			{
				ViewState["CancChng"]  = (value !=	CANLCHANGES) ? value : null;
				Changed();
			}
		}

		/// <summary>
		/// The Tooltip to use when Goto Page is not in edit mode (includes indicator).
		///</summary>
		[NotifyParentProperty(true)]
		[Bindable(true)]
		[System.ComponentModel.DefaultValue("Page")]
		public string PageIndex
		{
			get
			{
				object val = ViewState["PgInd"];
				// "Page" is a literal rather than a constant, and PGINDEX ("Page index") is the
				// default for GoToPageEdit, not for this property. The three "Page" strings here
				// must stay the same.
				return val == null ? "Page" : (string)val;
			}
			set
			{
				ViewState["PgInd"]  = (value !=	"Page") ? value : null;
				Changed();
			}
		}


		/// <summary>
		/// The Tooltip to use as the Goto Page button on the Tooltip.
		///</summary>
		[NotifyParentProperty(true)]
		[Bindable(true)]
		[System.ComponentModel.DefaultValue(GOTOPAGE)]
		public string GoToPage
		{
			get
			{
				object val = ViewState["GoToPg"];
				return val == null ? GOTOPAGE : (string)val;
			}
			set
			{
				ViewState["GoToPg"]  = (value !=	GOTOPAGE) ? value : null;
				Changed();
			}
		}

		/// <summary>
		/// The Tooltip to use when Goto Page is in edit mode
		///</summary>
		[NotifyParentProperty(true)]
		[Bindable(true)]
		[System.ComponentModel.DefaultValue(PGINDEX)]
		public string GoToPageEdit
		{
			get
			{
				object val = ViewState["GoToPgEdit"];
				return val == null ? PGINDEX : (string)val;
			}
			set
			{
				ViewState["GoToPgEdit"]  = (value !=	PGINDEX) ? value : null;
				Changed();
			}
		}
		#endregion
	}
}
