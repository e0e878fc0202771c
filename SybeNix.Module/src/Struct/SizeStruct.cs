/*
 * Two plain value types of int fields: RectStruct holds four edges and SizeStruct holds Cx and Cy.
 * The rectangle constructor is marked NoInlining, so the JIT keeps it as a separate call.
 */
using System.Runtime.CompilerServices;

namespace SybeNix.Module.Struct
{
    internal struct RectStruct
    {
        internal int Left;
        internal int Top;
        internal int Right;
        internal int Bottom;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal RectStruct(int left,int top,int right,int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }
    }

    internal struct SizeStruct
    {
        internal int Cx;
        internal int Cy;

        internal SizeStruct(int cx,int cy)
        {
            Cx = cx;
            Cy = cy;
        }
    }
}
