/*
 * Declares the icon kinds as a plain enum with no explicit values, so each member's underlying
 * integer is its zero-based position in this list.
 */
namespace SybeNix.Component
{
    /// <summary>
    /// All available icon kinds.
    /// </summary>
    public enum PackIconDesignKind
    {
        /// <summary>
        /// AlignBottomAlt comes first and so has the value 0; each following member is one higher,
        /// for example AlignBottom is 1 and AlignCenterAlt is 2.
        /// </summary>
        AlignBottomAlt,

        AlignBottom,

        AlignCenterAlt,

        AlignCenter,

        AlignLeftAlt,

        AlignLeft,

        AlignMiddleAlt,

        AlignMiddle,

        AlignRightAlt,

        AlignRight,

        AlignTopAlt,

        AlignTop,

        ArrangeBringForward,

        ArrangeBringToFront,

        ArrangeSendBackward,

        ArrangeSendToBack,

        DistributeHorizontal,

        DistributeVertical,

        DockBottom,

        DockLeft,

        DockRight,

        DockTop,

        ExchangePosition,

        ExpandSameHeight,

        ExpandSameSize,

        ExpandSameWidth,

        Group,

        ReflectHorizontal,

        ReflectVertical,

        ReleaseCompoundPath,

        ResizeSameBottom,

        ResizeSameHeight,

        ResizeSameLeft,

        ResizeSameRight,

        ResizeSameSize,

        ResizeSameTop,

        ResizeSameWidth,

        RotateLeft,

        RotateRight,

        SelectionPane,

        TextToVector,

        Ungroup,

        VectorCombine,

        VectorDifferenceBa,

        VectorIntersection,

        VectorSelection,

        VectorUnion,

        /// <summary>
        /// Inserting or removing a member anywhere shifts the integer value of every member after
        /// it, while adding one after the last member leaves existing values unchanged.
        /// </summary>
        CopyLight,

        PasteLight,

        ArrowToLeftLight,

        ArrowToRightLight,

        ArrowToTopLight,

        ArrowToBottomLight,

        ExpandLight,

        /// <summary>
        /// The trailing comma after this last member is allowed in C# and adds no member.
        /// </summary>
        ExpandArrowsAltLight,
    }
}
