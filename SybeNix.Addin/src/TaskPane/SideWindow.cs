using System;
using System.Windows.Forms;
using SybeNix.Common;
using SybeNix.Common.Native;

namespace SybeNix.Addin
{
    /// <summary>
    /// Puts the companion's side window into a task pane: the window becomes a child of the pane
    /// and fills it, also after the pane is resized.
    /// </summary>
    internal class SideWindow
    {
        readonly Control _pane;

        /// <summary>
        /// The embedded window; zero until the companion sends one.
        /// </summary>
        internal IntPtr Hwnd { get; private set; }

        internal SideWindow(Control pane)
        {
            _pane = pane;
            _pane.Resize += (s, e) => Fit();
        }

        internal void Embed(uint hwnd)
        {
            Hwnd = (IntPtr)hwnd;
            if (Hwnd == IntPtr.Zero)
            {
                return;
            }
            try
            {
                User32.SetParent(Hwnd, _pane.Handle);
                Fit();
            }
            catch (Exception ex)
            {
                LoggerCommon.Instance.Error(ex, "[SideWindow] embed side window fail!");
            }
        }

        void Fit()
        {
            if (Hwnd == IntPtr.Zero)
            {
                return;
            }
            try
            {
                User32.MoveWindow(Hwnd, 0, 0, _pane.ClientSize.Width, _pane.ClientSize.Height, true);
            }
            catch (Exception ex)
            {
                LoggerCommon.Instance.Error(ex, "[SideWindow] resize side window fail!");
            }
        }
    }
}
