/*
 * Opens a presentation file in a running PowerPoint application in three ways, which differ in the
 * flags given to Presentations.Open and in whether a missing file first yields null. When Open
 * throws, each opener falls back to LaunchAndTakeNew, which starts the executable built by
 * GetAppliationPath. If that also throws, the path is handed to FileCommon.DelFile and the
 * exception goes on to the caller.
 */
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using System.IO;
using SybeNix.Common;
using System;
using System.Diagnostics;
using Application = Microsoft.Office.Interop.PowerPoint.Application;

namespace SybeNix.Helper.Extend
{
    internal static class ApplicationExtend
    {
        internal static string GetAppliationPath(this Microsoft.Office.Interop.PowerPoint.Application application)
        {
            // application.Path is the folder of the running PowerPoint program, so the result is
            // the full path of its executable.
            return Path.Combine(application.Path, "powerpnt.exe");
        }

        /// <summary>
        /// The fallback of the openers: starts the executable with "/n", waits for it to exit and
        /// takes the presentation that was added; throws when none was added.
        /// </summary>
        private static Presentation LaunchAndTakeNew(this Application application, string filePath)
        {
            // The count taken before the launch is how an added presentation is detected;
            // Presentations is indexed from 1, so the item at Count is the last one added.
            int countBefore = application.Presentations.Count;
            Process p = Process.Start(application.GetAppliationPath(), "/n \"" + filePath + "\"");
            // Process.Start returns null when no new process was started, and the count is then
            // checked without waiting.
            if (p != null) p.WaitForExit();
            if (application.Presentations.Count <= countBefore)
            {
                throw new InvalidOperationException("The presentation could not be opened.");
            }
            return application.Presentations[application.Presentations.Count];
        }

        internal static Presentation NewPPTFile(this Application application, string filePath)
        {
            if (!File.Exists(filePath))
            {
                return null;
            }
            Presentation presentation;
            try
            {
                // Opens the file read-only, as an untitled copy, with a window.
                presentation = application
                 .Presentations.Open(filePath, MsoTriState.msoTrue, MsoTriState.msoTrue, MsoTriState.msoTrue);
            }
            catch
            {
                // The fallback starts a new process with "/n" and waits for it to exit, then takes
                // the presentation that was added, and fails when none was added.
                try
                {
                    presentation = application.LaunchAndTakeNew(filePath);
                }
                catch
                {
                    // Reached only when both Open and the launch failed; the launch's exception is
                    // rethrown with its stack after the path goes to FileCommon.DelFile.
                    FileCommon.DelFile(filePath);
                    throw;
                }
            }
            return presentation;
        }

        internal static Presentation OpenNewMoudlePPTFile(this Application application, string filePath)
        {
            Presentation presentation;
            try
            {
                // Opens the file editable, as an untitled copy, with a window; there is no
                // existence check here, so a missing file is left to Open and the fallback.
                presentation = application
                 .Presentations.Open(filePath, MsoTriState.msoFalse, MsoTriState.msoTrue, MsoTriState.msoTrue);
            }
            catch
            {
                try
                {
                    presentation = application.LaunchAndTakeNew(filePath);
                }
                catch
                {
                    FileCommon.DelFile(filePath);
                    throw;
                }
            }
            return presentation;
        }

        internal static Presentation OpenNewMoudleHidePPTFile(this Application application, string filePath)
        {
            if (!File.Exists(filePath))
            {
                return null;
            }
            Presentation presentation;
            try
            {
                // Opens the file editable under its own name and with no window.
                presentation = application
                 .Presentations.Open(filePath, MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoFalse);
            }
            catch
            {
                try
                {
                    presentation = application.LaunchAndTakeNew(filePath);
                }
                catch
                {
                    FileCommon.DelFile(filePath);
                    throw;
                }
            }
            return presentation;
        }

    }
}
