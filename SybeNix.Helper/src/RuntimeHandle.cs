/*
 * Resolves metadata tokens to runtime type and field handles, using the first module of the
 * assembly containing RuntimeHandle, which is read once into a static field.
 */
using System;

namespace SybeNix.Helper
{
    class RuntimeHandle
    {
        internal static ModuleHandle moduleHandle = typeof(RuntimeHandle).Assembly.GetModules()[0].ModuleHandle;
        internal static RuntimeTypeHandle GetHandleTypeToken(int token)
        {
            return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        }
        internal static RuntimeFieldHandle GetHandleToken(int token)
        {
            return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
        }
    }

}
