// Stand-in for the outside component-model helpers: a cancelable event args base and the trace-property attribute.
using System;
using System.ComponentModel;

namespace Syncfusion.ComponentModel
{
	public class SyncfusionCancelEventArgs : CancelEventArgs { }

	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class TracePropertyAttribute : Attribute
	{
		public TracePropertyAttribute(bool traceProperty) { TraceProperty = traceProperty; }
		public bool TraceProperty { get; private set; }
	}
}
