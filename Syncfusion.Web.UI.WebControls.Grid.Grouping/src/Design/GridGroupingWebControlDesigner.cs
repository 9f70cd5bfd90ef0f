/*
 * Gives GridGroupingControl its design-time support in the web forms designer. It renders a
 * preview by binding the grid to sample rows. It exposes DataSource and DataMember as string
 * properties on the designer, and adds verbs that copy, paste, save and load the engine schema and
 * look and feel as XML. Initialize must run first, because it stores the grid that nearly every
 * other member uses. Changing DataSource or DataMember clears the cached sample tables and marks
 * the template verbs dirty, so the next preview builds new data and the next verb request rebuilds
 * the verb list. Template editing uses parallel arrays of verbs and target objects, plus a table
 * from each editing frame to the object whose templates it edits.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing.Design;
using System.IO;
using System.Reflection;
using System.Text;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.Design.WebControls;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml;
using Syncfusion.Documentation;
using Syncfusion.Styles;
using Syncfusion.Web.Design.UI;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping.Design
{
	/// <summary>
	///  A designer class for the <see cref="GridGroupingControl"/>.
	/// </summary>
	[DocumentationExcludeAttribute]
	public class GridGroupingWebControlDesigner: ShouldSerializeCheckingControlDesigner, IDataSourceProvider
	{
		/// <summary>
		/// Maps each editing frame made in CreateTemplateEditingFrame to the object whose templates
		/// it edits: a table descriptor, column, grid, button bar or summary row. It is cleared
		/// whenever the verbs are rebuilt.
		/// </summary>
		private Hashtable templateObjectsHT;
		/// <summary>
		/// Verbs and targets share indexes: templateVerbs[i] is built with Index i and edits
		/// templateObjects[i].
		/// </summary>
		private TemplateEditingVerb[] templateVerbs;
		private object[] templateObjects;
		/// <summary>
		/// Holds the template names for the frame being created. ResetTemplateNames fills it just
		/// before CreateTemplateEditingFrame reads it.
		/// </summary>
		private string[] templateNames;
		private DesignerVerbCollection verbs;
		/// <summary>
		/// Set in Initialize; the verb handlers, preview and template code read it without a null
		/// check.
		/// </summary>
		private GridGroupingControl grid;
		/// <summary>
		/// True until the verbs are first built. ResetDataSourceTable and DisposeTemplateVerbs set
		/// it again.
		/// </summary>
		private bool templateVerbsDirty = true;

		/// <summary>
		/// Creates new instance of the <see cref="GridGroupingWebControlDesigner"/> class.
		/// </summary>
		public GridGroupingWebControlDesigner()
		{
			templateObjectsHT = new Hashtable();
		}

		/// <summary>
		/// Releases the resources used by the designer.
		/// </summary>
		/// <param name="disposing">True to release managed resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Disposing the verbs also marks them dirty, so a later request would rebuild
				// them.
				DisposeTemplateVerbs();
			}
			base.Dispose(disposing);
		}

		#region IDataSourceProvider

		/// <summary>
		/// Holds the sample table built from the bound source. Both this and the generic fallback
		/// table below stay cached until ResetDataSourceTable clears them.
		/// </summary>
		private DataTable designTimeDataTable;
		private DataTable dummyDataTable;

		/// <summary>
		/// Gets or sets the data member.
		/// </summary>
		/// <value></value>
		public string DataMember
		{
			get
			{
				// Reads straight through to the control; only the setter has designer side
				// effects.
				return ((GridGroupingControl)Component).DataMember;
			}
			set
			{
				((GridGroupingControl)Component).DataMember = value;
				// A new member can change the shape of the data, so the sample tables and the
				// template verbs must be rebuilt.
				ResetDataSourceTable();
			}
		}

		/// <summary>
		/// Gets or sets the data source.
		/// </summary>
		/// <value></value>
		public string DataSource
		{
			get
			{
				// The data source lives as a data-binding expression on the designer, not as an
				// object on the control. An absent binding reads as an empty string.
				DataBinding binding = DataBindings["DataSource"];
				if (binding != null)
				{
					return binding.Expression;
				}
				return string.Empty;
			}
			set
			{
				// Null or empty removes the binding rather than storing an empty expression.
				if (value == null || value.Length == 0)
				{
					DataBindings.Remove("DataSource");
				}
				else
				{
					DataBinding binding = DataBindings["DataSource"];
					if (binding == null)
					{
						// A new binding is declared with type IEnumerable, the kind of value the
						// preview code samples from.
						binding = new DataBinding("DataSource", typeof(IEnumerable), value);
					}
					else
					{
						binding.Expression = value;
					}
					DataBindings.Add(binding);
				}
				ResetDataSourceTable();
				// Raised last, after the caches are cleared, so anything that re-renders in
				// response sees the new binding and fresh data.
				OnBindingsCollectionChanged("DataSource");
			}
		}
		#endregion

		#region Smart Tag

		/// <summary>
		/// Gets the designer verbs for schema and look and feel handling.
		/// </summary>
		public override DesignerVerbCollection Verbs
		{
			get
			{
				// Built once, on first request. The eight verbs keep a fixed order: four schema
				// verbs, then four look-and-feel verbs.
				if (verbs == null)
				{
					verbs = new DesignerVerbCollection();
					verbs.Add(new DesignerVerb("Copy Schema", new EventHandler(verbs_CopySchema)));
					verbs.Add(new DesignerVerb("Paste Schema", new EventHandler(verbs_PasteSchema)));
					verbs.Add(new DesignerVerb("Save Schema ...", new EventHandler(verbs_SaveSchema)));
					verbs.Add(new DesignerVerb("Choose Schema ...", new EventHandler(verbs_ChooseSchema)));
					verbs.Add(new DesignerVerb("Copy Look and Feel", new EventHandler(verbs_CopyLookAndFeel)));
					verbs.Add(new DesignerVerb("Paste Look and Feel", new EventHandler(verbs_PasteLookAndFeel)));
					verbs.Add(new DesignerVerb("Save Look and Feel ...", new EventHandler(verbs_SaveLookAndFeel)));
					verbs.Add(new DesignerVerb("Choose Look and Feel ...", new EventHandler(verbs_ChooseLookAndFeel)));
				}
				return verbs;
			}
		}

		#region Internal Copy And Paste methods
		private void verbs_CopySchema(object sender, EventArgs e)
		{
			// Serialises the engine schema into an in-memory string so it can go on the clipboard
			// as plain text.
			StringWriter writer = new StringWriter();
			XmlTextWriter xw = new XmlTextWriter(writer);
			grid.WriteXmlSchema(xw);
			
			// Stored as a string, which the paste verb reads back through DataFormats.Text.
			Clipboard.SetDataObject(writer.ToString());
		}

		private void verbs_PasteSchema(object sender, EventArgs e)
		{
			IDataObject data = Clipboard.GetDataObject();
			IUIService service = (IUIService) this.GetService(typeof(IUIService));
			// Only text on the clipboard is used. Anything else shows an error through IUIService,
			// if the host provides one.
			if (data.GetDataPresent(DataFormats.Text) )
			{
				string engineSchema = (string) data.GetData(DataFormats.Text);
				XmlTextReader xr = new XmlTextReader(new StringReader(engineSchema));
				// A null resolver stops the reader from fetching any external resources the pasted
				// XML refers to.
				xr.XmlResolver = null;

				// The text "the clipboard" is inserted into the confirmation prompt that
				// ApplySchema shows.
				ApplySchema(xr, "the clipboard", "Engine Schema " + this.grid.ID);
			}
			else
			{
				string message = "No clipboard data found";

				if (service != null)
				{
					service.ShowError(message);
				}
			}
		}

		private void verbs_SaveSchema(object sender, EventArgs e)
		{
			FileDialog f = new SaveFileDialog();
			f.AddExtension = true;
			// AddExtension, with the xml filter listed first, appends .xml when the user types a
			// name without an extension.
			f.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";

			if (f.ShowDialog() == DialogResult.OK)
			{
				// Writes UTF-8 XML to the chosen path, replacing any existing file there.
				XmlTextWriter xw = new XmlTextWriter(f.FileName, Encoding.UTF8);
				grid.WriteXmlSchema(xw);
				xw.Close();
			}
		}

		private void verbs_ChooseSchema(object sender, EventArgs e)
		{
			FileDialog f = new OpenFileDialog();
			f.Filter = "xml files (*.xml)|*.xml|" + 
				"All files (*.*)|*.*";

			if (f.ShowDialog() == DialogResult.OK)
			{
				XmlTextReader xr = new XmlTextReader(f.FileName);
				xr.XmlResolver = null;

				try
				{
					// The reader is closed in finally, even when parsing fails or the user
					// declines the prompt.
					ApplySchema(xr, Path.GetFileName(f.FileName), "Engine Schema (" + Path.GetFileName(f.FileName) + ")");
				}
				finally
				{
					xr.Close();
				}
			}
		}

		private void verbs_CopyLookAndFeel(object sender, EventArgs e)
		{
			StringWriter writer = new StringWriter();
			XmlTextWriter xw = new XmlTextWriter(writer);
			// Same round trip as the schema copy, but it serialises only the look-and-feel
			// settings.
			grid.WriteXmlLookAndFeel(xw);
			
			Clipboard.SetDataObject(writer.ToString());
			xw.Close();
		}

		private void verbs_PasteLookAndFeel(object sender, EventArgs e)
		{
			IDataObject data = Clipboard.GetDataObject();
			IUIService service = (IUIService) this.GetService(typeof(IUIService));
			if (data.GetDataPresent( DataFormats.Text) )
			{
				string lookAndFeel = (string) data.GetData(DataFormats.Text);
				XmlTextReader xr = new XmlTextReader(new StringReader(lookAndFeel));
				// Same resolver guard as the schema paste.
				xr.XmlResolver = null;

				ApplyLookAndFeel(xr, "the clipboard", "Look and Feel " + this.grid.ID);
			}
			else
			{
				string message = "No clipboard data found";

				if (service != null)
				{
					service.ShowError(message);
				}
			}
		}

		private void verbs_SaveLookAndFeel(object sender, EventArgs e)
		{
			FileDialog f = new SaveFileDialog();
			f.AddExtension = true;
			f.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";

			if (f.ShowDialog() == DialogResult.OK)
			{
				XmlTextWriter xw = new XmlTextWriter(f.FileName, Encoding.UTF8);
				// The writer is closed right after writing, which flushes the XML to the file.
				grid.WriteXmlLookAndFeel(xw);
				xw.Close();
			}
		}

		private void verbs_ChooseLookAndFeel(object sender, EventArgs e)
		{
			FileDialog f = new OpenFileDialog();
			f.Filter = "xml files (*.xml)|*.xml|" + 
				"All files (*.*)|*.*";

			if (f.ShowDialog() == DialogResult.OK)
			{
				XmlTextReader xr = new XmlTextReader(f.FileName);
				xr.XmlResolver = null;

				try
				{
					// Only the file name, not the full path, appears in the prompt and the
					// description.
					ApplyLookAndFeel(xr, Path.GetFileName(f.FileName), "Look and Feel  (" + Path.GetFileName(f.FileName)+ ")");
				}
				finally
				{
					xr.Close();
				}
			}
		}

		private void ApplySchema(XmlReader xr, string info, string undoDescription)
		{
			// The engine is parsed before the user is asked, so malformed XML throws here and no
			// prompt appears. On No, the parsed engine is simply discarded.
			GridEngine g = GridEngine.CreateFromXml(xr);
			
			string sMessage = "Do you want to inititialize the grouping control with the definition from " + info + "?" +
				"\r\nYour existing settings will all be replaced.";
			DialogResult response = MessageBox.Show(sMessage, "Paste Engine Schema", MessageBoxButtons.YesNo);
			if (response == DialogResult.Yes)
			{
				// Replaces the whole engine, so every existing grouping setting is dropped.
				grid.Engine = g;
				// Tells the designer host that the component changed, so the new settings are
				// written back to the page.
				NotifyChanges();
			}

		}

		private void ApplyLookAndFeel(XmlReader xr, string info, string undoDescription)
		{
			// Unlike ApplySchema, this asks before parsing, so declining skips reading the XML.
			DialogResult ret =
				MessageBox.Show("This will affect the look and feel without support for undoing changes. Do you want to continue?",
				"Lack of undo support warning.", MessageBoxButtons.YesNo); 
			
			if(ret == DialogResult.Yes)
			{
				GridGroupingLookAndFeel g = GridGroupingLookAndFeel.CreateFromXml(xr);
				// ApplyTo writes the loaded settings onto the existing grid instead of replacing
				// its engine.
				g.ApplyTo(grid);
				NotifyChanges();
			}
		}
		#endregion

		#endregion


		#region Override WebControlDesigner Methods

		/// <summary>
		/// The initialize.
		/// </summary>
		/// <param name="component">The component.</param>
		public override void Initialize(IComponent component)
		{
			((GridGroupingControl) component).ControlDesigner = this;
			base.Initialize(component);
			// Cached once here for every later member, which use grid instead of casting
			// Component.
			grid = (GridGroupingControl)Component;

			// Little Hack to avoid duplicate item in the Toolbox!
			IDesignerHost host = component.Site.Container as IDesignerHost;
			// Looks up a non-public instance method on the root component's designer by
			// reflection. If that designer has no such method, the step is skipped.
			IDesigner des = host.GetDesigner(host.RootComponent);
			Type t = des.GetType();
			MethodInfo mi = t.GetMethod("GetHTMLFromWebControlTool", 
				BindingFlags.Instance | BindingFlags.NonPublic);
		    if (mi != null)
		    {
                // Each call hands the method a toolbox item that wraps one of four types from the
                // grid's libraries.
                mi.Invoke(des, new object[] { new WebControlToolboxItem(typeof(Syncfusion.Web.UI.WebControls.Tools.SelectionMode))});
                mi.Invoke(des, new object[] { new WebControlToolboxItem(typeof(StyleInfoBase))});
                mi.Invoke(des, new object[] { new WebControlToolboxItem(typeof(Syncfusion.Windows.Forms.Grid.GridStyleInfo))});
                mi.Invoke(des, new object[] { new WebControlToolboxItem(typeof(Syncfusion.Grouping.Table))});
            }
		}

        /// <summary>
        /// The on set component defaults.
        /// </summary>
        public override void OnSetComponentDefaults()
        {
            // Stamps the control with the current product version when it is first placed on a
            // page.
            grid.VersionInfo = grid.ProductVersion;
            base.OnSetComponentDefaults();
        }

		/// <summary>
		/// The notify changes.
		/// </summary>
		public void NotifyChanges()
		{
			// Passing null as the member reports a change to the component as a whole. Without the
			// service, nothing is reported.
			IComponentChangeService cs = GetService( typeof(IComponentChangeService) ) as IComponentChangeService;
			if (cs != null)
			{
				cs.OnComponentChanging(Component, null);
				cs.OnComponentChanged(Component, null, null, null);
			}	
		}

		/// <summary>
		/// Gets a value indicating whether the designer-hosted control supports resizing capabilities.
		/// </summary>
		/// <value></value>
		public override bool AllowResize
		{
			get
			{
				return true;
			}
		}

		private IEnumerable GetDesignTimeDataSource(int minimumRows, out bool dummyDataSource)
		{
			// Resolves the bound source through DataMember first, then samples it.
			return GetDesignTimeDataSource(GetResolvedSelectedDataSource(), minimumRows, out dummyDataSource);
		}

		private IEnumerable GetDesignTimeDataSource(IEnumerable selectedDataSource, int minimumRows, out bool dummyDataSource)
		{
			// Only designTimeDataTable is checked here. When it is null, the dummy table is still
			// reused from its own cache.
			DataTable dataTable = designTimeDataTable;
			dummyDataSource = false;
		
			// The sampled and the dummy table are cached until ResetDataSourceTable clears them
			// when DataSource or DataMember change.
			if (dataTable == null)
			{
				if (selectedDataSource != null)
				{
					// A DataView contributes its underlying table, so its own rows are shown. Any
					// other source is sampled into a new table.
					if (selectedDataSource is DataView)
					{
						designTimeDataTable = ((DataView)selectedDataSource).Table;
					}
					else
					{
						designTimeDataTable = DesignTimeData.CreateSampleDataTable(selectedDataSource);
					}
					dataTable = designTimeDataTable;
				}
				// Reached when nothing is bound or the binding resolves to null. dummyDataSource
				// then tells the caller that the preview uses generic data.
				if (dataTable == null)
				{
					if (dummyDataTable == null)
					{
						dummyDataTable = DesignTimeData.CreateDummyDataTable();
					}
					dataTable = dummyDataTable;
					dummyDataSource = true;
				}
			}
			IEnumerable enumerable = null;
			try
			{
				dataTable.BeginLoadData();
				// A table with child relations gets one row so the nested preview stays small; a
				// flat table gets minimumRows. Exceptions are swallowed, so the result is null if
				// the failure came before the rows were produced.
				enumerable = DesignTimeData.GetDesignTimeDataSource(dataTable, dataTable.ChildRelations.Count == 0 ? minimumRows : 1);
				InitChildTables(dataTable, minimumRows);
				dataTable.EndLoadData();
			}
			catch { } 
			return enumerable;
		}

		/// <summary>
		/// Walks the relation tree depth first, filling each child table with design-time rows. A
		/// child that has relations of its own gets one row, a leaf child gets minRows. A failure
		/// in one relation is swallowed and the loop moves on to the next.
		/// </summary>
		private void InitChildTables(DataTable dataTable, int minRows)
		{
			if (dataTable.ChildRelations.Count > 0)
			{
				foreach (DataRelation relation in dataTable.ChildRelations)
				{
					try
					{
						dataTable.BeginLoadData(); 
						DesignTimeData.GetDesignTimeDataSource(relation.ChildTable, relation.ChildTable.ChildRelations.Count == 0 ? minRows : 1 ); 
						InitChildTables(relation.ChildTable, minRows);
						dataTable.EndLoadData();
					}
					catch { } 
				}
			}                       
		}

		/// <summary>
		/// The get empty design time html.
		/// </summary>
		/// <returns></returns>
		protected override string GetEmptyDesignTimeHtml()
		{
			// Used when the control renders no markup.
			return CreatePlaceHolderDesignTimeHtml(); 
		}

		private void ResetDataSourceTable()
		{
			// Clearing both tables forces GetDesignTimeDataSource to resample. The dirty flag
			// makes the verb list rebuild, because whether the column-template verb appears
			// depends on dummyDataTable.
			designTimeDataTable = null;
			dummyDataTable = null;
			templateVerbsDirty = true;
		}

	/// <summary>
		/// The get design time html.
		/// </summary>
		/// <returns></returns>
		public override string GetDesignTimeHtml()
		{
			grid.PrepareForRepaintInDesigner();
			string designTimeHtml = null;

			// Picks the number of sample rows from the page size. For example, PageSize 10 gives 6
			// rows, while PageSize 0 or 25 gives 12.
			int mincount = grid.PageSize > 0 && grid.PageSize < 21 ? grid.PageSize - 4 : 12;
			IEnumerable designTimeDataSource;
			bool dummyDataSource = false;
			designTimeDataSource = GetDesignTimeDataSource(mincount, out dummyDataSource);
			try
			{
				// The grid's DataSource is replaced with the sample data before rendering. Any
				// exception from binding or rendering becomes the designer's error markup instead
				// of propagating.
				grid.DataSource = designTimeDataSource;
				grid.DataBind();
				designTimeHtml = base.GetDesignTimeHtml();
			}
			catch (Exception e)
			{
				return GetErrorDesignTimeHtml(e);
			}
			return designTimeHtml;
		}

		/// <summary>
		/// The pre filter properties.
		/// </summary>
		/// <param name="properties">The properties.</param>
		protected override void PreFilterProperties(IDictionary properties)
		{
			base.PreFilterProperties(properties);
		    var dataSourceKey = "DataSource";
			// Replaces the control's DataSource entry in the property grid with a string property
			// declared on this designer type, so edits go through the designer's DataSource
			// setter. The added DataSourceConverter lists the data sources available on the page.
			PropertyDescriptor dataSourceProp = (PropertyDescriptor)properties[dataSourceKey];
			if (dataSourceProp != null)
			{
				System.ComponentModel.AttributeCollection attributes = dataSourceProp.Attributes;

				// Copies every existing attribute and adds one slot for the converter, so none of
				// the original attributes are lost.
				Attribute[] newAttributes = new Attribute[attributes.Count + 1];
				attributes.CopyTo(newAttributes, 0);
				newAttributes[attributes.Count] = new TypeConverterAttribute(typeof(DataSourceConverter));

				dataSourceProp = TypeDescriptor.CreateProperty(this.GetType(), dataSourceKey, typeof(string), newAttributes);
				properties[dataSourceKey] = dataSourceProp;
			}
			
			var dataMemberKey = "DataMember";
			// Makes the same replacement for DataMember. DataMemberConverter gets the selected
			// source through this designer's IDataSourceProvider implementation.
			PropertyDescriptor dataMemberProp = (PropertyDescriptor) properties[dataMemberKey];
			if (dataMemberProp != null)
			{
				System.ComponentModel.AttributeCollection attributes = dataMemberProp.Attributes;

				Attribute[] newAttributes = new Attribute[attributes.Count + 1];
				attributes.CopyTo(newAttributes, 0);
				newAttributes[attributes.Count] = new TypeConverterAttribute(typeof(DataMemberConverter));

				dataMemberProp = TypeDescriptor.CreateProperty(this.GetType(), dataMemberKey, typeof(string), newAttributes);
				properties[dataMemberKey] = dataMemberProp;
			}
		}


		/// <summary>
		/// The get resolved selected data source.
		/// </summary>
		/// <returns></returns>
		public IEnumerable GetResolvedSelectedDataSource()
		{
			// Resolves the binding expression against the page's components and narrows it by
			// DataMember. Returns null when nothing is bound.
			DataBinding dataBinding = this.DataBindings["DataSource"];
			IEnumerable enumerable = null;
			if (dataBinding != null)
			{
				enumerable = DesignTimeData.GetSelectedDataSource(Component, dataBinding.Expression, this.DataMember);
			}
			return enumerable;
		}

	/// <summary>
		/// The get selected data source.
		/// </summary>
		/// <returns></returns>
		public object GetSelectedDataSource()
		{
			DataBinding dataBinding = DataBindings["DataSource"];
			if (dataBinding != null)
			{
				// Returns the bound object without applying DataMember, as IDataSourceProvider
				// expects.
				return DesignTimeData.GetSelectedDataSource(Component, dataBinding.Expression);
			}
			return null;
		}

		/// <summary>
		/// Gets a value indicating whether DesignTimeHtml requires LoadComplete.
		/// </summary>
		/// <value></value>
		public override bool DesignTimeHtmlRequiresLoadComplete
		{
			get
			{
				// Load completion is requested only when a DataSource binding expression exists.
				return DataSource.Length != 0;
			}
		}
		#endregion Override WebControlDesigner Methods

		#region Control Template

		private ITemplate GetTemplate(ITemplateEditingFrame editingFrame, string templateName)
		{
			// Finds the target object recorded for this frame; an unknown frame yields null.
			object o = templateObjectsHT[editingFrame];
			if (o != null)
			{
				// A template name that matches a property on the target is read through that
				// property. Otherwise the name is treated as a summary column name or a button bar
				// item type, matching the names that ResetTemplateNames builds.
				PropertyDescriptor prop = TypeDescriptor.GetProperties(o)[templateName];
				if (prop != null)
				{
					return prop.GetValue(o) as ITemplate;
				}
				else
				{
					// Retrieve summary column item template and button template
					if (o is GridSummaryRowDescriptor)
					{
						GridSummaryRowDescriptor srd = o as GridSummaryRowDescriptor;
						foreach (GridSummaryColumnDescriptor col in srd.SummaryColumns)
						{
							if (col.Name == templateName)
							{
								return col.DisplayTemplate;
							}
						}
					}
					else if (o is ButtonBar) 
					{
						ButtonBar btnBar = o as ButtonBar;
						foreach (ButtonBarItem btn in btnBar.BarItems)
						{
							if (btn.ButtonBarItemType.ToString().Equals(templateName))
							{
								return btn.ButtonTemplate;
							}
				}
					}
				}
			}
			return null;
		}

		private void SetTemplate(ITemplateEditingFrame editingFrame, string templateName, ITemplate template)
		{
			object o = templateObjectsHT[editingFrame];
			if (o != null)
			{
				// Mirrors GetTemplate: property first, then summary column by name, then button
				// bar items by type name.
				PropertyDescriptor prop = TypeDescriptor.GetProperties(o)[templateName];
				if (prop != null)
				{
					prop.SetValue(o, template);
				}
				else
				{
					// Retrieve summary column item template and button template
					if (o is GridSummaryRowDescriptor)
					{
						GridSummaryRowDescriptor srd = o as GridSummaryRowDescriptor;
						foreach (GridSummaryColumnDescriptor col in srd.SummaryColumns)
						{
							if (col.Name == templateName)
							{
								col.DisplayTemplate = template;
								// Stops at the first column with that name. The button-bar loop
								// below, by contrast, sets every item whose type name matches.
								break;
							}
						}
					}
					else if (o is ButtonBar) 
					{
						ButtonBar btnBar = o as ButtonBar;
						foreach (ButtonBarItem btn in btnBar.BarItems)
						{
							if (btn.ButtonBarItemType.ToString().Equals(templateName))
							{
								btn.ButtonTemplate = template;
							}
						}
					}
				}
			}
		}
		#endregion

		#region Override TemplateControlDesigner Methods

		private void ResetTemplateNames(TemplateEditingVerb verb)
		{
			ArrayList templateNamesArray = new ArrayList();

			// Each check below tests templateObjects[verb.Index] on its own. For the table
			// descriptor, the verb index picks the set: 0 for data templates, 1 for control
			// templates.
			if (templateObjects[verb.Index] is GridTableDescriptor)
			{
				switch(verb.Index)
				{
					case 0: // It's for the data templates
					{
						templateNamesArray.Add("HeaderTemplate");
						templateNamesArray.Add("ItemTemplate");
						templateNamesArray.Add("EditItemTemplate");
						templateNamesArray.Add("GroupItemTemplate");
						templateNamesArray.Add("PreviewTemplate");
						templateNamesArray.Add("FooterTemplate");
						templateNamesArray.Add("FormModeTemplate");
						break;
					}
					case 1: // It's for the control templates
					{
						templateNamesArray.Add("RowBtnTemplate");
						templateNamesArray.Add("ExpandBtnTemplate");
						break;
			}
				}
			}
			if (templateObjects[verb.Index] is GridColumnDescriptorCollection)
			{
				// Asks which column to edit, with the first one preselected, and reads the
				// selected index however the dialog was closed. The chosen column then replaces
				// the collection in templateObjects, so the frame created next edits that column's
				// templates.
				TemplateItemPickerDlg picker = new TemplateItemPickerDlg();
				picker.ListBoxTitle = "Select the Column to edit:";
				GridColumnDescriptorCollection columnCollection = templateObjects[verb.Index] as GridColumnDescriptorCollection;
				foreach(GridColumnDescriptor column in columnCollection)
				{
					picker.ListBox.Items.Add(column.HeaderText + " (" + column.Name + ")");
				}
				picker.ListBox.SelectedIndex = 0;
				picker.ShowDialog();
				int columnIndex = picker.ListBox.SelectedIndex;
				picker.Dispose();
				templateObjects[verb.Index] = columnCollection[columnIndex];
				templateNamesArray.Add("HeaderTemplate");
				templateNamesArray.Add("ItemTemplate");
				templateNamesArray.Add("EditItemTemplate");
				templateNamesArray.Add("FooterTemplate");
			}

			if (templateObjects[verb.Index] is GridGroupingControl)
			{
				templateNamesArray.Add("ButtonTemplate");
				templateNamesArray.Add("GroupDropAreaTemplate");
			}

			if (templateObjects[verb.Index] is ButtonBar) 
			{
				// A button bar offers its own ButtonTemplate plus one template per item, named
				// after the item's type.
				templateNamesArray.Add("ButtonTemplate");
				ButtonBar btnBar = templateObjects[verb.Index] as ButtonBar;
				foreach (ButtonBarItem btn in btnBar.BarItems)
				{
					templateNamesArray.Add(btn.ButtonBarItemType.ToString());
				}
			}
			// Used for SummaryRow custom controls and their column's itemTemplate.
			if (templateObjects[verb.Index] is GridSummaryRowDescriptor)
			{
				// A summary row offers TitleTemplate plus one template per summary column, named
				// after the column.
				templateNamesArray.Add("TitleTemplate");
				GridSummaryRowDescriptor srd = templateObjects[verb.Index] as GridSummaryRowDescriptor;
				foreach (GridSummaryColumnDescriptor col in srd.SummaryColumns)
				{					
					templateNamesArray.Add(col.Name);
				}
			}

			templateNames = (string[])templateNamesArray.ToArray(typeof(string));
		}

		/// <summary>
		/// The create template editing frame.
		/// </summary>
		/// <param name="verb">The verb.</param>
		/// <returns></returns>
		protected override ITemplateEditingFrame CreateTemplateEditingFrame(TemplateEditingVerb verb)
		{
			ITemplateEditingService frameService = (ITemplateEditingService)GetService(typeof(ITemplateEditingService));
			// Must run first: it fills templateNames and may replace templateObjects[verb.Index]
			// with a picked column, and both are used below.
			ResetTemplateNames(verb);

			// Every template in the frame gets the grid's control style.
			Style[] tempStyle = new Style[templateNames.Length];
			for (int i = 0; i < tempStyle.Length; i++)
			{
				tempStyle[i] = grid.ControlStyle;
			}
			ITemplateEditingFrame frame = frameService.CreateFrame(this, verb.Text, templateNames, grid.ControlStyle, tempStyle);
			// Records the frame's target so GetTemplate and SetTemplate can find it. Hashtable.Add
			// throws if the same frame is added twice.
			templateObjectsHT.Add(frame, templateObjects[verb.Index]);
			return frame;
		}

		private void DisposeTemplateVerbs()
		{
			if (templateVerbs != null)
			{
				foreach (TemplateEditingVerb verb in templateVerbs)
				{
					verb.Dispose();
				}
				templateVerbs = null; 
				templateVerbsDirty = true;
			}
		}

		/// <summary>
		/// The get cached template editing verbs.
		/// </summary>
		/// <returns></returns>
		protected override TemplateEditingVerb[] GetCachedTemplateEditingVerbs()
		{
			if (templateVerbsDirty)
			{
				templateObjectsHT.Clear();
				DisposeTemplateVerbs();
				// The three fixed slots are item templates, control templates and the all-bars
				// button template. The column verb is added only when the preview does not use the
				// dummy table. For example, real data with two button bars and one summary row
				// gives 3 + 1 + 2 + 1 = 7 verbs: 0 items, 1 controls, 2 columns, 3 all bars, 4 and
				// 5 the bars, and 6 the summary row.
				int size = 3;
				if (dummyDataTable == null)
					size += 1;
				size += grid.ButtonBars.Count + grid.TableDescriptor.SummaryRows.Count;
				
				templateVerbs = new TemplateEditingVerb[size];
				templateObjects = new object[size];
				// Verbs 0 and 1 both target the table descriptor; ResetTemplateNames tells them
				// apart by index.
				templateVerbs[0] = new TemplateEditingVerb("&Item Templates", 0, this);
				templateObjects[0] = grid.TableDescriptor;
				templateVerbs[1] = new TemplateEditingVerb("&Control Templates", 1, this);
				templateObjects[1] = grid.TableDescriptor;
				
				int startIndex = 2;
				if (dummyDataTable == null)
				{
					templateVerbs[startIndex] = new TemplateEditingVerb("Column Templates...",startIndex , this);
					templateObjects[startIndex] = grid.TableDescriptor.Columns;
					startIndex++;
				}

				templateVerbs[startIndex] = new TemplateEditingVerb("Button Template (All Bars)", startIndex, this);
				templateObjects[startIndex] = grid;
				startIndex++;

				for (int i = 0; i < grid.ButtonBars.Count; i++)
				{
					templateVerbs[i + startIndex] = new TemplateEditingVerb(string.Format("ButtonBar {0} Template", i), i+startIndex, this);
					templateObjects[i + startIndex] = grid.ButtonBars[i];
				}
				// Moves past the bar verbs so the summary-row verbs follow them.
				startIndex += grid.ButtonBars.Count;
				// Control template for each Summary Row
				for (int i = 0; i < grid.TableDescriptor.SummaryRows.Count; i++)
				{
					templateVerbs[i + startIndex] = new TemplateEditingVerb("SummaryRow &" + i, i+startIndex, this);
					templateObjects[i + startIndex] = grid.TableDescriptor.SummaryRows[i];
				}
				// Cleared only after every slot is filled.
				templateVerbsDirty = false;
			}
			return templateVerbs;
		}
		
		/// <summary>
		/// The get template content.
		/// </summary>
		/// <param name="editingFrame">The editing frame.</param>
		/// <param name="templateName">The template name.</param>
		/// <param name="allowEditing">The allow editing.</param>
		/// <returns></returns>
		public override string GetTemplateContent(ITemplateEditingFrame editingFrame, string templateName, out bool allowEditing)
		{
			// Editing is always allowed. A missing template yields an empty string.
			allowEditing = true;
			ITemplate template = GetTemplate(editingFrame, templateName);
			string content = string.Empty;
			if (template != null)
			{
				content = GetTextFromTemplate(template);
			}
			return content;
		}

		/// <summary>
		/// The set template content.
		/// </summary>
		/// <param name="editingFrame">The editing frame.</param>
		/// <param name="templateName">The template name.</param>
		/// <param name="templateContent">The template content.</param>
		public override void SetTemplateContent(ITemplateEditingFrame editingFrame, string templateName, string templateContent)
		{
			ITemplate template = null;
			// Null or empty content clears the template by storing null.
			if (templateContent != null && templateContent.Length != 0)
			{
				template = GetTemplateFromText(templateContent);
			}
			SetTemplate(editingFrame, templateName, template);
		}
		#endregion
	}
}
