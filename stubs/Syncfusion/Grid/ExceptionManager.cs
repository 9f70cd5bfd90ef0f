// Stand-in for the shared exception manager (outside code): counts suspensions and raises caught exceptions to subscribers.
using System;
using System.Threading;

namespace Syncfusion.Windows.Forms
{
	public static class ExceptionManager
	{
		[ThreadStatic] static int suspendCount;
		public static event ThreadExceptionEventHandler ExceptionCatched;
		public static bool CatchExceptionsSuspended => suspendCount > 0;
		public static void SuspendCatchExceptions() { suspendCount++; }
		public static void ResumeCatchExceptions() { if (suspendCount > 0) suspendCount--; }
		public static bool RaiseExceptionCatched(object sender, Exception ex)
		{
			if (CatchExceptionsSuspended) return false;
			if (ExceptionCatched != null) ExceptionCatched(sender, new ThreadExceptionEventArgs(ex));
			return true;
		}
	}
}
