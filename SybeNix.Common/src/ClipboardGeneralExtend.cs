using System;
using System.Threading;
using System.Windows.Forms;

namespace SybeNix.Common
{
	/// <summary>
	/// Clipboard helpers; the Windows Forms clipboard calls can throw while another process holds
	/// the clipboard.
	/// </summary>
	public static class ClipboardGeneralExtend
	{
		/// <summary>
		/// Waits until the clipboard can be read, trying 10 times 100 ms apart.
		/// </summary>
		public static void ValidClipboard()
		{
			for (var i = 0; i < 10; i++)
			{
				try
				{
					Clipboard.GetDataObject();
					return;
				}
				catch (Exception)
				{
					Application.DoEvents();
					Thread.Sleep(100);
				}
			}
		}

		public static void ClearClipboard()
		{
			try
			{
				Clipboard.Clear();
			}
			catch (Exception e)
			{
				LoggerCommon.Instance.Error(e, "ClearClipboard 异常");
			}
		}

		public static IDataObject GetClipboardDataObject()
		{
			return Clipboard.GetDataObject();
		}

		/// <summary>
		/// Null when the data object is missing or does not hold the format.
		/// </summary>
		public static object GetObjectInIDataObject(IDataObject dataObject, string format)
		{
			return dataObject != null && dataObject.GetDataPresent(format) ? dataObject.GetData(format) : null;
		}

		/// <summary>
		/// Replaces the clipboard content with one item of the given format.
		/// </summary>
		public static void SetClipboardData(string format, object data)
		{
			ClearClipboard();
			Clipboard.SetDataObject(new DataObject(format, data), true, 10, 100);
			ValidClipboard();
		}
	}
}
