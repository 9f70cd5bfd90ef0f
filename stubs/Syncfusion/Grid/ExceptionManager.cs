// Stand-in for the shared exception manager (outside code): counts suspensions; a caught exception counts as handled unless catching is suspended.
using System;

namespace Syncfusion.Windows.Forms
{
	public static class ExceptionManager
	{
		[ThreadStatic] static int suspendCount;
		public static bool CatchExceptionsSuspended => suspendCount > 0;
		public static void SuspendCatchExceptions() { suspendCount++; }
		public static void ResumeCatchExceptions() { if (suspendCount > 0) suspendCount--; }
		public static bool RaiseExceptionCatched(object sender, Exception ex)
		{
			return !CatchExceptionsSuspended;
		}
	}
}
