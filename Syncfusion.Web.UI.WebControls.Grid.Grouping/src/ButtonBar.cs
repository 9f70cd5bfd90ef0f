using System;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Collections.Web;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// A bar of items shown above or below the grid.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class Bar
	{
		private BarItemCollection barItems;
		private ButtonBarCollection owner;
		private bool visible = true;

		protected Bar()
		{
			barItems = new BarItemCollection(this);
		}

		/// <summary>
		/// The items of the bar, shown left to right.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BarItemCollection BarItems
		{
			get { return barItems; }
		}

		/// <summary>
		/// Whether the bar is rendered.
		/// </summary>
		[DefaultValue(true), NotifyParentProperty(true)]
		public bool Visible
		{
			get { return visible; }
			set { visible = value; }
		}

		/// <summary>
		/// The collection holding the bar; null while the bar is in none.
		/// </summary>
		internal ButtonBarCollection Owner
		{
			get { return owner; }
		}

		internal void SetOwner(ButtonBarCollection owner)
		{
			this.owner = owner;
		}
	}

	/// <summary>
	/// One item of a <see cref="Bar"/>.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class BarItem
	{
		private BarItemCollection owner;
		private string text = string.Empty;
		private bool visible = true;

		/// <summary>
		/// Text shown on the item.
		/// </summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string Text
		{
			get { return text; }
			set { text = value == null ? string.Empty : value; }
		}

		/// <summary>
		/// Whether the item is rendered.
		/// </summary>
		[DefaultValue(true), NotifyParentProperty(true)]
		public bool Visible
		{
			get { return visible; }
			set { visible = value; }
		}

		/// <summary>
		/// The collection holding the item; null while the item is in none.
		/// </summary>
		[Browsable(false)]
		public BarItemCollection Owner
		{
			get { return owner; }
		}

		internal void SetOwner(BarItemCollection owner)
		{
			this.owner = owner;
		}
	}

	/// <summary>
	/// A bar of navigation, paging and editing buttons.
	/// </summary>
	public class ButtonBar : Bar
	{
		private RelativePosition relativePosition = RelativePosition.BelowGrid;
		private Unit verticalIndent = Unit.Empty;
		private Unit buttonHeight = Unit.Pixel(20);
		private Unit buttonWidth = Unit.Pixel(20);
		private Color buttonBackColor = Color.Empty;
		private TableItemStyle buttonStyle;
		private Style editorStyle;
		private ITemplate buttonTemplate;

		/// <summary>
		/// Whether the bar is shown above or below the grid.
		/// </summary>
		[DefaultValue(RelativePosition.BelowGrid), NotifyParentProperty(true)]
		public RelativePosition RelativePosition
		{
			get { return relativePosition; }
			set { relativePosition = value; }
		}

		/// <summary>
		/// Height of the gap between the bar and the grid; empty for none.
		/// </summary>
		[NotifyParentProperty(true)]
		public Unit VerticalIndent
		{
			get { return verticalIndent; }
			set { verticalIndent = value; }
		}

		/// <summary>
		/// Height of the bar's buttons and of the bar.
		/// </summary>
		[NotifyParentProperty(true)]
		public Unit ButtonHeight
		{
			get { return buttonHeight; }
			set { buttonHeight = value; }
		}

		/// <summary>
		/// Width of the bar's buttons.
		/// </summary>
		[NotifyParentProperty(true)]
		public Unit ButtonWidth
		{
			get { return buttonWidth; }
			set { buttonWidth = value; }
		}

		/// <summary>
		/// Back color of the bar's buttons; empty leaves the page's color.
		/// </summary>
		[NotifyParentProperty(true)]
		public Color ButtonBackColor
		{
			get { return buttonBackColor; }
			set { buttonBackColor = value; }
		}

		/// <summary>
		/// Style (font) of the bar's buttons and page selector.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public TableItemStyle ButtonStyle
		{
			get
			{
				if (buttonStyle == null)
					buttonStyle = new TableItemStyle();
				return buttonStyle;
			}
		}

		/// <summary>
		/// Style of the page size and page number edit boxes.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Style EditorStyle
		{
			get
			{
				if (editorStyle == null)
					editorStyle = new Style();
				return editorStyle;
			}
		}

		/// <summary>
		/// Template used for the buttons of this bar whose item has none.
		/// </summary>
		[Browsable(false), DefaultValue(null), PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridButtonBarItemCell))]
		public ITemplate ButtonTemplate
		{
			get { return buttonTemplate; }
			set { buttonTemplate = value; }
		}

		/// <summary>
		/// The grid the bar belongs to; null while the bar is in no grid.
		/// </summary>
		internal GridGroupingControl Grid
		{
			get { return Owner == null ? null : Owner.Grid; }
		}

		/// <summary>
		/// True when the bar or one of its items has a button template.
		/// </summary>
		public bool AreTemplatesAvailable()
		{
			if (buttonTemplate != null)
				return true;
			foreach (BarItem item in BarItems)
			{
				ButtonBarItem bbi = item as ButtonBarItem;
				if (bbi != null && bbi.ButtonTemplate != null)
					return true;
			}
			return false;
		}
	}

	/// <summary>
	/// A button of a <see cref="ButtonBar"/>; its type decides its action, image, tooltip and
	/// client handler.
	/// </summary>
	public class ButtonBarItem : BarItem
	{
		private ButtonBarItemType buttonBarItemType = ButtonBarItemType.Custom;
		private Unit horizontalIndent = Unit.Empty;
		private Unit editorWidth = Unit.Pixel(30);
		private ITemplate buttonTemplate;

		public ButtonBarItem()
		{
		}

		public ButtonBarItem(ButtonBarItemType buttonBarItemType)
		{
			this.buttonBarItemType = buttonBarItemType;
		}

		/// <summary>
		/// The action of the button.
		/// </summary>
		[DefaultValue(ButtonBarItemType.Custom), NotifyParentProperty(true)]
		public ButtonBarItemType ButtonBarItemType
		{
			get { return buttonBarItemType; }
			set { buttonBarItemType = value; }
		}

		/// <summary>
		/// Width of the gap left of the button; empty for none.
		/// </summary>
		[NotifyParentProperty(true)]
		public Unit HorizontalIndent
		{
			get { return horizontalIndent; }
			set { horizontalIndent = value; }
		}

		/// <summary>
		/// Template used for this button.
		/// </summary>
		[Browsable(false), DefaultValue(null), PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridButtonBarItemCell))]
		public ITemplate ButtonTemplate
		{
			get { return buttonTemplate; }
			set { buttonTemplate = value; }
		}

		private ButtonBar Bar
		{
			get { return Owner == null ? null : Owner.Owner as ButtonBar; }
		}

		private GridGroupingControl Grid
		{
			get { return Bar == null ? null : Bar.Grid; }
		}

		/// <summary>
		/// The item's template, else the bar's, else the grid's.
		/// </summary>
		internal ITemplate GetBtnTemplate()
		{
			if (buttonTemplate != null)
				return buttonTemplate;
			if (Bar != null && Bar.ButtonTemplate != null)
				return Bar.ButtonTemplate;
			return Grid == null ? null : Grid.ButtonTemplate;
		}

		internal Unit GetBtnWidth()
		{
			return Bar == null ? Unit.Empty : Bar.ButtonWidth;
		}

		internal Unit GetBtnHeight()
		{
			return Bar == null ? Unit.Empty : Bar.ButtonHeight;
		}

		internal Color GetBtnBackColor()
		{
			return Bar == null ? Color.Empty : Bar.ButtonBackColor;
		}

		internal TableItemStyle GetBtnStyle()
		{
			return Bar == null ? null : Bar.ButtonStyle;
		}

		internal Style GetEditorStyle()
		{
			return Bar == null ? null : Bar.EditorStyle;
		}

		internal Unit GetEditorWidth()
		{
			return editorWidth;
		}

		/// <summary>
		/// Name of the client function that handles a click on the button.
		/// </summary>
		internal string GetBtnHandlerName()
		{
			switch (buttonBarItemType)
			{
				case ButtonBarItemType.MoveFirst: return GridGroupingControl.ProcNameBBFirst;
				case ButtonBarItemType.MovePrevPage: return GridGroupingControl.ProcNameBBPrevPage;
				case ButtonBarItemType.MovePrev: return GridGroupingControl.ProcNameBBPrev;
				case ButtonBarItemType.ChangePageSize: return GridGroupingControl.ProcNameBBChangePageSize;
				case ButtonBarItemType.MoveNext: return GridGroupingControl.ProcNameBBNext;
				case ButtonBarItemType.MoveNextPage: return GridGroupingControl.ProcNameBBNextPage;
				case ButtonBarItemType.MoveLast: return GridGroupingControl.ProcNameBBLast;
				case ButtonBarItemType.PageIndexes: return GridGroupingControl.ProcNameBBPageIndex;
				case ButtonBarItemType.GoToPage: return GridGroupingControl.ProcNameBBGoToPage;
				case ButtonBarItemType.SelectPage: return GridGroupingControl.ProcNameBBSelectPage;
				case ButtonBarItemType.EditRow: return GridGroupingControl.ProcNameBBEdit;
				case ButtonBarItemType.DeleteRow: return GridGroupingControl.ProcNameBBDel;
				case ButtonBarItemType.Refresh: return GridGroupingControl.ProcNameBBRefresh;
				case ButtonBarItemType.Save: return GridGroupingControl.ProcNameBBOk;
				case ButtonBarItemType.Cancel: return GridGroupingControl.ProcNameBBCancel;
				default: return GridGroupingControl.ProcNameBBCustom;
			}
		}

		/// <summary>
		/// Name of the client function that handles a key press in the item's edit box.
		/// </summary>
		internal string GetEditKeyPressHandlerName()
		{
			return buttonBarItemType == ButtonBarItemType.ChangePageSize
				? GridGroupingControl.ProcNameBBChangePageSizeEditKeyPress
				: GridGroupingControl.ProcNameBBGoToPageEditKeyPress;
		}

		/// <summary>
		/// Part of the id of the item's edit box, telling the page size box from the page number box.
		/// </summary>
		internal string GetEditorId()
		{
			return buttonBarItemType == ButtonBarItemType.ChangePageSize ? "PgSzEdit" : "GoToPgEdit";
		}

		internal string GetEditorTitle()
		{
			if (Grid == null)
				return string.Empty;
			return buttonBarItemType == ButtonBarItemType.ChangePageSize ? Grid.ButtonTooltips.ChangePageSizeEdit : Grid.ButtonTooltips.GoToPageEdit;
		}

		/// <summary>
		/// The grid's image for the button's type; empty for text buttons.
		/// </summary>
		internal string GetBtnImgUrl()
		{
			if (Grid == null)
				return string.Empty;
			Images img = Grid.Images;
			switch (buttonBarItemType)
			{
				case ButtonBarItemType.MoveFirst: return img.GetBtnFirst();
				case ButtonBarItemType.MovePrevPage: return img.GetBtnPrevPage();
				case ButtonBarItemType.MovePrev: return img.GetBtnPrev();
				case ButtonBarItemType.ChangePageSize: return img.GetBtnChPS();
				case ButtonBarItemType.MoveNext: return img.GetBtnNext();
				case ButtonBarItemType.MoveNextPage: return img.GetBtnNextPage();
				case ButtonBarItemType.MoveLast: return img.GetBtnLast();
				case ButtonBarItemType.GoToPage: return img.GetBtnGoToPage();
				case ButtonBarItemType.EditRow: return img.GetBtnEdit();
				case ButtonBarItemType.DeleteRow: return img.GetBtnDel();
				case ButtonBarItemType.Refresh: return img.GetBtnRefresh();
				case ButtonBarItemType.Save: return img.GetBtnSave();
				case ButtonBarItemType.Cancel: return img.GetBtnCancel();
				default: return string.Empty;
			}
		}

		/// <summary>
		/// The grid's tooltip for the button's type; empty for custom buttons.
		/// </summary>
		internal string GetBtnTooltip()
		{
			if (Grid == null)
				return string.Empty;
			ButtonTooltips tooltips = Grid.ButtonTooltips;
			switch (buttonBarItemType)
			{
				case ButtonBarItemType.MoveFirst: return tooltips.FirstRow;
				case ButtonBarItemType.MovePrevPage: return tooltips.PreviousPage;
				case ButtonBarItemType.MovePrev: return tooltips.PreviousRow;
				case ButtonBarItemType.ChangePageSize: return tooltips.ChangePageSize;
				case ButtonBarItemType.MoveNext: return tooltips.NextRow;
				case ButtonBarItemType.MoveNextPage: return tooltips.NextPage;
				case ButtonBarItemType.MoveLast: return tooltips.LastRow;
				case ButtonBarItemType.PageIndexes:
				case ButtonBarItemType.SelectPage: return tooltips.PageIndex;
				case ButtonBarItemType.GoToPage: return tooltips.GoToPage;
				case ButtonBarItemType.EditRow: return tooltips.EditRow;
				case ButtonBarItemType.DeleteRow: return tooltips.DeleteRow;
				case ButtonBarItemType.Refresh: return tooltips.Refresh;
				case ButtonBarItemType.Save: return tooltips.SaveChanges;
				case ButtonBarItemType.Cancel: return tooltips.CancelChanges;
				default: return string.Empty;
			}
		}
	}

	/// <summary>
	/// The button bars of a grid.
	/// </summary>
	public class ButtonBarCollection : Collection
	{
		private GridGroupingControl grid;

		public ButtonBarCollection(GridGroupingControl grid)
		{
			this.grid = grid;
		}

		/// <summary>
		/// The grid the bars belong to.
		/// </summary>
		internal GridGroupingControl Grid
		{
			get { return grid; }
		}

		/// <summary>
		/// Only bars are accepted; each is pointed back at this collection.
		/// </summary>
		protected override void AddHandlers(object item)
		{
			Bar bar = item as Bar;
			if (bar == null)
				throw new ArgumentException("ButtonBarCollection can only take items of type Bar.", "item");
			bar.SetOwner(this);
			base.AddHandlers(item);
		}

		protected override void ReleaseHandler(object item)
		{
			((Bar)item).SetOwner(null);
			base.ReleaseHandler(item);
		}

		protected override string GetItemType(object item)
		{
			if (item is ButtonBar)
				return "ButtonBar";
			throw new NotSupportedException("A bar type other than ButtonBar was found.");
		}

		protected override object CreateItem(string itemType)
		{
			if (itemType != "ButtonBar")
				throw new NotSupportedException("Unknown bar type " + itemType + ".");
			ButtonBar bar = new ButtonBar();
			bar.SetOwner(this);
			return bar;
		}
	}
}
