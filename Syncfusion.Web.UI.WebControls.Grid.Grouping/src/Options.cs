/*
 * Holds the grid's on/off display and behaviour flags, shown in the designer as an expandable
 * object. A setter stores a value only when it differs from the current one. For
 * ShowGroupDropArea, ShowIndicator, ShowFocusedBorder, FlatStyle, HotTrack and
 * ShowHeaderGroupingIndicators, a change also calls the owner's OnOptionsChanged.
 * AllowMultiSorting, PostBackOnFocusedChanged, PostBackOnRowDblClick and ConfirmDelete change
 * without telling the owner.
 */
#region Using NameSpaces.
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
#endregion

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    [TypeConverter(typeof (ExpandableObjectConverter))]
    internal class Options
    {
        #region Local Variables.
        /// <summary>
        /// The initial field values match each property's DefaultValue attribute; the designer
        /// persists only values that differ from those defaults. A new default therefore has to be
        /// changed in both the field and the attribute, or stored markup will be read back wrongly.
        /// </summary>
        private bool showFocusedBorder;
        private bool flatStyle;
        private bool hotTrack;

        private bool showGroupDropArea = true;
        private bool showIndicator = true;
        /// <summary>
        /// This is the backing field of AllowMultiSorting.
        /// </summary>
        private bool enableMultiSorting = true;
        private bool postBackOnFocusedChanged;
        private bool postBackOnRowDblClick = true;
        private bool confirmDelete = true;
        /// <summary>
        /// This is the backing field of ShowHeaderGroupingIndicators.
        /// </summary>
        private bool enableGroupingButtons;

        /// <summary>
        /// The owner may be null, in which case OptionChanged does nothing and changes are kept
        /// without notice. It is protected so that subclasses can reach it.
        /// </summary>
        protected IOptionsOwner owner;
        #endregion

        #region Constructor

        /// <summary>
        /// The owner receives the change notifications; passing null gives an options object that
        /// notifies no one.
        /// </summary>
        internal Options(IOptionsOwner owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Only the fact of a change is passed on, not which flag changed, so the owner must
        /// re-read whatever values it depends on.
        /// </summary>
        protected void OptionChanged()
        {
            if (owner != null)
            {
                owner.OnOptionsChanged();
            }
        }
        /// <summary>
        /// This is the public entry to the reset; subclasses extend it by overriding ClearInternal.
        /// </summary>
        public void Clear()
        {
            ClearInternal();
        }
        /// <summary>
        /// Every flag is set to false, including those whose default is true, and OptionChanged is
        /// not called, so the owner learns nothing of the reset. For example, calling Clear and
        /// then setting ShowIndicator to true notifies the owner once, for the second step only.
        /// </summary>
        protected virtual void ClearInternal()
        {
            showGroupDropArea = false;
            showIndicator = false;
            showFocusedBorder = false;
            flatStyle = false;
            hotTrack = false;
            enableMultiSorting = false;
            postBackOnFocusedChanged = false;
            postBackOnRowDblClick = false;
            confirmDelete = false;
            enableGroupingButtons = false;
        }

        #endregion

        #region Public Properties

        [Description("Specifies a value indicating whether the group drop area is displayed.")]
        [DefaultValue(true)]
        [NotifyParentProperty(true)]
        public bool ShowGroupDropArea
        {
            get
            {
                return showGroupDropArea;
            }
            set
            {
                // The equality check stops a repeated assignment from notifying the owner: setting
                // true while the value is already true does nothing.
                if (showGroupDropArea != value)
                {
                    showGroupDropArea = value;
                    OptionChanged();
                }
            }
        }

        [Description("Specifies a value indicating whether the Indicator panel is displayed in the grid control.")]
        [DefaultValue(true)]
        [NotifyParentProperty(true)]
        public bool ShowIndicator
        {
            get
            {
                return showIndicator;
            }
            set
            {
                if (showIndicator != value)
                {
                    showIndicator = value;
                    OptionChanged();
                }
            }
        }

        [Description("Determines whether a border with a specified color and style is drawn around the focused row.")]
        [DefaultValue(false)]
        [NotifyParentProperty(true)]
        public bool ShowFocusedBorder
        {
            get
            {
                return showFocusedBorder;
            }
            set
            {
                if (showFocusedBorder != value)
                {
                    showFocusedBorder = value;
                    OptionChanged();
                }
            }
        }

        [DefaultValue(false)]
        [Description("Determines whether the grid control is displayed using a flat style of drawing.")]
        [NotifyParentProperty(true)]
        public bool FlatStyle
        {
            get
            {
                return flatStyle;
            }
            set
            {
                if (flatStyle != value)
                {
                    flatStyle = value;
                    OptionChanged();
                }
            }
        }

        [DefaultValue(false)]
        [Description("Determines whether the Hot Track feature is enabled.")]
        [NotifyParentProperty(true)]
        public bool HotTrack
        {
            get
            {
                return hotTrack;
            }
            set
            {
                if (hotTrack != value)
                {
                    hotTrack = value;
                    OptionChanged();
                }
            }
        }

        [Description("Specifies a value indicating whether the end user can perform sorting by multiple columns of the grid control.")]
        [DefaultValue(true)]
        [NotifyParentProperty(true)]
        public bool AllowMultiSorting
        {
            get
            {
                return enableMultiSorting;
            }
            set
            {
                if (enableMultiSorting != value)
                {
                    enableMultiSorting = value;
                }
            }
        }

        [Description("Specifies a value indicating whether a postback is generated each time focus shifts to another row within the current page.")]
        [NotifyParentProperty(true)]
        [DefaultValue(false)]
        public bool PostBackOnFocusedChanged
        {
            get
            {
                return postBackOnFocusedChanged;
            }
            set
            {
                if (postBackOnFocusedChanged != value)
                {
                    postBackOnFocusedChanged = value;
                }
                
            }
        }

        [Description("Specifies a value indicating whether a postback is generated when the end user clicks twice on a row.")]
        [NotifyParentProperty(true)]
        [DefaultValue(true)]
        public bool PostBackOnRowDblClick
        {
            get
            {
                return postBackOnRowDblClick;
            }
            set
            {
                if (postBackOnRowDblClick != value)
                {
                    postBackOnRowDblClick = value;
                }

            }
        }
        [Description("Specifies a value indicating whether to display a confirmation dialog when the end user tries to delete a row from the grid.")]
        [NotifyParentProperty(true)]
        [DefaultValue(true)]
        internal bool ConfirmDelete
        {
            get
            {
                return confirmDelete;
            }
            set
            {
                if (confirmDelete != value)
                {
                    confirmDelete = value;
                }
            }
        }

        [Description("Specifies a value indicating whether grouping buttons are displayed within column headers.")]
        [NotifyParentProperty(true)]
        [DefaultValue(false)]
        public bool ShowHeaderGroupingIndicators
        {
            get
            {
                return enableGroupingButtons;
            }
            set
            {
                if (enableGroupingButtons != value)
                {
                    enableGroupingButtons = value;
                    OptionChanged();
                }
            }
        }
        #endregion
    }
}
