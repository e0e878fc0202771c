/*
 * Mutable value type holding an integer X and Y position, set by its two-argument constructor.
 */
using System.Runtime.CompilerServices;

namespace SybeNix.Module.Struct
{
    /// <summary>
    /// 表示位置
    /// </summary>
    internal struct PointStruct
    {
        #region 成员变量定义

        /// <summary>
        /// x
        /// </summary>
        internal int X;

        /// <summary>
        /// y
        /// </summary>
        internal int Y;
        #endregion

        #region 构造函数
        /// <summary>
        /// NoInlining keeps this constructor as a separate call instead of letting the JIT inline
        /// it into callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal PointStruct(int x, int y)
        {
            X = x;
            Y = y;
        }
        #endregion
    }
} 
