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
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Chart;
using Syncfusion.Windows.Forms.Grid;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace WebApplication3
{
	public class WebForm1 : System.Web.UI.Page
	{
		private object designerPlaceholderDeclaration;
 
        /// <summary>
        /// Both branches of the setter are empty, so assigning the chart attaches no handlers.
        /// </summary>
        protected virtual Syncfusion.Web.UI.WebControls.Chart.ChartWebControl ChartWebControl1
        {
            get { return _ChartWebControl1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if ((_ChartWebControl1 != null))
                {
                }
                _ChartWebControl1 = value;
                if ((_ChartWebControl1 != null))
                {
                }
            }
        }
		

		public WebForm1()
		{
			// Handlers are wired in the constructor, so Init and Load fire on every request,
			// postbacks included.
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
		    InitializeChartSettings();
		}

        private void InitializeChartSettings()
        {
            // Lets the control delete the chart image files it writes for each request.
            this.ChartWebControl1.AutoTempFileCleanUp = true;
    
            // You can set the OutputFormat to Jpeg, Gif or Png.  The default is Gif.
            this.ChartWebControl1.OutputFormat = Syncfusion.Web.UI.WebControls.Chart.ChartOutputFormat.Jpeg;
           //'turn on legend
            this.ChartWebControl1.Legend.Visible = true;
    
            // Miscellaneous settings
            this.ChartWebControl1.ChartArea.PrimaryXAxis.DrawGrid = false;
            this.ChartWebControl1.ChartArea.PrimaryYAxis.DrawGrid = false;
            this.ChartWebControl1.Model.ColorModel.Palette = Syncfusion.Windows.Forms.Chart.ChartColorPalette.OrganicLightPastel;

            // Bind data to the ChartControl
            this.InitializeChartData();
            
            // Set after the data is bound; the axis labels come from the text labels added in
            // InitializeChartData, not from the point x values.
            this.ChartWebControl1.ChartArea.PrimaryXAxis.ValueType = Syncfusion.Windows.Forms.Chart.ChartValueType.DateTime;
            this.ChartWebControl1.ChartArea.PrimaryYAxis.ValueType = Syncfusion.Windows.Forms.Chart.ChartValueType.Double;

            // Set Axis forecolors.
            this.ChartWebControl1.ChartArea.PrimaryXAxis.ForeColor = System.Drawing.Color.Blue;
            this.ChartWebControl1.ChartArea.PrimaryYAxis.ForeColor = System.Drawing.Color.Blue;
			
			// Set LabelIntersectAction to wrap
			this.ChartWebControl1.ChartArea.PrimaryXAxis.LabelIntersectAction = Syncfusion.Windows.Forms.Chart.ChartLabelIntersectAction.Wrap;
            
        }

        // Load the data from the database for the control to plot
        private void InitializeChartData()
        {
            // Column 0 of the table holds the x-axis label text, and each later column becomes one
            // stacked series.
            System.Data.DataTable dt = GetData();

            // This loop goes through our single Data Table, creating a chart series for each column.
            int i;
            int j;
			// Starts at 1 to skip the label column; a table with only one column gives no series.
			for (i = 1; i <= (dt.Columns.Count - 1); i = i + 1)
			{
				Syncfusion.Windows.Forms.Chart.ChartSeries series = ChartWebControl1.Model.NewSeries(dt.Columns[i].ColumnName);
				for (j = 0; j < dt.Rows.Count ; j = j + 1)
				{
					series.Points.Add(j, Convert.ToDouble(dt.Rows[j][i]));
					
					// Labels are added only while the first series is built, so each row gets one
					// label, not one per series.
					if(i==1)
					{
						Syncfusion.Windows.Forms.Chart.ChartAxisLabel axislabel = new Syncfusion.Windows.Forms.Chart.ChartAxisLabel(dt.Rows[j][0].ToString());
						ChartWebControl1.ChartArea.PrimaryXAxis.Labels.Add(axislabel);
					}
				} 
				// Stacked columns sum series at the same x index, e.g. values 3 and 5 in row 0
				// make one column 8 high.
				series.Type = Syncfusion.Windows.Forms.Chart.ChartSeriesType.StackingColumn;
				series.Text = series.Name;
				series.PrepareStyle += new ChartPrepareStyleInfoHandler(this.ChartControlSeries_PrepareStyle);
                
                // add the series to the chart model
				this.ChartWebControl1.Series.Add(series);
			}
        }

      	#region ChartControlSeries_PrepareStyle
		// This event is fired whenever Syncfusion.WinChart is about to draw a series.
        protected void ChartControlSeries_PrepareStyle(object sender, Syncfusion.Windows.Forms.Chart.ChartPrepareStyleInfoEventArgs args)
        {
            //casting the sender object to a ChartSeries
            Syncfusion.Windows.Forms.Chart.ChartSeries series = (Syncfusion.Windows.Forms.Chart.ChartSeries) sender;
            // Series[0] is the first data column, whose text turns upward; all other series read
            // to the right.
            if (series != null)
            {
                //comparing the series we are about to draw with the one we wish to customize
                if (series == this.ChartWebControl1.Series[0])
                {
                    //modifying the ChartTextOrientation
                    args.Style.TextOrientation = Syncfusion.Windows.Forms.Chart.ChartTextOrientation.Up;
                }
                else
                {
                    //modifying the ChartTextOrientation
                    args.Style.TextOrientation = Syncfusion.Windows.Forms.Chart.ChartTextOrientation.Right;
                }
            }
        }
		#endregion

        private Syncfusion.Web.UI.WebControls.Chart.ChartWebControl _ChartWebControl1;

        public System.Data.DataTable GetData()
        {
            System.Data.DataTable rtnValue;
            // Each call opens its own connection and closes it before returning, so nothing is
            // shared between requests.
            clsDatabase objDatabase = new clsDatabase();
            objDatabase.OpenConnection();
            try
            {
                // Only the first table of the returned set is used.
                rtnValue = objDatabase.GetDataSet("Pck_UserViews.p_test").Tables[0];
            }
            finally
            {
                objDatabase.CloseConnection();
            }
            return rtnValue;
        }

	}
}
