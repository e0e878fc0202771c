/*
 * Tracks PowerPoint's active window and presentation for feature models. The constructor resolves
 * the add-in from the DryIoc container, reads one window handle from the application and
 * subscribes four application events. If any of these steps throws, the exception is swallowed and
 * the model keeps empty state with no handlers. Open, new and window-activate events refresh
 * ActivePresentation and ActiveWindow and record them under that handle, while a final close
 * resets both and reloads the presentation.
 */
using System;
using System.Collections.Generic;
using DryIoc;
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common;
using SybeNix.Ioc;
using SybeNix.Interfacer;

namespace SybeNix.Component
{
    /// <summary>
    /// The base class for all available features.
    /// Add shared data and function here.
    /// </summary>
    public abstract class SybeNixBaseModel : SybeNixBasicModel
    {
        protected IAddin Addin { get; }
        public DocumentWindow ActiveWindow { get; set; }
        public Presentation ActivePresentation { get; set; }
        /// <summary>
        /// Both dictionaries are keyed only by directHWnd, which is fixed at construction, so each
        /// holds at most one entry. The first stored value is kept until a final close clears it,
        /// because the ContainsKey check skips later adds.
        /// </summary>
        public Dictionary<IntPtr, object> ActivePresentations;
        public Dictionary<IntPtr, object> ActiveWindows;

        private IntPtr directHWnd;

        public SybeNixBaseModel()
        {
            ActivePresentations = new Dictionary<IntPtr, object>();
            ActiveWindows = new Dictionary<IntPtr, object>();

            if (Addin != null)
                return;

            try
            {
                // Resolution happens inside the try, so a missing IAddin registration leaves Addin
                // null and skips the event wiring below.
                Addin = DryIocContiner.Container.Resolve<IAddin>();
                directHWnd = Addin.PptApp.GetHWndInApp();
                InitializeAppEvent();
            }
            catch (Exception )
            {
                // ignored
            }
        }

        private void InitializeAppEvent()
        {
            Addin.PptApp.PresentationCloseFinal += PptApp_PresentationCloseFinal;// Final time Close
            Addin.PptApp.AfterPresentationOpen += PptApp_AfterPresentationOpen;// Click Menu
            Addin.PptApp.AfterNewPresentation += PptApp_AfterNewPresentation;// Click Menu
            Addin.PptApp.WindowActivate += PptApp_WindowActivate;
        }

        private void PptApp_PresentationCloseFinal(Presentation Pres)
        {
            ActivePresentation = null;
            ActiveWindow = null;

            // Clearing lets the next load add a fresh entry, and LoadAppPresentation then re-reads
            // whatever presentation the application still reports.
            ActivePresentations.Clear();
            ActiveWindows.Clear();

            LoadAppPresentation();
        }

        private void PptApp_AfterPresentationOpen(Presentation Pres)
        {
            ActivePresentation = Addin.PptApp?.GetPresentationInApp();
            // A null presentation is stored as a placeholder object, so the key still counts as
            // recorded.
            if (!ActivePresentations.ContainsKey(directHWnd))
                ActivePresentations.Add(directHWnd, ActivePresentation ?? new object());
        }

        private void PptApp_AfterNewPresentation(Presentation Pres)
        {
            ActivePresentation = Addin.PptApp?.GetPresentationInApp();
            if (!ActivePresentations.ContainsKey(directHWnd))
                ActivePresentations.Add(directHWnd, ActivePresentation ?? new object());
        }

        private void PptApp_WindowActivate(Presentation Pres, DocumentWindow Wn)
        {
            // The window is loaded before the presentation, and both values are read from the
            // application.
            LoadAppDocumentWindow();
            LoadAppPresentation();
        }

        private void LoadAppDocumentWindow()
        {
            ActiveWindow = Addin.PptApp?.GetDocumentWindowInApp();
            if (!ActiveWindows.ContainsKey(directHWnd))
                ActiveWindows.Add(directHWnd, ActiveWindow ?? new object());
        }

        private void LoadAppPresentation()
        {
            ActivePresentation = Addin.PptApp?.GetPresentationInApp();
            if (!ActivePresentations.ContainsKey(directHWnd))
                ActivePresentations.Add(directHWnd, ActivePresentation ?? new object());
        }
    }
}
