/*
 * Supplies the chain of base styles that a table-options style inherits from, and relays its
 * change notifications to the owning table-options source. GetBaseStyles walks up the parent
 * sources, then appends the engine's options, the engine defaults and the global default, with
 * nearer sources listed first. The result is cached until the engine's Version changes or
 * OnStyleChanged clears it. Before and after a style property changes, an event is raised on the
 * source.
 */
using System;
using System.Collections;
using System.Text;
using Syncfusion.Styles;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Diagnostics;
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	public class GridTableOptionsStyleInfoIdentity : StyleInfoIdentityBase
	{
		// Steal: buffer of base styles
		IStyleInfo[] cachedBaseStyles = null; 
		// Steal: "version" of cached orientation
		int version = -1;

		public IGridTableOptionsSource TableOptionsSource	
		{
			get{ return tableOptionsSource; }
			set{ tableOptionsSource = value; }
		}

		public override void Dispose()
		{
			cachedBaseStyles = null; 
			tableOptionsSource = null;
			base.Dispose ();
		}

		/// <summary>
		/// Keeps its default value when the one-argument constructor is used.
		/// </summary>
		GridTableOptionsType tableOptionsType;

		IGridTableOptionsSource tableOptionsSource;

		public GridTableOptionsStyleInfoIdentity(IGridTableOptionsSource tableOptionsSource)
		{
			this.tableOptionsSource = tableOptionsSource;
		}

		public GridTableOptionsStyleInfoIdentity(IGridTableOptionsSource tableOptionsSource, GridTableOptionsType tableOptionsType)
		{
			this.tableOptionsSource = tableOptionsSource;
			this.tableOptionsType = tableOptionsType;
		}

		/// <summary>
		/// Copies only the source and type, not the cache; the copy starts with a null cache and
		/// version -1, so its first GetBaseStyles call rebuilds the chain.
		/// </summary>
		protected GridTableOptionsStyleInfoIdentity(GridTableOptionsStyleInfoIdentity other)
		{
			this.tableOptionsSource = other.tableOptionsSource;
			this.tableOptionsType = other.tableOptionsType;
		}
		
		public override IStyleInfo[] GetBaseStyles(IStyleInfo thisStyleInfo)
		{
			// Rebuilds when the cache was cleared or the engine's Version moved since the last
			// build.
			if (cachedBaseStyles==null || version != tableOptionsSource.Engine.Version)
			{
				ArrayList list = new ArrayList();

				// Stops at the engine because the engine's own options are appended separately
				// below. For example, a parent A with options under the engine yields [A options,
				// engine options, engine defaults, Default].
				for (IGridTableOptionsSource parent=tableOptionsSource.GetParentTableOptionsSource(); parent != null && !(parent is Syncfusion.Grouping.Engine); parent=parent.GetParentTableOptionsSource())
				{
					if (parent.HasTableOptions)
						list.Add(parent.TableOptions);
				}

				list.Add(tableOptionsSource.Engine.TableOptions);

				// The following code adds inherited engine defaults as the base for 
				//  GridTableOptionsStyleInfo
				list.Add(tableOptionsSource.Engine.engineDefaultTableOptions);
				list.Add(GridTableOptionsStyleInfo.Default);
				cachedBaseStyles = new IStyleInfo[list.Count];
				list.CopyTo(cachedBaseStyles);
				// Stores the version the cache was built against, so an unchanged engine reuses
				// it.
				version = tableOptionsSource.Engine.Version;
			}
			return cachedBaseStyles;
		}

		[DebuggerStepThrough]
		public override string ToString()
		{
			StringBuilder buf = new StringBuilder();
			buf.Append(base.ToString());
			buf.Append(" {");
			if (tableOptionsSource != null) 
			{
				buf.AppendFormat("TableOptionsSource = {0}", tableOptionsSource.ToString());
			}
			buf.Append(" }");
			return buf.ToString();
		}

		public override void OnStyleChanged(StyleInfoBase style, StyleInfoProperty sip)
		{
			// Steal: invalidate our cache
			cachedBaseStyles = null;

			// To track changes in the TableOptions, the TableOptionsSource
			// should listen to these events
			GridTableOptionsChangedEventArgs ev = new GridTableOptionsChangedEventArgs(this, (GridTableOptionsStyleInfo)style, sip);
			// The cast throws InvalidCastException if the style is not a
			// GridTableOptionsStyleInfo.
			tableOptionsSource.RaiseTableOptionsChanged(ev);
		}

		//Sends the event before the TableOptions changes
		public override void OnStyleChanging(StyleInfoBase style, StyleInfoProperty sip)
		{
			// Unlike OnStyleChanged, this leaves the cached base styles in place.
			GridTableOptionsChangedEventArgs ev = new GridTableOptionsChangedEventArgs(this, (GridTableOptionsStyleInfo)style, sip);
			tableOptionsSource.RaiseTableOptionsChanging(ev);
		}

		[XmlIgnore, DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public string Info
		{
			get { return this.ToString(); }
		}
	}
}
