using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;


namespace SybeNix.Addin
{
    public delegate void SelectionEndEventHandler(string selText);
    public delegate void NoSelEventHandler();

    public class PptSelectionMonitor
    {
        /// <summary>
        /// Invoked on left-button release when a text selection was recorded since the last
        /// release, with that selection's text.
        /// </summary>
        public SelectionEndEventHandler SelectionEndEvent;
        /// <summary>
        /// Invoked on left-button release when the last selection change went to no selection or to
        /// slides.
        /// </summary>
        public NoSelEventHandler noSelEvent;

        /// <summary>
        /// True until the first selection change installs the mouse hook; unhooking sets it back so
        /// the next selection change hooks again.
        /// </summary>
        private bool bFirst = true;
        //鼠标左键按下
        private bool isMouseDown = false;
        /// <summary>
        /// Set by OnSelectionChange when text is selected and cleared on every left-button release,
        /// so a release reports text only from the current gesture.
        /// </summary>
        private bool isEMouseDown = false;
        private bool isEMouseCancelDown = false;
        private string strSelectcomm = "";
        /// <summary>
        /// Receives every mouse message while hooked; only left-button down and up with a
        /// non-negative code change state, and each message is passed on.
        /// </summary>
        private int MouseHookProc(int nCode, IntPtr wParam, IntPtr lParam)
        {
            if ((nCode >= 0) && (wParam == (IntPtr)WM_LBUTTONDOWN)) //WM_LBUTTONDOWN 左键按下
            {
                // Clearing here drops the previous drag's text; a selection change refreshes this
                // string when it sets the flag.
                strSelectcomm = "";
                isMouseDown = true;
            }
            else if ((nCode >= 0) && (wParam == (IntPtr)WM_LBUTTONUP))//WM_LBUTTONUP 左键抬起
            {
                // Both callbacks can run on one release if text was selected and a cancel was
                // recorded before it.
                if ((isMouseDown) && (SelectionEndEvent != null) && isEMouseDown)
                {
                    SelectionEndEvent(strSelectcomm);
                }
                if(isEMouseCancelDown && noSelEvent!=null)
                {
                    noSelEvent();
                }
                isMouseDown = false;
                isEMouseDown = false;
                isEMouseCancelDown = false;
            }

            // Passing the message on keeps other hooks and the target window receiving it.
            return CallNextHookEx(MouseHookHandle, nCode, wParam, lParam);
        }

        //选中事件
        public void OnSelectionChange(Microsoft.Office.Interop.PowerPoint.Application pptApp)
        {
            // Assumes PowerPoint has an active window; otherwise reading ActiveWindow throws to
            // the caller.
            Microsoft.Office.Interop.PowerPoint.Selection sel = pptApp.ActiveWindow.Selection;
            if(sel.Type==PpSelectionType.ppSelectionText)
            {
                Microsoft.Office.Interop.PowerPoint.TextRange selText = sel.TextRange;
                strSelectcomm = selText.Text;
                isEMouseDown = true;
            }
            if (sel.Type == PpSelectionType.ppSelectionShapes)
            {
                // A shape selection may have no text range; any exception here is swallowed and
                // leaves the text and flags as they were.
                try
                {
                    if(sel.TextRange.Text.Length>0)
                    {
                        strSelectcomm = sel.TextRange.Text;
                        isEMouseDown = true;
                    }
                }catch(Exception)
                {

                }
            }
            if(sel.Type == PpSelectionType.ppSelectionNone)
            {
                isEMouseCancelDown = true;
            }
            if (sel.Type == PpSelectionType.ppSelectionSlides)
            {
                isEMouseCancelDown = true;
            }
            // The hook is installed lazily on the first selection change and then only once until
            // unhooked.
            if (bFirst)
            {
                HookMouse();
                bFirst = false;
            }
        }
        //挂载鼠标钩子
        private void HookMouse()
        {
            MouseHookProcedure = new HookProc(MouseHookProc);
            // Null module and thread 0 make a system-wide low-level hook; on failure the handle
            // stays zero.
            MouseHookHandle = SetWindowsHookEx(WH_MOUSE_LL, MouseHookProcedure, IntPtr.Zero, 0);
        }

        //卸载鼠标钩子
        public void UnhookWindowsHook()
        {
            // The zero check makes repeated calls harmless.
            if (MouseHookHandle != IntPtr.Zero)
            {
                UnhookWindowsHookEx(MouseHookHandle);
                MouseHookHandle = IntPtr.Zero;
                bFirst = true;
            }
        }




        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern IntPtr SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hMod, uint dwThreadId);

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool UnhookWindowsHookEx(IntPtr hhk);

        private IntPtr MouseHookHandle = IntPtr.Zero;
        /// <summary>
        /// Held in a field so the garbage collector keeps the delegate alive while native code
        /// calls it.
        /// </summary>
        private HookProc MouseHookProcedure;
        private delegate int HookProc(int nCode, IntPtr wParam, IntPtr lParam);
        const int WH_MOUSE_LL = 14;     //全局鼠标
        const int WM_LBUTTONDOWN = 0x0201;  //鼠标左键按下的消息
        const int WM_LBUTTONUP = 0x0202;  //鼠标左键抬起的消息
    }
    
    class UniqueValue { }

}
