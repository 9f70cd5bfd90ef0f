using System;
using Syncfusion.Styles;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Provides data for the events raised when group options change.
	/// </summary>
	public class GridGroupOptionsChangedEventArgs : EventArgs
	{
		private GridGroupOptionsStyleInfoIdentity identity;
		private GridGroupOptionsStyleInfo groupOptions;
		private StyleInfoProperty sip;

		public GridGroupOptionsChangedEventArgs(GridGroupOptionsStyleInfoIdentity identity, GridGroupOptionsStyleInfo groupOptions, StyleInfoProperty sip)
		{
			this.identity = identity;
			this.groupOptions = groupOptions;
			this.sip = sip;
		}

		/// <summary>
		/// The identity of the options, which tells their source.
		/// </summary>
		public GridGroupOptionsStyleInfoIdentity Identity
		{
			get { return identity; }
		}

		public GridGroupOptionsStyleInfo GroupOptions
		{
			get { return groupOptions; }
		}

		/// <summary>
		/// The property that changes or changed.
		/// </summary>
		public StyleInfoProperty Property
		{
			get { return sip; }
		}
	}
}
