using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Reflection;

using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Web.UI.WebControls.Grid.Grouping.Design;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	///	<summary>
	///	The GridGroupingControl element defines the component to view,sort,group,manipulate data
	///	in a hierarchical manner.
	///	</summary>
	[
	ToolboxData("<{0}:GridGroupingControl runat=server></{0}:GridGroupingControl>"),
	Designer(typeof(GridGroupingWebControlDesigner), typeof(System.ComponentModel.Design.IDesigner)), 
	ToolboxBitmap(typeof(GridGroupingControl),"ToolboxIcons.GridGroupingControl.bmp")
	]
	public partial class GridGroupingControl 
			: WebControl
				, IImagePropertiesOwner
				, IPropertiesCollectionOwner
				, IOptionsOwner
				, System.Web.UI.IPostBackEventHandler
				, System.ComponentModel.ICustomTypeDescriptor
	{
		/// <summary>
		/// Virtual root under which the script and image folders live. Both default paths are built
		/// by appending the subfolders below to it.
		/// </summary>
		internal const string GridVirtualDir = "/Syncfusion/Resources/GroupingGridWeb/";
		internal const string ImagesDir = "Images/";
		internal const string ScriptsDir = "Scripts/";
		/// <summary>
		/// Rows per page when PageSize was never set; such a size is not kept in the view state.
		/// </summary>
		internal const int DefaultPageSize = 12;

		private readonly string EssentialGridScriptKey		= "EssentialGridScript";
		private readonly string EssentialGridDnDScriptKey	= "EssentialGridDnDScript";
		private readonly string EssentialGridObjectScriptKey	= "EssentialGridObject";
		private readonly string EssentialGridTableScriptKey	= "EssentialGridTable";
		private readonly string InitializeEssentialGridObjectScriptKey	= "InitializeEssentialGridObject";

		// Hook up to Engine:
		private GridEngine engine;
		private Hashtable headerSamples = new Hashtable();
		private ArrayList visibleSelectedRows = new ArrayList();

		private System.Web.UI.WebControls.Table outerTable;
		private System.Web.UI.WebControls.Table topLevelTable;
		private Options options = null;
		private Images images = null;
		private ButtonTooltips buttonTooltips = null;
		private Hashtable htTablesByTdid = new Hashtable();

		// Runtime-data
		private PageInfoCollection pic = null;
		private GridFormEditCell curFormEditCell;
		private GridRow _currentRow = null;

		private bool ensureCurrentRecordVisible;
		internal bool recordUpdateUnsuccessful;

		private int focusedColumnIndex = -1;
		private ButtonBarCollection buttonBars;

		private System.Web.UI.ITemplate barBtnTemplate = null;
		private string warningMessage = string.Empty;
		private System.Web.UI.ITemplate groupDropAreaTemplate = null;

		/// <summary>
		/// Image widths in pixels for the sort, group and arrow glyphs.
		/// </summary>
		private int sortImgWidth = 18;
		private int groupImgWidth = 15;
		private int arrowImgWidth = 11;
		
		private string versionInfo = ""; // stores the webcontrol version that generated the design time code.
		private Hashtable htIndentInfo = new Hashtable(); // each entry stores indent info for a paricular table.


		internal Color brightBtnBorder = System.Drawing.Color.Empty;
		internal Color darkBtnBorder = System.Drawing.Color.Empty;

		private bool forceFocusOnGrid;

		ButtonBar pagerBar = null;
		ButtonBar navigatorBar = null;

		// Event handlers:
		private FieldValueEventHandler queryValueHandler;
		private FieldValueEventHandler saveValueHandler;
		private GridTableQueryCoveredRangeEventHandler queryCoveredRangeHandler;
		private GridTableCellStyleInfoEventHandler queryCellStyleInfoHandler;
		private Syncfusion.Windows.Forms.Grid.GridCellTextEventHandler queryCellTextHandler;
		private Syncfusion.Windows.Forms.Grid.GridCellTextEventHandler queryCellFormattedTextHandler;
		private Syncfusion.Windows.Forms.Grid.GridCellTextEventHandler saveCellTextHandler;
		private Syncfusion.Windows.Forms.Grid.GridCellTextEventHandler saveCellFormattedTextHandler;
		private XmlSerializer xmlSerializer;
		private ITableEventsTarget tableEventsTarget;
		private GroupEventHandler groupAddedHandler;
		private GroupEventHandler groupCollapsedHandler;
		private TableEventHandler tableCategorizedHandler;
		private GroupEventHandler groupCollapsingHandler;
		private DisplayElementChangedEventHandler displayElementChangedHandler;
		private TableListChangedEventHandler sourceListListChangedHandler;
		private SelectedRecordsChangedEventHandler selectedRecordsChangedHandler;
		private RecordChangedEventHandler recordChangedHandler;
		private RecordEventHandler recordExpandedHandler;
		private RecordChangedEventHandler recordChangingHandler;
		private GroupEventHandler groupExpandedHandler;
		private TableEventHandler tableInvalidatedHandler;
		private DisplayElementChangingEventHandler displayElementChangingHandler;
		private TableEventHandler tableSummariesInvalidatedHandler;
		private CurrentRecordContextChangeEventHandler currentRecordContextChangeHandler;
		private RecordEventHandler recordCollapsedHandler;
		private RecordValueChangedEventHandler recordValueChangedHandler;
		private RecordEventHandler recordExpandingHandler;
		private TableEventHandler tableSourceListChangedHandler;
		private RecordValueChangingEventHandler recordValueChangingHandler;
		private TableEventHandler tablePropertyChangedHandler;
		private GroupEventHandler groupExpandingHandler;
		private RecordEventHandler recordCollapsingHandler;
		private ExceptionRaisedEventHandler exceptionRaisedHandler;
		private RecordEventHandler recordDeletingHandler;
		private GroupEventHandler groupRemovingHandler;
		private SelectedRecordsChangedEventHandler selectedRecordsChangingHandler;
		private TableListChangedEventHandler sourceListListChangedCompletedHandler;
		private TableEventHandler tableRecordsInvalidatedHandler;
		private RecordEventHandler recordAddedHandler;
		private GroupEventHandler groupSummaryInvalidatedHandler;
		private GroupEventHandler groupCategorizedHandler;
		private GroupEventHandler groupCountersInvalidatedHandler;
		private RecordEventHandler recordDeletedHandler;
		private TableEventHandler invalidatingSummariesHandler;
		private TableEventHandler categorizingRecordsHandler;
		private TableEventHandler invalidatingCountersHandler;
		private GroupEventHandler sortingItemsInGroupHandler;
		private GroupEventHandler sortedItemsInGroupHandler;

		internal TableEventsTarget EventsTarget;

		///	<summary>
		///	Creates an instance of the GridGroupingControl class.
		///	</summary>
		public GridGroupingControl() : base()
		{
			// The resolver is hooked only for the licensing check and is removed in the finally
			// block, so a failing check never leaves a handler on the application domain.
			try {
				// We need access to the Grid.Base.dll 
				AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(GridGroupingWebAssembly.AssemblyResolver);
				
				// The object is created only for the check its constructor runs; the instance
				// itself is not kept.
				new Syncfusion.Core.Licensing.LicensedWebComponent(typeof(GridGroupingControl));
			}
			finally {
				// unregister it no matter what:
				AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(GridGroupingWebAssembly.AssemblyResolver);
			}

			// Created after the licensing block, so it runs only once that block has completed
			// without throwing.
			EventsTarget = new TableEventsTarget(this);
			brightBtnBorder = Color.FromKnownColor(KnownColor.White);
			darkBtnBorder = Color.FromKnownColor(KnownColor.Gray);

			// the button bars:
			buttonBars = new ButtonBarCollection(this);
			
			// Specify the factory that creates the cell models used by the grid.
			GridFactoryProvider.Init(new GridGroupingCellObjectFactory());
		}

        public override void Dispose()
        {
			// Saved images are cleared only in the designer; at run time the written-out images
			// stay in place across requests.
			if (this.InDesigner)
				ImageHolder.ClearSavedImages();
            base.Dispose();
        }
			
		///	<summary>
		///	Gets whether the GridGroupingControl is being used within the VS.NET studio
		///	designer or not.
		///	</summary> 
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool InDesigner
		{
			get
			{
				return this.DesignTime;
			}
		}

		private string GetResolvedScriptFilesPath()
		{
			// At run time a configured script folder that exists on disk is used as is. Otherwise
			// the control falls back to the folder where it writes out its embedded scripts.
			if (!this.DesignTime)
			{
				string s = Page.MapPath(this.ScriptFilesPath);

				if (Directory.Exists(s))
					return this.ScriptFilesPath;

				// The virtual write-out path is used at run time because the browser requests
				// scripts by URL.
				return Utilities.GetVirtualResourceWriteOutPath(typeof(GridGroupingControl).Assembly) + ScriptsDir;
			}
			
			// The designer has no page to map paths against, so it uses the physical write-out
			// path instead.
			return Utilities.GetPhysicalResourceWriteOutPath(typeof(GridGroupingControl).Assembly) + ScriptsDir;
		}

		/// <summary>
		/// Follows the same rule as the script path: a configured image folder is used only if it
		/// exists on disk, and otherwise the write-out folder is used.
		/// </summary>
		string IImagePropertiesOwner.GetResolvedImageFilesPath()
		{
			if (!this.DesignTime)
			{
				string s = Page.MapPath(this.ImageFilesPath);

				if (Directory.Exists(s))
					return this.ImageFilesPath;

				return Utilities.GetVirtualResourceWriteOutPath(typeof(GridGroupingControl).Assembly) + ImagesDir;
			}
			
			return Utilities.GetPhysicalResourceWriteOutPath(typeof(GridGroupingControl).Assembly) + ImagesDir;
		}

		/// <summary>
		/// Embedded resources are written out only when the configured folder is missing, so an
		/// existing folder supplied by the site is never overwritten.
		/// </summary>
		private void ResolveResourceFiles()
		{
			if (!this.DesignTime)
			{
				string s = Page.MapPath(this.ScriptFilesPath);

				if (!Directory.Exists(s))
				{
					// Scripts are not written out in the designer, because the designer does not
					// load them.
					Utilities.CreateAllFilesInNamespace("Syncfusion.Web.UI.WebControls.Grid.Grouping.Resources.Scripts", typeof(GridGroupingControl).Assembly, "Scripts");
				}
			}

			// Images are written out whenever the control runs in the designer, and at run time
			// only when the image folder is missing. This gives the designer images to show even
			// without a page.
			if (this.DesignTime || !Directory.Exists(Page.MapPath(this.ImageFilesPath)))
			{
				Utilities.CreateAllFilesInNamespace("Syncfusion.Web.UI.WebControls.Grid.Grouping.Resources.Images", typeof(GridGroupingControl).Assembly, "Images");
			}
		}

		internal GridRow CurrentRow
		{
			get
			{
				return _currentRow;
			}
			set
			{
				if (!ReferenceEquals(_currentRow, value))
				{
					if (value != null && _currentRow != null)
					{
						if (_currentRow.Record == null || !ReferenceEquals(_currentRow.Record, value.Record))
						{
							_currentRow = value;
							return;
						}
					}
					else
						_currentRow = value;
				}
			}
		}

		///	<summary>
		///	Specifies the HTML layout mode used to render the root table and its nested child tables.
		///	</summary>
		[
		DefaultValue(TableLayoutMode.Auto),
		Category("Layout"),
		Description("Specifies the html table layout mode to follow while rendering.")
		]
		public TableLayoutMode TableLayoutMode
		{
			get
			{
				object m = this.ViewState["TableLayoutMode"];
				
				if (m!=null)
					return (TableLayoutMode)m;

				return TableLayoutMode.Auto;
			}
			set
			{
				// The default value is stored as null so that it adds nothing to the view state.
				// The getter maps a missing entry back to Auto.
				if (value == TableLayoutMode.Auto)
					this.ViewState["TableLayoutMode"] = null;
				else
					this.ViewState["TableLayoutMode"] = value;
			}
		}

		/// <summary>
		///	Gets or Sets the warning message that will be shown in a message box when the page 
		///	is downloaded.
		///	</summary>
		[
		Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		EditorBrowsable,
		Description("Specifies the warning message that will be shown in a message box when the page is downloaded.")
		]
		public string WarningMessage { get { return this.warningMessage;} set { this.warningMessage = value;} } 

		///	<summary>
		///	Gets or sets the version of the tool when this control was added to a form.
		///	</summary>
		[
		DefaultValue(""),
		Category("Grouping Control"),
		Browsable(false),
		Description("Product Version Information at the time this control was dropped on a form.")
		]
		public string VersionInfo { get { return this.versionInfo;} set { this.versionInfo = value;} } 

		internal string ProductVersion
		{
			get
			{
				// Read from the running assembly. VersionInfo, by contrast, keeps the version that
				// was stored when the control was added to a form.
				return typeof(GridGroupingControl).Assembly.GetName().Version.ToString();
			}
		}

		///	<summary>	
		///	Gets or sets the background color of the group drop area.
		///	</summary>
		[
		Bindable(true), Category("Appearance"), DefaultValue(typeof(Color), "ControlDark"),
		Description("Gets or sets the Group drop area's back color.")
		]
		public Color GroupDropAreaBackColor
		{
			get
			{
				object m = ViewState["GroupDropAreaBackColor"];
				
				if (m!=null)
					return (Color)m;

				return Color.FromKnownColor(KnownColor.ControlDark);
			}
			set
			{
				// Only the known color ControlDark counts as the default. An equal color given by
				// RGB has IsKnownColor false, so it is stored explicitly.
				if (!value.IsKnownColor || value.ToKnownColor()!=KnownColor.ControlDark)
					ViewState["GroupDropAreaBackColor"] = value;
				else
					ViewState["GroupDropAreaBackColor"] = null;
			}
		}
		///	<summary>
		///	Specifies the number of buttons displayed within the ButtonBar.PageIndexes item. Default is 10 
		///	</summary>
		[
		Bindable(true), Category("Layout"), DefaultValue(10),
		Description("Specifies the number of buttons displayed within the ButtonBarItemType.PageIndexes type bar item. Default is 10")
		]
		public int PageIndexButtonCount
		{
			get
			{
				object m = ViewState["PgIndBtnCount"];
				
				if (m!=null)
					return (int)m;

				return 10;
			}
			set
			{
				// Values below 1 are raised to 1, so a pager always shows at least one index
				// button. For example, 0 or -5 are both stored as 1.
				if (value < 1) value = 1;		
				// Ten is the default and is stored as null to keep the view state small.
				if (value != 10)
					ViewState["PgIndBtnCount"] = value; 
				else
					ViewState["PgIndBtnCount"] = null;
			} 
		}


		///	<summary>
		///	Specifies the virtual path to the Java script files used by the grid.
		///	</summary>
		[
		DefaultValue("/Syncfusion/Resources/GroupingGridWeb/Scripts/"),
		Description("Specifies the virtual path of Java script files used by the grid.")
		]
		public string ScriptFilesPath
		{
			get
			{
				object m = ViewState["ScriptsPath"];
				
				if (m!=null)
					return (string)m;

				return GridGroupingControl.GridVirtualDir+GridGroupingControl.ScriptsDir;
			}
			set 
			{
				// Setting the default path removes the view state entry, and the getter then
				// rebuilds it from the two constants. Any other string, including an empty one, is
				// stored as given.
				ViewState["ScriptsPath"] = (value != GridGroupingControl.GridVirtualDir+GridGroupingControl.ScriptsDir ? value : null); 
			}
		}

		///	<summary>
		///	Gets or sets a value indicating the number of pixels to add between the cells
		///	of the TableControl and the borders of those cells. The default is 0.
		///	</summary>
		///	<remarks>
		///	This property returns 0 if the control style is not created.
		///	</remarks>
		[
		Bindable(true), Category("Layout"), DefaultValue(0),
		Description("Gets or sets the amount of space between the contents of the cell and the cell's border.")
		]
		public virtual int CellPadding
		{
			get
			{
				// Reading these values must not create the control style, because creating it
				// would add style state that is persisted. The getter reports a fixed value
				// instead.
				if (!this.ControlStyleCreated)
					return 0;

				return ((System.Web.UI.WebControls.TableStyle)ControlStyle).CellPadding;
			}
			set
			{
				((TableStyle)ControlStyle).CellPadding = value; 
			}
		}

		///	<summary>
		///	Gets or sets a value indicating the distance between cells. The default is 0.
		///	</summary>
		///	<remarks>
		///	This property returns 0 if the control style is not created.
		///	</remarks>
		[
		Bindable(true), Category("Layout"), DefaultValue(0),
		Description("Gets or sets the distance between table cells.")
		]
		public virtual int CellSpacing
		{
			get
			{
				if (!this.ControlStyleCreated)
					return 0;

				return ((TableStyle)ControlStyle).CellSpacing;
			}
			set 
			{
				((TableStyle)ControlStyle).CellSpacing = value; 
			}
		}

		///	<summary>
		///	Gets or sets a value indicating whether the border around the cells of the TableControl
		///	is displayed. The default is GridLines.Both.
		///	</summary>
		[
		Bindable(true), Category("Appearance"), DefaultValue(GridLines.Both),
		Description("Gets or sets a value that specifies whether the border between the cells of the table control is displayed.")
		]
		public virtual GridLines GridLines
		{
			get
			{
				// Before the style exists this getter returns None, even though the declared
				// default is Both.
				if (!this.ControlStyleCreated)
					return GridLines.None;

				return ((TableStyle)ControlStyle).GridLines;
			}
			set 
			{
				((TableStyle)ControlStyle).GridLines = value; 
			}
		}

		///	<summary>
		///	Gets or sets a value indicating whether table borders are collapsible or not. Default
		///	is BorderCollapse.Collapse
		///	</summary>
		///	<remarks>
		///	This property is of limited use in grid, because the default style used has borders around
		///	each cell and there is no option to disable those borders.
		///	</remarks>
		[
		Bindable(true), Category("Appearance"), DefaultValue(BorderCollapse.Collapse),
		Description("Specifies whether the row and cell borders of the grid control are joined togather or detached as in standard HTML.")
		]
		public virtual BorderCollapse BorderCollapse
		{
			get
			{
				object m = this.ViewState["BorderCollapse"];
				
				if (m!=null)
					return (BorderCollapse)m;

				return BorderCollapse.Collapse;
			}
			set 
			{ 
				// The default Collapse is kept out of the view state. Any other value is stored.
				if (value != BorderCollapse.Collapse)
				    this.ViewState["BorderCollapse"] = value; 
				else
					this.ViewState["BorderCollapse"] = null;
			}
		}

		///	<summary>
		///	Gets or sets the URL of an image to display in the background of the control.
		///	The default is String.Empty.
		///	</summary>
		[
		Editor(typeof(System.Web.UI.Design.ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(true), DefaultValue(""), Category("Appearance"), 
		Description("Gets or sets the URL of an image to display in the background of the control.")
		]
		public virtual string BackImageUrl
		{
			get
			{
				if (!this.ControlStyleCreated)
					return "";

				return ((TableStyle)ControlStyle).BackImageUrl;
			}
			set { ((TableStyle)ControlStyle).BackImageUrl = value; }
		}


		///	<summary>
		///	Low-level object that represents the Grid in a back-end database independant
		///	way.
		///	</summary>
		///	<remarks>
		///	The engine is created on first access. Setting this property initializes the
		///	grid's engine from the given engine.
		///	</remarks>
		[
		Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		XmlIgnore
		]
		public GridEngine Engine
		{
			get 
			{
				// The engine is created lazily on first access. Its parent is set only after it
				// has been initialized, so initialization code cannot yet rely on the parent
				// control.
				if (this.engine==null)
				{
					this.engine = this.CreateEngine();
					this.InitEngine(this.engine);
					this.engine.SetParentControl(this);
				}
				return this.engine; 
			}
			set
			{	// paste from .Advanced
				// The engine is not replaced: the existing engine, created on demand if needed,
				// copies its settings from the value given.
				this.Engine.InitializeFrom(value);
			}
		}

		///	<summary>The root-level GridTable from the Grid's Engine.</summary>
		///	<remarks>
		///	<para>This accessor is equal to <CODE>Engine.Table</CODE>.</para>
		///	</remarks>
		[
		Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		EditorBrowsable
		]
		public GridTable Table
		{
			get 
			{
				return this.Engine.Table;
			}
		}

		///	<summary>
		///	Provides object-model description of a table in the data-source.
		///	</summary>
		[
		Category("TableDescriptors"),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
		PersistenceMode(PersistenceMode.InnerProperty),
		Description("Maintains the table schema information of the root table in the datasource."),
		Browsable(true)
		]
		public GridTableDescriptor TableDescriptor
		{
			get 
			{
				return this.Engine.TableDescriptor;
			}
		}

		///	<summary>
		///	Checks whether the TableDescriptor property should be serialized or not.
		///	</summary>
		///	<returns>
		///		\b true if target property should be serialized,\b false otherwise.
		///	</returns>
		///	<remarks>
		///		Used internally by the Grid
		///		designer infrastructure.
		///	</remarks>
		public bool ShouldSerializeTableDescriptor()
		{
			// The table descriptor is persisted only when it reports changes.
			return this.TableDescriptor.GetModified();
		}
		/// <summary>
		///	Resets the TableDescriptor property if it was modified.
		///	</summary>
		///	<remarks>
		///		Used internally by the Grid
		///		designer infrastructure.
		///	</remarks>
		public void ResetTableDescriptor()
		{
			// The engine's table is reset after the descriptor, so it is rebuilt from the reset
			// schema.
			if (ShouldSerializeTableDescriptor())
			{
				this.TableDescriptor.ResetTableDescriptor();
				this.Engine.ResetTable();
			}
		}

		///	<summary>
		///	Contains the visual appearance for all elements of the GridGroupingControl.
		///	</summary>
        [
		PersistenceMode(PersistenceMode.InnerProperty),
        Category("Look and Feel"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
		Description("Contains the appearance settings for different portions of the control.")
        ]
		public GridTableCellAppearance Appearance
		{
			get
			{
				return this.Engine.Appearance;
			}
			set
			{
				this.Engine.Appearance = value;
			}
		}

		///	<summary>
		///	Contains the visual appearance for the child groups or child tables.
		///	</summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
		PersistenceMode(PersistenceMode.InnerProperty),
		Category("Look and Feel"),
		Description("Specifies the look and feel of the child groups."),
		Browsable(true)
		]
		public GridGroupOptionsStyleInfo ChildGroupOptions
		{
			get 
			{
				return this.Engine.ChildGroupOptions;
			}
			set
			{
				// The group options object is kept and its settings are copied from the value
				// given. References held to it therefore stay valid.
				this.ChildGroupOptions.CopyFrom(value);
			}
		}

		///	<summary>
		///	Contains the visual appearance for the root table.
		///	</summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
		PersistenceMode(PersistenceMode.InnerProperty),
		Category("Look and Feel"),
		Description("Specifies table-wide properties like width of indent column, etc."),
		Browsable(true)
		]
		public GridTableOptionsStyleInfo TableOptions
		{
			get 
			{
				return this.Engine.TableOptions;
			}
			set
			{
				// Copies the settings into the engine's existing table options object instead of
				// replacing it.
				this.TableOptions.CopyFrom(value);
			}
		}

		///	<summary>
		///	Contains the visual appearance for the top-level groups.
		///	</summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
		PersistenceMode(PersistenceMode.InnerProperty),
		Category("Look and Feel"),
		Description("Specifies the look and feel of the top-most group."),
		Browsable(true)
		]
		public GridGroupOptionsStyleInfo TopLevelGroupOptions
		{
			get 
			{
				return this.Engine.TopLevelGroupOptions;
			}
			set
			{
				// Copies the settings into the engine's existing object, just like the other
				// option setters.
				this.TopLevelGroupOptions.CopyFrom(value);
			}
		}

		///	<summary>
		///	Contains the visual appearance for the nested tables.
		///	</summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
		PersistenceMode(PersistenceMode.InnerProperty),
		Category("Look and Feel"),
		Description("Specifies the look and feel of the nested tables."),
		Browsable(true)
		]
		public GridGroupOptionsStyleInfo NestedTableGroupOptions
		{
			get 
			{
				return this.Engine.NestedTableGroupOptions;
			}
			set 
			{
				// Copies the settings into the engine's existing nested table options object.
				this.NestedTableGroupOptions.CopyFrom(value);
			}
		}

		///	<summary>
		///	Return the GridTableBaseStyles collection on the grid.
		///	</summary>
		///	<remarks>
		///	<para>Use the BaseStyles collection together with the 
		///	TableCellsStyles collection 
		///	on the Grid's Table
		///	to customize the look and feel of your grid display.</para>
		///	</remarks>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
		Category("Look and Feel"),
		RefreshProperties(RefreshProperties.Repaint),
		Description("The collection of base styles used in this grid."),
		Browsable(true),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public GridTableBaseStyleCollection BaseStyles
		{
			get
			{
				return this.Engine.BaseStyles;
			}
		}

		/// <summary>
		///	Checks whether the BaseStyles property should be serialized or not.
		/// </summary>
		/// <returns>
		///	\b true if target property should be serialized, \b false otherwise.
		/// </returns>
		///	<remarks>
		///	Used internally by the Grid designer
		///	infrastructure.
		///	</remarks>
		public bool ShouldSerializeBaseStyles()
		{
			return this.Engine.ShouldSerializeBaseStyles();
		}
		/// <summary>
		/// Resets the BaseStyles property.
		/// </summary>
		///	<remarks>
		///		Used internally by the Grid
		///		designer infrastructure.
		///	</remarks>
		public void ResetBaseStyles()
		{
			this.Engine.ResetBaseStyles();
		}

		///	<summary>
		///	Gets or sets the data member to use in the list specified by
		///	the DataSource property.
		///	</summary>
		[
		Category("Data"),
		Bindable(false),
		Description("Indicates a sub-list of the DataSource to show in the Grid."),
		DefaultValue(""),
		RefreshProperties(RefreshProperties.All)
		]
		public string DataMember
		{
			get
			{
				return Engine.DataMember;
			}
			set
			{
				Engine.DataMember = value;	
			}
		}

		///	<summary>
		///	Gets or sets the data source for this grid.
		///	</summary>
        [
		Category("Data"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Bindable(true),
		Description("Indicates the source of data for the grid."),
		DefaultValue(null)
        ]
		public object DataSource
		{
			get
			{
				return Engine.DataSource;
			}
			set
			{
				// Assigning a data source creates the engine first, through the Engine getter, if
				// no engine exists yet.
				this.Engine.DataSource = value;

				if (this.Engine.TableDescriptor.Relations.Count > 0)
				{
				}
			}
		}

		///	<summary>
		///	Specifies a value indicating whether grouping buttons are displayed within column headers.
		///	</summary>
		[
		Category("Appearance"),
		Description("Specifies a value indicating whether grouping buttons are displayed within column headers."),
		DefaultValue(false)
		]
		public bool ShowHeaderGroupingIndicators
		{
			// Stored in Options, not in the view state, so this property follows the Options
			// persistence rules.
			get
			{
				return this.Options.ShowHeaderGroupingIndicators;
			}
				
			set
			{
				this.Options.ShowHeaderGroupingIndicators = value;
			}
		}

		#region Bar Button Appearance

		///	<summary>
		///	Specifies the border color of buttons displayed within Bars.
		///	</summary>
		[
		Category("Appearance"), DefaultValue(typeof(Color), "ControlDark"), Bindable(true),
		Description("Specifies the border color of buttons displayed within Bars.")
		]
		public Color BarButtonBorderColor
		{
			get
			{
				object m = ViewState["BarButtonBorderColor"];
				if (m != null)	return (Color)m;
				return Color.FromKnownColor(KnownColor.ControlDark);
			}
			set
			{
				// Only the known color ControlDark is treated as the default and removed from the
				// view state.
				if (!value.IsKnownColor || value.ToKnownColor() != KnownColor.ControlDark)
					ViewState["BarButtonBorderColor"] = value;
				else
					ViewState["BarButtonBorderColor"] = null;
			}
		}

		///	<summary>
		///	Specifies the background color of hot-tracked buttons in a Bar.
		///	</summary>
		[
		Category("Appearance"), DefaultValue(typeof(Color), "ControlDark"), Bindable(true),
		Description("Specifies the background color of hot-tracked buttons in a Bar.")
		]
		public Color BarButtonHotTrackBackColor
		{
			get
			{
				object m = ViewState["BarButtonHotTrackBackColor"];

				if (m != null)
					return (Color)m;

				return Color.FromKnownColor(KnownColor.ControlDark);
			}
			set
			{
				// The default known color is removed from the view state. Any other color,
				// including an equal RGB value, is stored.
				if (!value.IsKnownColor || value.ToKnownColor() != KnownColor.ControlDark)
					ViewState["BarButtonHotTrackBackColor"] = value;
				else
					ViewState["BarButtonHotTrackBackColor"] = null;
			}
		}

		///	<summary>
		///	Specifies the border color of hot-tracked buttons in a Bar.
		///	</summary>
		[
		Category("Appearance"), DefaultValue(typeof(Color), "ControlDarkDark"), Bindable(true),
		Description("Specifies the border color of hot-tracked buttons in a Bar.")
		]
		public Color BarButtonHotTrackBorderColor
		{
			get
			{
				object m = ViewState["BarButtonHotTrackBorderColor"];

				if (m != null)
					return (Color)m;

				return Color.FromKnownColor(KnownColor.ControlDarkDark);
			}
			set
			{
				// The default here is ControlDarkDark, not ControlDark, so that the hot-tracked
				// border looks darker than the button border.
				if (!value.IsKnownColor || value.ToKnownColor() != KnownColor.ControlDarkDark)
					ViewState["BarButtonHotTrackBorderColor"] = value;
				else
					ViewState["BarButtonHotTrackBorderColor"] = null;
			}
		}

		#endregion

		#region HeaderButton Appearance

		///	<summary>
		///	Specifies the border color of row header buttons.
		///	</summary>
		[
		Category("Appearance"), DefaultValue(typeof(Color), "ControlDark"), Bindable(true),
		Description("Specifies the border color of row header buttons.")
		]
		public Color RowButtonBorderColor
		{
			get
			{
				object m = ViewState["RowButtonBorderColor"];

				if (m != null)
					return (Color)m;

				return Color.FromKnownColor(KnownColor.ControlDark);
			}
			set
			{
				// Clears the view state entry when the value is the known color ControlDark.
				if (!value.IsKnownColor || value.ToKnownColor() != KnownColor.ControlDark)
					ViewState["RowButtonBorderColor"] = value;
				else
					ViewState["RowButtonBorderColor"] = null;
			}
		}

		///	<summary>
		///	Specifies the background color of hot-tracked row header cells.
		///	</summary>
		[
		Category("Appearance"), DefaultValue(typeof(Color), "ControlDark"), Bindable(true),
		Description("Specifies the background color of hot-tracked row header cells.")
		]
		public Color RowButtonHotTrackBackColor
		{
			get
			{
				object m = ViewState["RowButtonHotTrackBackColor"];

				if (m != null)
					return (Color)m;

				return Color.FromKnownColor(KnownColor.ControlDark);
			}
			set
			{
				if (!value.IsKnownColor || value.ToKnownColor() != KnownColor.ControlDark)
					ViewState["RowButtonHotTrackBackColor"] = value;
				else
					ViewState["RowButtonHotTrackBackColor"] = null;
			}
		}

		///	<summary>
		///	Specifies the border color of the hot-tracked row header cells.
		///	</summary>
		[
		Category("Appearance"), DefaultValue(typeof(Color), "ControlDarkDark"), Bindable(true),
		Description("Specifies the border color of the hot-tracked row header cells.")
		]
		public Color RowButtonHotTrackBorderColor
		{
			get
			{
				object m = ViewState["RowButtonHotTrackBorderColor"];

				if (m != null)
					return (Color)m;

				return Color.FromKnownColor(KnownColor.ControlDarkDark);
			}
			set
			{
				// ControlDarkDark is the default for this border, and it is kept out of the view
				// state.
				if (!value.IsKnownColor || value.ToKnownColor() != KnownColor.ControlDarkDark)
					ViewState["RowButtonHotTrackBorderColor"] = value;
				else
					ViewState["RowButtonHotTrackBorderColor"] = null;
			}
		}

		#endregion

		#region HeaderButton Dragging

		///	<summary>
		///	Specifies the background color of the column header being dragged by the end user.
		///	</summary>
		[
		Category("Appearance"), DefaultValue(typeof(Color), "ControlDark"), Bindable(true),
		Description("Specifies the background color of the column header being dragged by the end user.")
		]
		public Color DraggingHeaderBackColor
		{
			get
			{
				object m = ViewState["DraggingHeaderBackColor"];

				if (m != null)
					return (Color)m;

				return Color.FromKnownColor(KnownColor.ControlDark);
			}
			set
			{
				// Clears the view state entry when the value is the known color ControlDark.
				if (!value.IsKnownColor || value.ToKnownColor() != KnownColor.ControlDark)
					ViewState["DraggingHeaderBackColor"] = value;
				else
					ViewState["DraggingHeaderBackColor"] = null;
			}
		}

		///	<summary>
		///	Specifies the border color of the column header being dragged.
		///	</summary>
		[
		Category("Appearance"), DefaultValue(typeof(Color), "ControlDarkDark"), Bindable(true),
		Description("Specifies the border color of the column header being dragged.")
		]
		public Color DraggingHeaderBorderColor
		{
			get
			{
				object m = ViewState["DraggingHeaderBorderColor"];

				if (m != null)
					return (Color)m;

				return Color.FromKnownColor(KnownColor.ControlDarkDark);
			}
			set
			{
				// ControlDarkDark is the default for this border, and it is kept out of the view
				// state.
				if (!value.IsKnownColor || value.ToKnownColor() != KnownColor.ControlDarkDark)
					ViewState["DraggingHeaderBorderColor"] = value;
				else
					ViewState["DraggingHeaderBorderColor"] = null;
			}
		}
		#endregion
		internal System.ComponentModel.PropertyDescriptorCollection pdcCache;
		private System.ComponentModel.PropertyDescriptorCollection typeProperties;
		internal ArrayList tdPropertiesCache = new ArrayList();
		/// <summary>
		/// A value of -1 marks these counts as not yet computed, since a real count is never
		/// negative.
		/// </summary>
		private int typePropertiesCount = -1;
		private int pdcPropertiesCount = -1;
	}
}
