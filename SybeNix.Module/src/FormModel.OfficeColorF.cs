/*
 * Captures a PowerPoint shape together with its parent object and slide index. The shape's Name is
 * read once in the constructor, so InstanceName keeps that value even if the shape is renamed
 * later. All fields are readonly and exposed through getters only.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace SybeNix.Module
{
    public class ShapeModel
    {
        private readonly Microsoft.Office.Interop.PowerPoint.Shape shape;
        private readonly string shapeName;
        private readonly object shapeParent; 
        private readonly string parentName; 
        private readonly int slideIndex;

        internal ShapeModel(Microsoft.Office.Interop.PowerPoint.Shape instance, object parent, int slideIndex
            , string parentName)
        {
            shape = instance;
            shapeName = instance.Name;
            shapeParent = parent;
            // ParentName is built from the slide index, not from the parentName argument, so slide
            // 3 gives "Slide:3".
            this.parentName = $"Slide:{slideIndex}";
            this.slideIndex = slideIndex;
        }

        internal Microsoft.Office.Interop.PowerPoint.Shape Instance
        {
            get
            {
                return shape;
            }
        }

        internal string InstanceName
        {
            get
            {
                return shapeName;
            }
        }

        internal object Parent
        {
            get
            {
                return shapeParent;
            }
        }
        internal string ParentName
        {
            get
            {
                return parentName;
            }
        }

        internal int SlideIndex
        {
            get
            {
                return slideIndex;
            }
        }
    }
}
