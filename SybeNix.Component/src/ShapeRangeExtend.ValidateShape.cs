/*
 * Carries the state shared by the predicates used in TryShapeRangeGroup and TryUnGroup. numb holds
 * a single shape Id and list holds several, and each predicate lazily caches its child test as a
 * delegate field.
 */
using Microsoft.Office.Interop.PowerPoint;

using SybeNix.Common;

using System;
using System.Collections.Generic;
using System.Linq;

namespace SybeNix.Component
{
    internal static partial class ShapeRangeExtend
    {
        private sealed class ValidateShape
        {
            internal Func<Shape, bool> FuncShape;

            internal List<int> list;
            internal int? numb;
            internal Func<Shape, bool> func;

            /// <summary>
            /// True only for a group that has a child whose Id equals numb; the delegate is created
            /// on the first call and reused afterwards.
            /// </summary>
            internal bool CheckShape(Shape shape) =>
               shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup &&
               shape.GroupItems.OfType<Shape>().Any(FuncShape ?? (FuncShape = CheckShapeCount));
            /// <summary>
            /// When numb is null, the lifted comparison is false for every shape.
            /// </summary>
            internal bool CheckShapeCount(Shape shape) => shape.Id == numb;

            /// <summary>
            /// Matches a non-group shape whose Id is in list, or a group containing such a child,
            /// so regrouped items are still found.
            /// </summary>
            internal bool GetShape(Shape shape) => (shape.Type != Microsoft.Office.Core.MsoShapeType.msoGroup &&
                list.Contains(shape.Id)) || (shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup && shape.GroupItems.OfType<Shape>().
                Any(func ?? (func = ListContains)));

            internal bool ListContains(Shape shape) => list.Contains(shape.Id);
        }
    }
}
