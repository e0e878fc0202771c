/*
 * Contract for the cleanup steps: IsValid picks applicable elements, Drop removes their content,
 * Count defaults to 1 or 0 from IsValid, and Drops runs Drop, logging rather than rethrowing any
 * exception.
 */
using System;
using SybeNix.Common;

namespace SybeNix.Helper.Compress
{
    internal abstract class SlideCompressBase
    {
        internal abstract bool IsValid<T>(T element);

        internal abstract void Drop<T>(T element);

        internal virtual int Count<T>(T element)
        {
            return IsValid(element) ? 1 : 0;
        }

        internal void Drops<T>(T element)
        {
            try
            {
                this.Drop(element);
            }
            catch (Exception e)
            {
                LoggerCommon.Instance.Error(e, $"删除出错！");
            }
        }
    }
}
