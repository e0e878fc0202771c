using System;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace SybeNix.Common
{
	/// <summary>
	/// Window handles of the host: the application frame ("direct") and a document window.
	/// IntPtr.Zero stands for a null object and for a handle that cannot be read.
	/// </summary>
	public static class HwndCommon
	{
		public static IntPtr GetDirectHWnd(PowerPoint.Application application)
		{
			return application.GetHWndInApp();
		}

		public static IntPtr GetHWnd(PowerPoint.DocumentWindow window)
		{
			try
			{
				return window == null ? IntPtr.Zero : new IntPtr(window.HWND);
			}
			catch (Exception)
			{
				return IntPtr.Zero;
			}
		}
	}
}
