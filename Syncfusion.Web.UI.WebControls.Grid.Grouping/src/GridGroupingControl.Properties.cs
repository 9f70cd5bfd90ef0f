using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Web;
using System.Web.Caching;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Grouping;

using Syncfusion.Web.UI.WebControls.Grid.Grouping.Design;
using Table = System.Web.UI.WebControls.Table;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    /// <summary>
    /// Represents a GridGroupingControl server web control.
    /// </summary>
    /// <remarks>
    /// <para>
    /// You can add the <see cref="GridGroupingControl"/> server control to a Web Forms page 
    /// to provide Data-bound grouping functionality. 
    /// The <see cref="Table"/> property of the <see cref="GridGroupingControl"/> instance is mapped to a <see cref="GridTable"/> instance that operates 
    /// on a <see cref="RecordList"/> managed by a <see cref="GridTableDataModel"/>. 
    /// The <see cref="GridGroupingControl"/> instance does not directly bind to or load data from variety of sources. To bind to data you first have to attach the
    /// <see cref="GridTable"/> to a data source.
    /// </para>
    /// </remarks>
    public partial class GridGroupingControl : WebControl, IImagePropertiesOwner, IPropertiesCollectionOwner, IOptionsOwner, IPostBackEventHandler, ICustomTypeDescriptor
    {
        #region Properties

        /// <summary>
        /// Specifies the background color of expand Buttons.
        /// </summary>
        /// <value>
        /// <para>
        /// The default value is SystemColors.Control.
        /// </para>
        /// </value>
        [ 
            Bindable(true), 
            Category("Appearance"), 
            DefaultValue(typeof(Color), "Control"), 
            Description("Specifies the background color of expand Buttons.")            
        ]
        public Color ExpandButtonBackColor
        {
            // Every appearance and text property below follows one pattern. The getter returns the
            // default when the view state entry is null. The setter stores null when the value
            // equals the default, so default values add nothing to the serialized view state.
            get
            {
                object bc = ViewState["ExpandButtonBackColor"];
                if (bc == null)
                    return Color.FromKnownColor(KnownColor.Control);
                else
                    return (Color)bc;
            }
            set
            {
                // Only a colour that is the known colour Control counts as the default. A colour
                // built from the same ARGB values, for example with Color.FromArgb, is not a known
                // colour and is stored explicitly.
                if (!value.IsKnownColor || value.ToKnownColor() != KnownColor.Control)
                    ViewState["ExpandButtonBackColor"] = value;
                else
                    ViewState["ExpandButtonBackColor"] = null;
            }
        }

        /// <summary>
        /// Specifies the border color of the expand buttons.
        /// </summary>
        /// <value>
        /// <para>
        /// The default value is SystemColors.ControlDark.
        /// </para>
        /// </value>
        [ 
            Bindable(true), 
            Category("Appearance"), 
            DefaultValue(typeof(Color), "ControlDark"), 
            Description("Specifies the border color of the expand buttons.")            
        ]
        public Color ExpandButtonBorderColor
        {
            get
            {
                object bc = ViewState["ExpandButtonBorderColor"];
                if (bc == null)
                    return Color.FromKnownColor(KnownColor.ControlDark);
                else
                    return (Color) bc;
            }
            set
            {
                // Same rule as above with ControlDark as the default. An equal ARGB value that is
                // not the known colour is still stored.
                if (!value.IsKnownColor || value.ToKnownColor() != KnownColor.ControlDark)
                    ViewState["ExpandButtonBorderColor"] = value;
                else
                    ViewState["ExpandButtonBorderColor"] = null;
            }
        }
        /// <summary>
        /// Specifies the background color of the hot-tracked expand buttons.
        /// </summary>
        /// <value>
        /// <para>
        /// The default value is SystemColors.ControlDark.
        /// </para>
        /// </value>
        /// <remarks>
        /// Specify the background color of the hot-tracked expand buttons. This is only relevant 
        /// when both the <see cref="ShowExpandButtons"/> and <see cref="HotTrack"/> propeties are set to true.
        /// </remarks>
        [ 
            Bindable(true), 
            Category("Appearance"), 
            DefaultValue(typeof(Color), "ControlDark"), 
            Description("Specifies the background color of the hot-tracked expand buttons.")            
        ]
        public Color ExpandButtonHotTrackBackColor
        {
            get
            {
                object bc = ViewState["ExpandButtonHotTrackBackColor"];
                if (bc == null)
                    return Color.FromKnownColor(KnownColor.ControlDark);
                else
                    return (Color) bc;
            }
            set
            {
                if (!value.IsKnownColor || value.ToKnownColor() != KnownColor.ControlDark)
                    ViewState["ExpandButtonHotTrackBackColor"] = value;
                else
                    ViewState["ExpandButtonHotTrackBackColor"] = null;
            }
        }

        /// <summary>
        /// Specifies the border color of the hot-tracked expand buttons.
        /// </summary>
        /// <value>
        /// <para>
        /// The default value is SystemColors.ControlDarkDark.
        /// </para>
        /// </value>
        /// <remarks>
        /// Specify the border color of the hot-tracked expand buttons. This is only relevant 
        /// when both the <see cref="ShowExpandButtons"/> and <see cref="HotTrack"/> propeties are set to true.
        /// </remarks>
        [ 
            Bindable(true), 
            Category("Appearance"), 
            DefaultValue(typeof(Color), "ControlDarkDark"), 
            Description("Specifies the border color of the hot-tracked expand buttons.")            
        ]
        public Color ExpandButtonHotTrackBorderColor
        {
            get
            {
                object bc = ViewState["ExpandButtonHotTrackBorderColor"];
                if (bc == null)
                    return Color.FromKnownColor(KnownColor.ControlDarkDark);
                else
                    return (Color) bc;
            }
            set
            {
                if (!value.IsKnownColor || value.ToKnownColor() != KnownColor.ControlDarkDark)
                    ViewState["ExpandButtonHotTrackBorderColor"] = value;
                else
                    ViewState["ExpandButtonHotTrackBorderColor"] = null;
            }
        }

        /// <summary>
        /// Specifies the style of the focused row border in the grid.
        /// </summary>
        /// <value>
        /// <para>
        /// The default value is BorderStyle.Dashed.
        /// </para>
        /// </value>
        /// <seealso cref="ShowFocusedBorder"/>
        [ 
            Bindable(true), 
            Category("Appearance"), 
            DefaultValue(BorderStyle.Dashed), 
            Description("Specifies the style of the focused row border in the grid.")            
        ]
        public BorderStyle FocusedBorderStyle
        {
            get
            {
                object bc = ViewState["FocusedBorderStyle"];
                if (bc == null)
                    return BorderStyle.Dashed;
                else
                    return (BorderStyle) bc;
            }
            set
            {
                // Dashed is the default, so only other styles are kept in view state.
                if (value != BorderStyle.Dashed)
                    ViewState["FocusedBorderStyle"] = value;
                else
                    ViewState["FocusedBorderStyle"] = null;
            }
        }
        /// <summary>
        /// Specifies the color of the focused row border in the grid.
        /// </summary>
        /// <value>
        /// <para>
        /// The default value is SystemColors.Highlight.
        /// </para>
        /// </value>
        [ 
            Bindable(true), 
            Category("Appearance"), 
            DefaultValue(typeof(Color), "Highlight"), 
            Description("Specifies the color of the focused row border in the grid.")            
        ]
        public Color FocusedBorderColor
        {
            get
            {
                object bc = ViewState["FocusedBorderColor"];
                if (bc == null)
                    return Color.FromKnownColor(KnownColor.Highlight);
                else
                    return (Color)bc;
            }
            set
            {
                if (!value.IsKnownColor || value.ToKnownColor() != KnownColor.Highlight)
                    ViewState["FocusedBorderColor"] = value;
                else
                    ViewState["FocusedBorderColor"] = null;
            }
        }
        /// <summary>
        /// Specifies the border color of the hot-tracked headers.
        /// </summary>
        /// <value>
        /// <para>
        /// The default value is SystemColors.ControlDarkDark.
        /// </para>
        /// </value>
        /// <remarks>
        /// Specify the border color of the hot-tracked headers. This is only relevant 
        /// when the <see cref="HotTrack"/> propety is set to true.
        /// </remarks>
        [ 
            Bindable(true), 
            Category("Appearance"), 
            DefaultValue(typeof(Color), "ControlDarkDark"), 
            Description("Specifies the border color of the hot-tracked headers.")            
        ]
        public Color HeaderHotTrackBorderColor
        {
            get
            {
                object bc = ViewState["HeaderHotTrackBorderColor"];
                if (bc == null)
                    return Color.FromKnownColor(KnownColor.ControlDarkDark);
                else
                    return (Color) bc;
            }
            set
            {
                if (!value.IsKnownColor || value.ToKnownColor() != KnownColor.ControlDarkDark)
                    ViewState["HeaderHotTrackBorderColor"] = value;
                else
                    ViewState["HeaderHotTrackBorderColor"] = null;
            }
        }


        /// <exclude/>
        internal Options Options
        {
            // Options is created on first use and bound to this control as its owner. All the
            // boolean Show/Allow/PostBack properties read and write through this one instance.
            get
            {
                if (this.options == null)
                    this.options = new Options(this);
                return this.options;
            }
        }

        /// <summary>
        /// Specifies a value indicating whether the group drop area is displayed.
        /// </summary>
        /// <value>
        /// <para>
        /// The default value is true.
        /// </para>
        /// </value>
        [ 
            DefaultValue(true), 
            Category("Appearance"), 
            Description("Specifies a value indicating whether the group drop area is displayed.")
        ]
        public bool ShowGroupDropArea
        {
            get
            {
                return this.Options.ShowGroupDropArea;
            }
            set
            {
                this.Options.ShowGroupDropArea = value;
            }
        }

        /// <summary>
        /// Specifies a value indicating whether the current record Indicator is displayed.
        /// </summary>
        /// <value>
        /// <para>
        /// The default value is true.
        /// </para>
        /// </value>
        /// <remarks>
        /// The Syncfusion.Web.UI.WebControls.Grid.Grouping.Options.ShowIndicator property 
        /// allows to specify whether the current record indicator is displayed in the grid.
        /// </remarks>
        [ 
            DefaultValue(true), 
            Category("Appearance"), 
            Description("Specifies a value indicating whether the current record Indicator is displayed.")
        ]
        public bool ShowIndicator
        {
            get
            {
                return this.Options.ShowIndicator;
            }
            set
            {
                this.Options.ShowIndicator = value;
            }
        }

        /// <summary>
        /// Specifies whether a border with a specified color and style is drawn around the focused row.
        /// </summary>
        /// <value>
        /// The default value is false.
        /// </value>
        /// <seealso cref="FocusedBorderColor"/>
        /// <seealso cref="FocusedBorderStyle"/>
        [ 
            DefaultValue(false), 
            Category("Appearance"), 
            Description("Specifies whether a border with a specified color and style is drawn around the focused row.")
        ]
        public bool ShowFocusedBorder
        {
            get
            {
                return this.Options.ShowFocusedBorder;
            }
            set
            {
                this.Options.ShowFocusedBorder = value;
            }
        }

        /// <summary>
        /// Specify whether the controls in the grid are drawn flat.
        /// </summary>
        /// <value>
        /// <para>
        /// The default value is false.
        /// </para>
        /// </value>
        /// <remarks>
        /// Specify whether the controls in the grid are drawn flat. This property enables you to set a
        /// grid between a 3D grid (the default) and a flat grid.
        /// </remarks>
        [ 
            DefaultValue(false), 
            Category("Appearance"), 
            Description(" Specifies whether the controls in the grid are drawn flat.")
        ]
        public bool FlatStyle
        {
            get
            {
                return this.Options.FlatStyle;
            }
            set
            {
                this.Options.FlatStyle = value;
            }
        }

        /// <summary>
        /// Specifies whether the HotTrack feature is enabled.
        /// </summary>
        /// <value>
        /// The default value is false.
        /// </value>
        [ 
            DefaultValue(false), 
            Category("Appearance"), 
            Description("Specifies whether the HotTrack feature is enabled.")
        ]
        public bool HotTrack
        {
            get
            {
                return this.Options.HotTrack;
            }
            set
            {
                this.Options.HotTrack = value;
            }
        }
        /// <summary>
        /// Contains file names of the images used by the grid control.
        /// </summary>
        [
        Category("Appearance"),
        Description("Contains file names of the images used by the grid control."),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty),
        NotifyParentProperty(true)
        ]
        public Images Images
        {
            get
            {
                // Created on first access with this control as owner, so the images object is
                // never null for callers.
                if (images == null)
                    images = new Images(this);
                return images;
            }
        }

        /// <summary>
        /// Contains tooltip texts for the bar buttons used by the grid control.
        /// </summary>
        [
		NotifyParentProperty(true),
        Category("Strings"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty),
        Description("Contains tooltip texts for the bar buttons used by the grid control.")
        ]
        public ButtonTooltips ButtonTooltips
        {
            get
            {
                // Created lazily like Images. The owner reference lets the tooltip collection
                // notify this control of changes.
                if (this.buttonTooltips == null)
                    this.buttonTooltips = new ButtonTooltips(this);
                return this.buttonTooltips;
            }
        }

        /// <summary>
        /// Specifies a value indicating whether to display a confirmation dialog when the end user tries to delete a row from the grid.
        /// </summary>
        /// <value>
        /// <para>
        /// the default value is true.
        /// </para>
        /// </value>
        [
        Category("Behavior"),
        DefaultValue(true),
        Description("Specifies a value indicating whether to display a confirmation dialog when the end user tries to delete a row from the grid.")
        ]
        public bool ConfirmDelete
        {
            get
            {
                return this.Options.ConfirmDelete;
            }
            set
            {
                this.Options.ConfirmDelete = value;
            }
        }

        /// <summary>
        /// Specifies a value indicating whether the end user can perform sorting by multiple columns on the grid control.
        /// </summary>
        /// <value>
        /// <para>
        /// the default value is true.
        /// </para>
        /// </value>
        [
        Category("Behavior"),
        DefaultValue(true),
        Description("Specifies a value indicating whether the end user can perform sorting by multiple columns on the grid control.")
        ]
        public bool AllowMultiSorting
        {
            get
            {
                return this.Options.AllowMultiSorting;
            }
            set
            {
                this.Options.AllowMultiSorting = value;
            }
        }

        /// <summary>
        /// Specifies a value indicating whether a postback is generated when the end user double clicks on a row.
        /// </summary>
        /// <value>
        /// <para>
        /// the default value is true.
        /// </para>
        /// </value>
        [
        DefaultValue(true),
        Category("Behavior"),
        Description("Specifies a value indicating whether a postback is generated when the end user double clicks on a row.")
        ]
        public bool PostBackOnRowDblClick
        {
            get
            {
                return this.Options.PostBackOnRowDblClick;
            }
            set
            {
                this.Options.PostBackOnRowDblClick = value;
            }
        }

        /// <summary>
        /// Specifies a value indicating whether a postback is generated each time focus shifts to another row within the current page.
        /// </summary>
        /// <value>
        /// <para>
        /// the default value is false.
        /// </para>
        /// </value>
        [
        DefaultValue(false),
        Category("Behavior"),
        Description("Specifies a value indicating whether a postback is generated each time focus shifts to another row within the current page.")
        ]
        public bool PostBackOnFocusedChanged
        {
            get
            {
                return this.Options.PostBackOnFocusedChanged;
            }
            set
            {
                this.Options.PostBackOnFocusedChanged = value;
            }
        }

        /// <summary>
        /// Returns a collection of Button Bars in the <see cref="Syncfusion.Web.UI.WebControls.Grid.Grouping.GridGroupingControl"/> control.
        /// </summary>
        [
        PersistenceMode(PersistenceMode.InnerProperty),
        Editor(typeof(BarCollectionEditor), typeof(System.Drawing.Design.UITypeEditor)),
        Description("Returns a collection of Button Bars in the GridGroupingControl control.")
        ]
        public ButtonBarCollection ButtonBars
        {
            get
            {
                if (this.buttonBars == null)
                {
                    this.buttonBars = new ButtonBarCollection(this);
                    // The collection is created on first access, which may come after view state
                    // tracking has started. Without this call, later changes to the bars would not
                    // be marked dirty and would be lost on postback.
                    if (IsTrackingViewState)
                        ((IStateManager) this.buttonBars).TrackViewState();
                }
                return this.buttonBars;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the grid is in read-only mode.
        /// </summary>
        [
        DefaultValue(false),
        Category("Behavior"),        
        Description("Gets or sets a value indicating whether the grid is in read-only mode.")
        ]
        public bool ReadOnly
        {
            get
            {
                object o = ViewState["ReadOnly"];
                if (o == null)
                    return false;
                else
                    return (bool) o;
            }
            set
            {
                // Only true is stored. Setting false clears the entry, and the getter then falls
                // back to false.
                if (value)
                    ViewState["ReadOnly"] = value;
                else
                    ViewState["ReadOnly"] = null;
            }
        }
        #endregion

        #region IPropertiesCollectionOwner implementation

        /// <summary>
        /// Changes to a properties collection are passed to the designer, so design-time edits are
        /// persisted.
        /// </summary>
        void IPropertiesCollectionOwner.OnPropertiesCollectionChanged()
        {
            this.NotifyDesignerOfChanges();
        }
        #endregion

        #region IGridOptionsOwner implementation
        /// <summary>
        /// Option changes are reported to the designer in the same way as property collection
        /// changes.
        /// </summary>
        void IOptionsOwner.OnOptionsChanged()
        {
            this.NotifyDesignerOfChanges();
        }
        void IOptionsOwner.ResetRowListCreated()
        {
        }
        #endregion

        #region Flash properties
        /// <summary>
        /// Specifies the template used for rendering buttons displayed within Button Bars.
        /// </summary>
        [
        Browsable(false),
        TemplateContainer(typeof(GridButtonBarItemCell)),
        DefaultValue(null),
        Description("Specifies the template used for rendering buttons displayed within Button Bars of the GridGroupingControl control."),
        PersistenceMode(PersistenceMode.InnerProperty)
        ]
        public virtual ITemplate ButtonTemplate
        {
            get
            {
                return barBtnTemplate;
            }
            set
            {
                barBtnTemplate = value;
            }
        }
        /// <summary>
        /// Gets / sets the template used to display the group drop area of the GroupingGridWebControl control when no grouping is applied.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [
        Browsable(false),
        DefaultValue(null),
        Description("Gets / sets the template used to display the group drop area of the GroupingGridWebControl control when no grouping is applied."),
        PersistenceMode(PersistenceMode.InnerProperty)
        ]
        public virtual ITemplate GroupDropAreaTemplate
        {
            get
            {
                return groupDropAreaTemplate;
            }
            set
            {
                groupDropAreaTemplate = value;
            }
        }
        /// <summary>
        /// Specifies the tooltip text displayed within the group drop area when no grouping is applied.
        /// </summary>
        [
        DefaultValue("Drag a column header here to group by that column"),
        Category("Strings"),
        Description("Specifies the tooltip text displayed within the group drop area when no grouping is applied.")
        ]
        public string GroupDropAreaTextTooltip
        {
            get
            {
                object o = ViewState["GroupDropAreaTextTooltip"];

                if (o == null)
                    return "Drag a column header here to group by that column";
                else
                    return (string) o;
            }
            set
            {
                // Only a text that differs from the built-in default is stored. Assigning the
                // default text again clears the entry.
                if (value != "Drag a column header here to group by that column")
                    ViewState["GroupDropAreaTextTooltip"] = value;
                else
                    ViewState["GroupDropAreaTextTooltip"] = null;
            }
        }

        /// <summary>
        /// Specifies the text displayed within the group drop area when no grouping is applied.
        /// </summary>
        [
        DefaultValue("Drag columns here"),
        Category("Strings"),
        Description("Specifies the text displayed within the group drop area when no grouping is applied.")
        ]
        public string GroupDropAreaText
        {
            get
            {
                object o = ViewState["GroupDropAreaText"];
                
                if (o == null)
                    return "Drag columns here";
                else
                    return (string) o;
            }
            set
            {
                // Same rule as the tooltip above, with "Drag columns here" as the default text.
                if (value != "Drag columns here")
                    ViewState["GroupDropAreaText"] = value;
                else
                    ViewState["GroupDropAreaText"] = null;
            }
        }
        
        /// <exclude/>
        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        Browsable(false)
        ]
        internal int VisibleRowsCount
        {
            get
            {
                // Counts the display elements of the top-level group, not the source records.
                // Group captions and other display rows are included in the total.
                return Table.TopLevelGroup.DisplayElements.Count;
            }
        }

        /// <exclude/>
        internal int Pages
        {
            get
            {
                // When pic is set, its LastPage is used. Otherwise the page count is the visible
                // display elements divided by PageSize, rounded up. For example, 25 elements at
                // the default size of 12 give 3 pages, and 24 give 2.
                if (pic != null)
                    return pic.LastPage;
                else
                    return (int) Math.Ceiling(VisibleRowsCount / (double) this.PageSize);
            }
        }

        /// <exclude/>
        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        Browsable(false),
        Description("Returns true if the current row is being edited.")
        ]
        public bool IsEditing
        {
            get
            {
                // Returns false when Table is null, so this can be read before a table exists.
                // Otherwise it reports whether the current record manager is editing.
                if (Table != null && Table.CurrentRecordManager.IsEditing)
                {
                    return true;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Specifies the current page to be shown. Specify 0 to turn off paging.
        /// </summary>
        /// <value>The page this grid currently displays. The default is 1.</value>
        [
        DefaultValue(1), 
        Category("Layout"), 
        Description("Specifies the current page to be shown. Specify 0 to turn off paging.")
        ]
        public int CurrentPage
        {
            // The getter returns whatever was stored, including 0. A stored 0 means paging is
            // turned off.
            get
            {
                if (ViewState["CurrentPage"] != null)
                    return (int) ViewState["CurrentPage"];
                else
                    return 1;
            }
            set
            {
                // Unlike the other properties, the default page 1 is removed from view state
                // instead of set to null. Either way the getter returns 1.
                if (value == 1)
                    ViewState.Remove("CurrentPage");
                else
                    ViewState["CurrentPage"] = value;
            }
        }

        /// <summary>
        /// Specifies the number of rows to display within a single page of the grid control.
        /// </summary>
        /// <remarks>
        /// <para>
        /// The grid must have AllowPaging set to true for paging to occur. 
        /// </para>
        /// <para>Set PageSize >= 4: the grid footer is displayed (and reserves one row for itself).
        /// </para>
        /// <para>
        /// Set PageSize between 2 and 3 values: the grid footer is not displayed but the navigation bar will show an "Access to hidden rows" message.
        /// </para>
        /// <para>
        /// Setting PageSize to being 1 results in infinite  page navigation mode. In this mode :
        /// <ul>
        /// <li>The navigation bar will display a "Show All Rows" button instead of "Next/Previous" buttons.</li>
        /// <li>The grid displays all the rows without scrollbars.</li>
        /// </ul>
        /// </para>
        /// </remarks>
        [
        Bindable(true), 
        DefaultValue(DefaultPageSize), 
        Category("Layout"), 
        Description("Specifies the number of rows to display within a single page of the grid control.")
        ]
        public int PageSize
        {
            get
            {
                object o = ViewState["PageSize"];
                if (o == null)
                    return DefaultPageSize;
                else
                    return (int) o;
            }
            set
            {
                // Assignment is delegated to SetPageSize, which decides what is stored. The getter
                // returns DefaultPageSize when nothing has been stored.
                SetPageSize(value);
            }
        }
        /// <exclude/>
        public GridFormEditCell FormEditCell
        {
            get
            {
                return this.curFormEditCell;
            }
        }

		/// <exclude/>
        internal ButtonBar NavigatorBar
        {
            get
            {
                return navigatorBar;
            }
            set
            {
                navigatorBar = value;
            }
        }

		/// <exclude/>
        internal ButtonBar PagerBar
        {
            get
            {
                return pagerBar;
            }
            set
            {
                pagerBar = value;
            }
        }

        /// <exclude/>
        internal bool GetButtonVisibility(ButtonBar bar, ButtonBarItemType buttonType)
        {
            // Returns the visibility of the first item with the given type. If the bar has no item
            // of that type, it returns false.
            foreach(ButtonBarItem item in bar.BarItems)
                if(item.ButtonBarItemType == buttonType)
                    return item.Visible;

            return false;
        }

        /// <exclude/>
        internal void SetButtonVisibility(ButtonBar bar, ButtonBarItemType buttonType, bool value)
        {
            // Unlike the getter, this sets every item of the given type, not only the first one.
            // If none matches, nothing changes.
            foreach(ButtonBarItem item in bar.BarItems)
                if(item.ButtonBarItemType == buttonType)
                    item.Visible = value;
        }
        #endregion

        /// <summary>
        /// Turns a bar button ID of the form "barIndex~itemIndex" into the button it names. For
        /// example, "1~3" gives item 3 of ButtonBars[1]. An ID that does not split into exactly two
        /// parts returns null. A part that is not a number makes Convert.ToInt32 throw
        /// FormatException. An index outside the collections fails in the indexers instead of
        /// returning null.
        /// </summary>
        private ButtonBarItem ParseBarButtonID(string barButtonID)
        {
            char[] sep = new char[]{'~'};

            string[] id = barButtonID.Split(sep);

            if(id != null && id.Length == 2)
            {
                int barIndex = System.Convert.ToInt32(id[0]);
                int itemIndex = System.Convert.ToInt32(id[1]);

                // The "as" cast gives null if the entry at barIndex is not a ButtonBar. The next
                // line would then throw.
                ButtonBar bar = ButtonBars[barIndex] as ButtonBar;

                return bar.BarItems[itemIndex] as ButtonBarItem;
            }

            return null;
        }
        
        /// <summary>
        /// Adds one table row that hosts the bar, plus an optional spacer row. The spacer goes
        /// before the bar row for bars below the grid and after it for bars above the grid, so the
        /// gap always falls between the bar and the grid.
        /// </summary>
        private void AddButtonBarRow(Table table, ButtonBar bar)
        {
            if(bar.RelativePosition == RelativePosition.BelowGrid)
                if(!bar.VerticalIndent.IsEmpty)
                    RenderUtils.CreateIndentBetweenRows(table, bar.VerticalIndent);

            // Add the row.
            TableRow row = new TableRow();
            table.Rows.Add(row);

            // Now add a table inside row, under the Body table
            Table barTable = RenderUtils.CreateTableInsideRow(row);

            // Add the row in the inner grid 
            ButtonBarRow barRow = new ButtonBarRow(bar, this);
            barTable.Rows.Add(barRow);

            // The same event args instance is passed to both OnBarCreated and OnBarDataBound.
            // Handlers of the second event therefore see anything changed on it by the first.
            BarEventArgs e = new BarEventArgs(barRow);
            // Raised before DataBind so that handlers can still change the row's contents before
            // binding runs. OnBarDataBound comes after binding so that handlers see the bound
            // result.
            OnBarCreated(e);
            
            barRow.DataBind();
            
            OnBarDataBound(e);

            if(bar.RelativePosition == RelativePosition.AboveGrid)
                if(!bar.VerticalIndent.IsEmpty)
                    RenderUtils.CreateIndentBetweenRows(table, bar.VerticalIndent);
        }

        private void PropertyChanged(object sender, MemberDescriptor property, object oldValue, object newValue)
        {
            // The change service is only looked up in design mode, where a Site exists. At run
            // time this method does nothing.
            if(DesignTime)
            {
                System.ComponentModel.Design.IComponentChangeService s = 
                    this.Site.GetService(typeof(System.ComponentModel.Design.IComponentChangeService)) as System.ComponentModel.Design.IComponentChangeService;

                s.OnComponentChanged(sender, property, oldValue, newValue);
            }
        }

        internal bool DesignTime
        {
            get
            {
                // True only when the control is sited and the site reports design mode. A control
                // without a Site is always treated as being at run time.
                return (this.Site != null && this.Site.DesignMode);
            }
        }

        internal string RenderID
        {
            get
            {
                // UniqueID with its colon separators stripped, giving an identifier for the
                // rendered output that contains no colons.
                return Utils.StripColon(this.UniqueID);
            }
        }

        /// <exclude/>
        internal int SortImgWidth
        {
            get
            {
                return this.sortImgWidth;
            }
        }
        /// <exclude/>
        internal int GroupImgWidth
        {
            get
            {
                return this.groupImgWidth;
            }
        }

        /// <summary>
        /// Event raised when a field value is queried.
        /// </summary>
        public event FieldValueEventHandler QueryValue
        {
            // The synchronized accessors lock on this control instance while a handler is added or
            // removed.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                queryValueHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                queryValueHandler -= value;
            }
        }
        /// <summary>
        /// Raises the <see cref="QueryValue"/> event.
        /// </summary>
        /// <param name="e"><see cref="FieldValueEventArgs"/> that contains event data. </param>
        protected virtual void OnQueryValue(FieldValueEventArgs e)
        {
            // Does nothing when no handler is attached. Callers cannot tell from this method
            // whether the event was handled.
            if (queryValueHandler != null)
                queryValueHandler(this, e);
        }
        /// <summary>
        /// Manually raises the <see cref="QueryValue"/> event.
        /// </summary>
        /// <param name="e"><see cref="FieldValueEventArgs"/> that contains event data. </param>
        public void RaiseQueryValue(FieldValueEventArgs e)
        {
            // Public entry point so that code outside the class can raise the event. It still goes
            // through the virtual OnQueryValue, so overrides in derived classes are honoured.
            this.OnQueryValue(e);
        }
        /// <summary>
        /// Event raised when a field value is to be changed/stored.
        /// </summary>
        public event FieldValueEventHandler SaveValue
        {
            // Synchronized in the same way as the QueryValue accessors.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                saveValueHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                saveValueHandler -= value;
            }
        }
        /// <summary>
        /// Raises the <see cref="SaveValue"/> event.
        /// </summary>
        /// <param name="e"><see cref="FieldValueEventArgs"/> that contains event data. </param>
        protected virtual void OnSaveValue(FieldValueEventArgs e)
        {
            // Does nothing when no handler is attached, the same as OnQueryValue.
            if (saveValueHandler != null)
                saveValueHandler(this, e);
        }
        /// <summary>
        /// Manually raises the <see cref="SaveValue"/> event.
        /// </summary>
        /// <param name="e"><see cref="FieldValueEventArgs"/> that contains event data. </param>
        public void RaiseSaveValue(FieldValueEventArgs e)
        {
            // Goes through the virtual OnSaveValue, so derived overrides also apply when the event
            // is raised from outside.
            this.OnSaveValue(e);
        }
    }
}
