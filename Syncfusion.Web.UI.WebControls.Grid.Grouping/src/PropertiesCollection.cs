using System.ComponentModel;
using System.Web.UI;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Base of a group of related properties (images, tooltips) shown expanded in the designer.
	/// Values are kept in a state bag; each change is reported to the owner.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class PropertiesCollection
	{
		private IPropertiesCollectionOwner owner;
		private StateBag viewState = new StateBag();

		internal PropertiesCollection(IPropertiesCollectionOwner owner)
		{
			this.owner = owner;
		}

		/// <summary>
		/// The object the properties belong to.
		/// </summary>
		internal IPropertiesCollectionOwner Owner
		{
			get { return owner; }
		}

		/// <summary>
		/// Holds the values that were set; a missing entry means the default.
		/// </summary>
		protected StateBag ViewState
		{
			get { return viewState; }
		}

		/// <summary>
		/// Tells the owner that a property has changed.
		/// </summary>
		protected void Changed()
		{
			if (owner != null)
				owner.OnPropertiesCollectionChanged();
		}
	}
}
