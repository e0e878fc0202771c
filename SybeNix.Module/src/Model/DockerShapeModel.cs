/*
 * Describes a shape for docking. Left and Top are read live from the Shape, while Width, Height
 * and Rotation are copied when the model is built. ActualWidth and ActualHeight give the size of
 * the box that holds the rotated shape.
 */
using Microsoft.Office.Interop.PowerPoint;
using System;

namespace SybeNix.Module.Model
{
    public class DockerShapeModel
    {
        #region Properties
        public double Left
        {
            get
            {
                return Shape.Left;
            }
        }

        public double Top
        {
            get
            {
                return Shape.Top;
            }
        }
        public double Width { get; set; }

        public double Height { get; set; }

        public double Rotation { get; set; }

        public double ActualWidth { get; set; }

        public double ActualHeight
        {
            get; set;
        }

        public Shape Shape;
        #endregion

        /// <summary>
        /// The private constructor runs first, so Shape is still null while the rotated size is
        /// computed from the passed values.
        /// </summary>
        public DockerShapeModel(Shape shape) : this(shape.Width, shape.Height, shape.Rotation)
        {
            Shape = shape;
        }

        private DockerShapeModel(float width, float height, float rotation)
        {
            Width = width;
            Height = height;
            Rotation = rotation;
            double angSin = Math.Sin(rotation / 180.0f * Math.PI);
            double angCos = Math.Cos(rotation / 180.0f * Math.PI);
            if (angSin < 0.0f)
            {
                angSin = -angSin;
            }

            if (angCos < 0.0f)
            {
                angCos = -angCos;
            }

            // Example: a shape 100 wide and 50 high at 30 degrees gives 50*0.5+100*0.866 ≈ 111.6
            // wide and 50*0.866+100*0.5 ≈ 93.3 high; the absolute values above keep this positive
            // at any angle.
            ActualWidth = height * angSin + width * angCos;
            ActualHeight = height * angCos + width * angSin;
        }
    }
}
