using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping.Design
{
	/// <summary>
	/// Picks the URL of one of the grid's images.
	/// </summary>
	public class ImageUrlEditor : System.Web.UI.Design.ImageUrlEditor
	{
		protected override string Caption
		{
			get { return "Select Grid Image"; }
		}

		protected override string Filter
		{
			get { return "Image Files(*.gif;*.jpg;*.jpeg;*.png;*.bmp)|*.gif;*.jpg;*.jpeg;*.png;*.bmp|All Files(*.*)|*.*"; }
		}
	}

	/// <summary>
	/// Edits the grid's button bars; new items are button bars.
	/// </summary>
	public class BarCollectionEditor : CollectionEditor
	{
		public BarCollectionEditor(Type type) : base(type)
		{
		}

		protected override Type CreateCollectionItemType()
		{
			return typeof(ButtonBar);
		}

		protected override Type[] CreateNewItemTypes()
		{
			return new Type[] { typeof(ButtonBar) };
		}
	}

	/// <summary>
	/// Dialog that lets the user pick one entry of a list.
	/// </summary>
	internal class TemplateItemPickerDlg : Form
	{
		private Label title = new Label();
		private ListBox listBox = new ListBox();

		public TemplateItemPickerDlg()
		{
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.Dock = DockStyle.Bottom;
			title.Dock = DockStyle.Top;
			listBox.Dock = DockStyle.Fill;
			listBox.DoubleClick += delegate { DialogResult = DialogResult.OK; };
			Controls.Add(listBox);
			Controls.Add(title);
			Controls.Add(ok);
			AcceptButton = ok;
			Text = "Templates";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(300, 240);
			MaximizeBox = false;
			MinimizeBox = false;
		}

		/// <summary>Text shown above the list.</summary>
		public string ListBoxTitle
		{
			get { return title.Text; }
			set { title.Text = value; }
		}

		/// <summary>The list to pick from.</summary>
		public ListBox ListBox
		{
			get { return listBox; }
		}
	}

	/// <summary>
	/// Shows a related table's descriptor as a read-only property of the grid, so the designer
	/// lists the descriptors of all tables reachable through relations.
	/// </summary>
	internal class GridTableDescriptorPropertyDescriptor : PropertyDescriptor
	{
		private TableDescriptor tableDescriptor;

		public GridTableDescriptorPropertyDescriptor(string name, TableDescriptor tableDescriptor, Attribute[] attributes) : base(name, attributes)
		{
			this.tableDescriptor = tableDescriptor;
		}

		public override Type ComponentType
		{
			get { return typeof(GridGroupingControl); }
		}

		public override Type PropertyType
		{
			get { return tableDescriptor.GetType(); }
		}

		public override bool IsReadOnly
		{
			get { return true; }
		}

		public override object GetValue(object component)
		{
			return tableDescriptor;
		}

		/// <summary>
		/// The descriptor is edited in place through its own properties; it is never replaced.
		/// </summary>
		public override void SetValue(object component, object value)
		{
			throw new NotSupportedException("The table descriptor " + Name + " is read-only.");
		}

		public override bool CanResetValue(object component)
		{
			GridTableDescriptor td = tableDescriptor as GridTableDescriptor;
			return td != null && td.GetModified();
		}

		public override void ResetValue(object component)
		{
			if (CanResetValue(component))
				((GridTableDescriptor)tableDescriptor).ResetTableDescriptor();
		}

		/// <summary>
		/// The descriptors are saved with the root table descriptor, not as properties of their own.
		/// </summary>
		public override bool ShouldSerializeValue(object component)
		{
			return false;
		}
	}
}
