/*
 * Process-wide add-in settings: two client executable names, the Office host type (None until
 * assigned), a disabled flag, and an IPC name that is a fresh GUID per process.
 */
using System;
using SybeNix.Module.Enum;

namespace SybeNix.Addin
{
    static class AppEnv
    {
        internal const string AppClient = "SybeNix.App.exe";

        internal const string MainClient = "SybeNix.Main.exe";

        internal static OfficeHostEnum HostType = OfficeHostEnum.None;

        internal static string AppIpcName = Guid.NewGuid().ToString();

        internal static bool Disabled = false;

        internal const bool DesignToolVisible = true;
    }
}
