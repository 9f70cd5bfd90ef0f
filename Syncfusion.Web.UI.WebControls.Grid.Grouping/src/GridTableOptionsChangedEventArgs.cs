using System;
using Syncfusion.Styles;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Provides data for the events raised when table options change.
	/// </summary>
	public class GridTableOptionsChangedEventArgs : EventArgs
	{
		private GridTableOptionsStyleInfoIdentity identity;
		private GridTableOptionsStyleInfo tableOptions;
		private StyleInfoProperty sip;

		public GridTableOptionsChangedEventArgs(GridTableOptionsStyleInfoIdentity identity, GridTableOptionsStyleInfo tableOptions, StyleInfoProperty sip)
		{
			this.identity = identity;
			this.tableOptions = tableOptions;
			this.sip = sip;
		}

		/// <summary>
		/// The identity of the options, which tells their source.
		/// </summary>
		public GridTableOptionsStyleInfoIdentity Identity
		{
			get { return identity; }
		}

		public GridTableOptionsStyleInfo TableOptions
		{
			get { return tableOptions; }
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
