using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;
using Syncfusion.Styles;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Settings of a group or nested table: which caption, header, filter bar, summary and
	/// add-new rows it shows. A setting not set here comes from the parent group, then the
	/// engine's options for the same kind of group, then <see cref="Default"/>.
	/// </summary>
	[TypeConverter(typeof(GridGroupOptionsStyleInfoConverter))]
	public class GridGroupOptionsStyleInfo : StyleInfoBase
	{
		private static GridGroupOptionsStyleInfo defaultStyle;

		/// <summary>
		/// Initializes options that stand alone, with no parent to inherit from.
		/// </summary>
		public GridGroupOptionsStyleInfo() : base(new GridGroupOptionsStyleInfoStore())
		{
		}

		/// <summary>
		/// Initializes options that inherit through the given identity.
		/// </summary>
		public GridGroupOptionsStyleInfo(GridGroupOptionsStyleInfoIdentity identity) : base(identity, new GridGroupOptionsStyleInfoStore())
		{
		}

		/// <summary>
		/// Options holding the default value of every setting; the last base of all group options.
		/// </summary>
		public static GridGroupOptionsStyleInfo Default
		{
			get
			{
				if (defaultStyle == null)
				{
					GridGroupOptionsStyleInfo d = new GridGroupOptionsStyleInfo();
					foreach (StyleInfoProperty sip in GridGroupOptionsStyleInfoStore.StaticData.Properties)
						d.SetValue(sip, sip.DefaultValue);
					defaultStyle = d;
				}
				return defaultStyle;
			}
		}

		/// <summary>Whether the group shows its caption row.</summary>
		[NotifyParentProperty(true)]
		public bool ShowCaption
		{
			get { return (bool)GetValue(GridGroupOptionsStyleInfoStore.ShowCaptionProperty); }
			set { SetValue(GridGroupOptionsStyleInfoStore.ShowCaptionProperty, value); }
		}

		/// <summary>Whether the caption row has a plus/minus button.</summary>
		[NotifyParentProperty(true)]
		public bool ShowCaptionPlusMinus
		{
			get { return (bool)GetValue(GridGroupOptionsStyleInfoStore.ShowCaptionPlusMinusProperty); }
			set { SetValue(GridGroupOptionsStyleInfoStore.ShowCaptionPlusMinusProperty, value); }
		}

		/// <summary>Text of the caption row.</summary>
		[NotifyParentProperty(true)]
		public string CaptionText
		{
			get { return (string)GetValue(GridGroupOptionsStyleInfoStore.CaptionTextProperty); }
			set { SetValue(GridGroupOptionsStyleInfoStore.CaptionTextProperty, value); }
		}

		/// <summary>Whether the column header row is shown.</summary>
		[NotifyParentProperty(true)]
		public bool ShowColumnHeaders
		{
			get { return (bool)GetValue(GridGroupOptionsStyleInfoStore.ShowColumnHeadersProperty); }
			set { SetValue(GridGroupOptionsStyleInfoStore.ShowColumnHeadersProperty, value); }
		}

		/// <summary>Whether the filter bar row is shown.</summary>
		[NotifyParentProperty(true)]
		public bool ShowFilterBar
		{
			get { return (bool)GetValue(GridGroupOptionsStyleInfoStore.ShowFilterBarProperty); }
			set { SetValue(GridGroupOptionsStyleInfoStore.ShowFilterBarProperty, value); }
		}

		/// <summary>Whether summary rows are shown.</summary>
		[NotifyParentProperty(true)]
		public bool ShowSummaries
		{
			get { return (bool)GetValue(GridGroupOptionsStyleInfoStore.ShowSummariesProperty); }
			set { SetValue(GridGroupOptionsStyleInfoStore.ShowSummariesProperty, value); }
		}

		/// <summary>Whether an add-new row is shown after the records.</summary>
		[NotifyParentProperty(true)]
		public bool ShowAddNewRecordAfterDetails
		{
			get { return (bool)GetValue(GridGroupOptionsStyleInfoStore.ShowAddNewRecordAfterDetailsProperty); }
			set { SetValue(GridGroupOptionsStyleInfoStore.ShowAddNewRecordAfterDetailsProperty, value); }
		}

		/// <summary>Whether an add-new row is shown before the records.</summary>
		[NotifyParentProperty(true)]
		public bool ShowAddNewRecordBeforeDetails
		{
			get { return (bool)GetValue(GridGroupOptionsStyleInfoStore.ShowAddNewRecordBeforeDetailsProperty); }
			set { SetValue(GridGroupOptionsStyleInfoStore.ShowAddNewRecordBeforeDetailsProperty, value); }
		}
	}

	/// <summary>
	/// Store behind <see cref="GridGroupOptionsStyleInfo"/>: the property table and each
	/// setting's default value.
	/// </summary>
	[Serializable, StaticDataField("sd")]
	public class GridGroupOptionsStyleInfoStore : StyleInfoStore
	{
		private static StaticData sd = new StaticData(typeof(GridGroupOptionsStyleInfoStore), typeof(GridGroupOptionsStyleInfo), false);

		public static readonly StyleInfoProperty ShowCaptionProperty = sd.CreateStyleInfoProperty(typeof(bool), "ShowCaption", true);
		public static readonly StyleInfoProperty ShowCaptionPlusMinusProperty = sd.CreateStyleInfoProperty(typeof(bool), "ShowCaptionPlusMinus", true);
		public static readonly StyleInfoProperty CaptionTextProperty = sd.CreateStyleInfoProperty(typeof(string), "CaptionText");
		public static readonly StyleInfoProperty ShowColumnHeadersProperty = sd.CreateStyleInfoProperty(typeof(bool), "ShowColumnHeaders", true);
		public static readonly StyleInfoProperty ShowFilterBarProperty = sd.CreateStyleInfoProperty(typeof(bool), "ShowFilterBar", false);
		public static readonly StyleInfoProperty ShowSummariesProperty = sd.CreateStyleInfoProperty(typeof(bool), "ShowSummaries", true);
		public static readonly StyleInfoProperty ShowAddNewRecordAfterDetailsProperty = sd.CreateStyleInfoProperty(typeof(bool), "ShowAddNewRecordAfterDetails", false);
		public static readonly StyleInfoProperty ShowAddNewRecordBeforeDetailsProperty = sd.CreateStyleInfoProperty(typeof(bool), "ShowAddNewRecordBeforeDetails", false);

		/// <summary>
		/// Initializes an empty store.
		/// </summary>
		public GridGroupOptionsStyleInfoStore()
		{
		}

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		protected GridGroupOptionsStyleInfoStore(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		internal static StaticData StaticData
		{
			get { return sd; }
		}

		protected override StaticData StaticDataStore
		{
			get { return sd; }
		}
	}

	/// <summary>
	/// Links group options to their source (engine, table descriptor, group): the base styles
	/// are the options of the parent sources, the engine's options for the same kind of group
	/// and the defaults; changes are reported to the source.
	/// </summary>
	public class GridGroupOptionsStyleInfoIdentity : StyleInfoIdentityBase
	{
		private IGridGroupOptionsSource groupOptionsSource;
		private GridGroupOptionsType groupOptionsType;

		/// <summary>
		/// Initializes the identity of the options of the given kind owned by the source.
		/// </summary>
		public GridGroupOptionsStyleInfoIdentity(IGridGroupOptionsSource groupOptionsSource, GridGroupOptionsType groupOptionsType)
		{
			this.groupOptionsSource = groupOptionsSource;
			this.groupOptionsType = groupOptionsType;
		}

		/// <summary>
		/// Nearest parent first, then the engine's options of the same kind, then the defaults.
		/// </summary>
		public override IStyleInfo[] GetBaseStyles(IStyleInfo thisStyleInfo)
		{
			ArrayList list = new ArrayList();
			for (IGridGroupOptionsSource parent = groupOptionsSource.GetParentGroupOptionsSource(); parent != null && !(parent is Syncfusion.Grouping.Engine); parent = parent.GetParentGroupOptionsSource())
			{
				if (parent.HasGroupOptions)
					list.Add(parent.GroupOptions);
			}
			GridEngine engine = groupOptionsSource.Engine;
			if (engine != null)
			{
				GridGroupOptionsStyleInfo engineOptions = null;
				if (groupOptionsType == GridGroupOptionsType.TopLevelGroup)
					engineOptions = engine.TopLevelGroupOptions;
				else if (groupOptionsType == GridGroupOptionsType.ChildTable)
					engineOptions = engine.NestedTableGroupOptions;
				else if (groupOptionsType == GridGroupOptionsType.Groups)
					engineOptions = engine.ChildGroupOptions;
				if (engineOptions != null && engineOptions != thisStyleInfo)
					list.Add(engineOptions);
			}
			list.Add(GridGroupOptionsStyleInfo.Default);
			return (IStyleInfo[])list.ToArray(typeof(IStyleInfo));
		}

		public override void OnStyleChanging(StyleInfoBase style, StyleInfoProperty sip)
		{
			groupOptionsSource.RaiseGroupOptionsChanging(new GridGroupOptionsChangedEventArgs(this, (GridGroupOptionsStyleInfo)style, sip));
		}

		public override void OnStyleChanged(StyleInfoBase style, StyleInfoProperty sip)
		{
			groupOptionsSource.RaiseGroupOptionsChanged(new GridGroupOptionsChangedEventArgs(this, (GridGroupOptionsStyleInfo)style, sip));
		}
	}
}
