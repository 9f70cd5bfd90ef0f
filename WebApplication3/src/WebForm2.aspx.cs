/*
 * Shows the result of a stored procedure in a read-only grouping grid, and lists the SUBJECT
 * values of selected rows when a button is clicked. The constructor wires Page_Init and Page_Load.
 * On each load, GetData pulls the first table through clsDatabase and the grid is bound to it.
 * InitGrid then applies the fixed look and options, and RefreshGrid fits the page size to the row
 * count and enables column filters. The grid and button live in private fields behind virtual
 * properties, and the button property keeps its Click handler attached to whichever button it
 * currently holds.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Syncfusion.Grouping;
using Syncfusion.Web.UI.WebControls.Grid.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace WebApplication3
{
	public class WebForm2 : System.Web.UI.Page
	{
		private object designerPlaceholderDeclaration;
 
        /// <summary>
        /// Reads and replaces _grid1; the setter is marked Synchronized, so it locks the page
        /// instance while assigning.
        /// </summary>
        protected virtual Syncfusion.Web.UI.WebControls.Grid.Grouping.GridGroupingControl grid1
        {
            get { return _grid1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if ((_grid1 != null))
                {
                }
                _grid1 = value;
                if ((_grid1 != null))
                {
                }
            }
        }
		

		
		/// <summary>
		/// Unhooks Button1_Click from the old button before hooking it to the new one, so
		/// reassigning, even to the same button, leaves the handler attached exactly once and only
		/// to the current button.
		/// </summary>
		protected virtual System.Web.UI.WebControls.Button Button1
		{
			get
			{
				return _Button1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if ((_Button1 != null))
				{
					_Button1.Click -= new System.EventHandler(Button1_Click);
				}
				_Button1 = value;
				if ((_Button1 != null))
				{
					_Button1.Click += new System.EventHandler(Button1_Click);
				}
			}
		}

		

		/// <summary>
		/// Handlers are attached in the constructor, so Page_Init (which calls InitializeComponent)
		/// runs before Page_Load on every request.
		/// </summary>
		public WebForm2()
		{
			base.Init += new System.EventHandler(Page_Init);
			base.Load += new System.EventHandler(Page_Load);
		}
		
		#region Web Form Designer generated code
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{    
		}

		#endregion

		private void Page_Init(System.Object sender, System.EventArgs e)
		{
			InitializeComponent();
		}
		
		private void Page_Load(System.Object sender, System.EventArgs e)
		{
			// Runs on every request, postbacks included, so each one calls the stored procedure
			// again and rebinds the grid.
			System.Data.DataTable dt1 = this.GetData();
            
            // Assign the DataSource/DataMember to the just created table
            this.grid1.DataSource = dt1;
            // GetDataSet fills its DataSet under the name "Columns", so the first table, and hence
            // DataMember, is "Columns".
            this.grid1.DataMember = dt1.TableName;
            this.grid1.DataBind();
           
            // Order matters: InitGrid sets PageSize to 12 and RefreshGrid then replaces it with
            // the row count, so swapping these calls would leave 12-row pages.
            this.InitGrid();
            this.RefreshGrid(dt1);
		}
		
		
		#region InitGrid

		// This "private sub" sets grid properties specific to OpenTWT	
		private void InitGrid()
		{
			this.grid1.ShowGroupDropArea = false;
			this.grid1.AllowMultiSorting = true; 
			this.grid1.PostBackOnRowDblClick = false;
			this.grid1.ReadOnly = true;
			// Temporary value; RefreshGrid overwrites it with the row count right after InitGrid
			// returns.
			this.grid1.PageSize = 12; 
			this.grid1.TableLayoutMode = Syncfusion.Web.UI.WebControls.Grid.Grouping.TableLayoutMode.Block;
			this.grid1.BorderStyle = System.Web.UI.WebControls.BorderStyle.Solid;
			this.grid1.Font.Size = System.Web.UI.WebControls.FontUnit.Smaller;
			this.grid1.ShowIndicator = false;
			this.grid1.ShowFocusedBorder = true;
			this.grid1.GridLines = System.Web.UI.WebControls.GridLines.Both;
			this.grid1.CellSpacing = 0;
			this.grid1.CellPadding = 1; 
			// note: Syncfusion.Web.UI.WebControls.Tools.SelectionMode.CellSelect was not tested	
			this.grid1.TableOptions.ListBoxSelectionMode = Syncfusion.Web.UI.WebControls.Tools.SelectionMode.SingleSelect; 

			// set column headers
			this.grid1.Engine.Appearance.AnyHeaderCell.AutoSize = true;
			this.grid1.Engine.Appearance.AnyHeaderCell.Font.Bold = true;
			this.grid1.Engine.Appearance.AnyHeaderCell.WrapText = true;
			this.grid1.Engine.Appearance.AnyHeaderCell.BackColor = Color.LightBlue;			
			this.grid1.Engine.Appearance.AnyHeaderCell.TextColor = Color.Black;
			this.grid1.Engine.Appearance.AnyHeaderCell.CellAppearance = Syncfusion.Windows.Forms.Grid.GridCellAppearance.Raised;
			this.grid1.Engine.Appearance.AnyHeaderCell.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal; // leave the caption as is
			this.grid1.Engine.Appearance.AnyHeaderCell.TextAlign = Syncfusion.Windows.Forms.Grid.GridTextAlign.Default;

			// set general settings
			this.grid1.Engine.Appearance.AnyRecordFieldCell.BackColor = Color.LightYellow; // no alternating colors in plain event mode
			// Alternate rows override the yellow base colour, giving yellow and green banding.
			this.grid1.Engine.Appearance.AlternateRecordFieldCell.BackColor = Color.LightGreen;
			this.grid1.TableDescriptor.AllowColumnResize = true; // user must be able to adjust column width
			this.grid1.TableDescriptor.AllowEdit = false;
			this.grid1.TableDescriptor.AllowNew = false;
			this.grid1.TableDescriptor.AllowRemove = false;

			// table options
			this.grid1.TableDescriptor.TableOptions.ListBoxSelectionMode = Syncfusion.Web.UI.WebControls.Tools.SelectionMode.SingleSelect;
			this.grid1.TableOptions.AllowDragColumns = true;
			this.grid1.TableOptions.AllowDropDownCell = false; // note that drop-down functionalitity is based on column definitions so need 2 set this on column types that should not offer drop-down functionality 
			this.grid1.TableOptions.AllowSortColumns = true;
			this.grid1.TableOptions.ShowRecordPreviewRow = false;
			this.grid1.TableOptions.ShowRowHeader = false; // set to true to get change the active record pointer
			this.grid1.TableOptions.ShowTableIndent = true;
			this.grid1.TableOptions.ShowTableIndentAsCoveredRange = true;
			this.grid1.TableOptions.ShowTableRowHeaderAsCoveredRange = false;

			
			// grouping table options
			// table settings
			this.grid1.TopLevelGroupOptions.ShowAddNewRecordAfterDetails = false;
			this.grid1.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
			// group/child table settings
			this.grid1.TopLevelGroupOptions.ShowCaption = false;
			// hide '+/-'
			this.grid1.TopLevelGroupOptions.ShowCaptionPlusMinus = false;
			this.grid1.TopLevelGroupOptions.ShowSummaries = false;
			// child settings
			this.grid1.ChildGroupOptions.ShowAddNewRecordAfterDetails = false;
			this.grid1.ChildGroupOptions.ShowAddNewRecordBeforeDetails = false;
			this.grid1.ChildGroupOptions.ShowCaption = false;
			// Unlike the top level, child and nested groups keep their +/- expander while their
			// captions stay hidden.
			this.grid1.ChildGroupOptions.ShowCaptionPlusMinus = true;
			this.grid1.ChildGroupOptions.ShowSummaries = false;
			// nested settings
			this.grid1.NestedTableGroupOptions.ShowAddNewRecordAfterDetails = false;
			this.grid1.NestedTableGroupOptions.ShowAddNewRecordBeforeDetails = false;
			this.grid1.NestedTableGroupOptions.ShowCaption = false;
			this.grid1.NestedTableGroupOptions.ShowCaptionPlusMinus = true;
			this.grid1.NestedTableGroupOptions.ShowSummaries = false;
		}	
		#endregion InitGrid

		#region RefreshGrid
		// This "private sub" refreshes the grid control
		private void RefreshGrid(System.Data.DataTable objDT)
		{
			// One page holds every row.
			this.grid1.PageSize = objDT.Rows.Count;
			// The filter bar shows only at the top level; the loop below then allows filtering on
			// each column.
			this.grid1.TopLevelGroupOptions.ShowFilterBar = true;

			// turn on FilterBar for all available columns
			int i;
			// Visits indices 0 to Count-1, e.g. a 4-column table gives 0..3; each DataTable column
			// is matched to the grid column with the same mapping name.
			for (i = 0; i <= (objDT.Columns.Count - 1); i = i + 1)
			{
				this.grid1.TableDescriptor.Columns.FindByMappingName(objDT.Columns[i].ColumnName).AllowFilter = true;
			}
		}
		#endregion RefreshGrid

        /// <summary>
        /// Opens the connection first, outside the try, so a failed open never reaches
        /// CloseConnection; once open, the finally closes it even if the stored procedure or the
        /// Tables[0] lookup throws.
        /// </summary>
        public System.Data.DataTable GetData()
        {
            System.Data.DataTable rtnValue;
            clsDatabase objDatabase = new clsDatabase();
            objDatabase.OpenConnection();
            try
            {
                rtnValue = objDatabase.GetDataSet("Pck_UserViews.p_test").Tables[0];
            }
            finally
            {
                objDatabase.CloseConnection();
            }
            return rtnValue;
        }
		#region buttons
		
		#region Button1_Click
		/// <summary>
		/// Walks the grid's selected records and writes each one's SUBJECT field to standard
		/// output; with nothing selected, the loop body never runs.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			int i;

			for (i = 0; i <= (this.grid1.Table.SelectedRecords.Count - 1); i = i + 1)
			{
				System.Console.WriteLine(this.grid1.Table.SelectedRecords[i].Record.GetValue("SUBJECT"));
			}
		}
		#endregion
		#endregion buttons

        private Syncfusion.Web.UI.WebControls.Grid.Grouping.GridGroupingControl _grid1;
		private System.Web.UI.WebControls.Button _Button1;
	}
}
