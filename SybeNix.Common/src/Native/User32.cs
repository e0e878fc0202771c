using System;
using System.Runtime.InteropServices;
using System.Text;

namespace SybeNix.Common.Native
{
	/// <summary>
	/// Win32 calls the add-in makes on the host's windows. The class keeps the name User32 although a
	/// few entry points live in kernel32, shell32 and oleacc.
	/// </summary>
	public static class User32
	{
		public delegate IntPtr WndProcDelegate(IntPtr hWnd, int message, IntPtr wParam, IntPtr lParam);

		public delegate bool EnumDesktopWindowsDelegate(IntPtr hWnd, IntPtr lParam);

		public enum ShowCommands
		{
			SW_SHOWNOACTIVATE = 4
		}

		private const int GWL_WNDPROC = -4;

		[DllImport("oleacc.dll")]
		public static extern int AccessibleObjectFromWindow(IntPtr hWnd, uint dwObjectId, ref Guid riid, [MarshalAs(UnmanagedType.IDispatch)] ref object ppvObject);

		[DllImport("user32.dll")]
		public static extern IntPtr DefWindowProc(IntPtr hWnd, int message, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll", SetLastError = true)]
		public static extern bool EmptyClipboard();

		[DllImport("user32.dll")]
		public static extern bool EnumDesktopWindows(IntPtr hDesktop, EnumDesktopWindowsDelegate lpfn, IntPtr lParam);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		public static extern IntPtr FindWindowEx(IntPtr hWndParent, IntPtr hWndChildAfter, string lpszClass, string lpszWindow);

		[DllImport("user32.dll")]
		public static extern IntPtr GetActiveWindow();

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		private static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);

		[DllImport("kernel32.dll")]
		public static extern uint GetCurrentThreadId();

		[DllImport("user32.dll")]
		public static extern IntPtr GetThreadDesktop(uint dwThreadId);

		[DllImport("kernel32.dll")]
		public static extern uint GetTickCount();

		[DllImport("user32.dll")]
		public static extern uint GetWindowThreadProcessId(IntPtr hWnd, IntPtr lpdwProcessId);

		[DllImport("user32.dll")]
		public static extern bool IsWindow(IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern bool IsWindowVisible(IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern bool MoveWindow(IntPtr hWnd, int x, int y, int width, int height, bool repaint);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		public static extern bool PostMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, IntPtr lParam);

		[DllImport("user32.dll")]
		public static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

		[DllImport("user32.dll", EntryPoint = "SetWindowLong")]
		private static extern IntPtr SetWindowLong32(IntPtr hWnd, int nIndex, WndProcDelegate newProc);

		[DllImport("user32.dll", EntryPoint = "SetWindowLongPtr")]
		private static extern IntPtr SetWindowLongPtr64(IntPtr hWnd, int nIndex, WndProcDelegate newProc);

		[DllImport("shell32.dll", CharSet = CharSet.Unicode)]
		public static extern IntPtr ShellExecute(IntPtr hWnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, ShowCommands nShowCmd);

		[DllImport("kernel32.dll")]
		public static extern void Sleep(uint dwMilliseconds);

		/// <summary>
		/// The window's class name, e.g. "PPTFrameClass"; empty when it cannot be read.
		/// </summary>
		public static string GetWindowClass(IntPtr hWnd)
		{
			var name = new StringBuilder(256);
			return GetClassName(hWnd, name, name.Capacity) > 0 ? name.ToString() : string.Empty;
		}

		/// <summary>
		/// Replaces the window procedure; returns the previous one.
		/// </summary>
		public static IntPtr SetWindowProc(IntPtr hWnd, WndProcDelegate newProc)
		{
			return IntPtr.Size == 8 ? SetWindowLongPtr64(hWnd, GWL_WNDPROC, newProc) : SetWindowLong32(hWnd, GWL_WNDPROC, newProc);
		}

		public static int LOWORD(IntPtr value)
		{
			return (int)(value.ToInt64() & 0xFFFF);
		}

		public static int HIWORD(IntPtr value)
		{
			return (int)((value.ToInt64() >> 16) & 0xFFFF);
		}
	}
}
