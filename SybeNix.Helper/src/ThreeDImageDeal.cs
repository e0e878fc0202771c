/*
 * For each selected shape, pastes a PNG copy and cuts it into three vertical thirds. Each third is
 * paired with an invisible rectangle, and each pair is grouped and given a perspective 3D rotation
 * so the three read as tilted panels. The groups are then placed beside the original and the PNG
 * copy is removed. Selected shapes get temporary unique names so they can be found again after new
 * shapes are added, and their old names are restored at the end. Callers learn of a wrong
 * selection only through the updateNotify event.
 */
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SybeNix.Helper
{
    internal class ThreeDImageDeal
    {
        internal delegate void TipNotify(string strTipInfo);
        /// <summary>
        /// Raised with a prompt text when the selection holds no shapes; with no subscriber the
        /// null-conditional call skips it and the method returns without any visible effect.
        /// </summary>
        internal event TipNotify updateNotify;

        /// <summary>
        /// Handles every shape in the current selection; anything other than a shape selection only
        /// raises updateNotify.
        /// </summary>
        internal void ThreeDImg(Application app)
        {
            Selection selection = app.ActiveWindow.Selection;
            if (selection.Type != PpSelectionType.ppSelectionShapes)
            {
                updateNotify?.Invoke("请选择一张图片后，再重新操作");
            }
            else
            {
                ShapeRange range = selection.ShapeRange;
                // If the view's Slide is not a Slide, the as cast yields null and the first Shapes
                // access below throws.
                Slide slide = app.ActiveWindow.View.Slide as Slide;
                // Count is read before anything is pasted or added, so the loop covers only the
                // original selection.
                var len = range.Count;
                List<string> beforename = new List<string>();
                List<string> nextname = new List<string>();
                // Each name gets its 1-based position appended, e.g. "Picture 3" becomes "Picture
                // 3_1", so shapes sharing a name become distinct for the lookups in the next loop;
                // beforename and nextname stay index-aligned.
                for (int i = 1; i <= range.Count; i++)
                {
                    beforename.Add(range[i].Name);
                    range[i].Name = range[i].Name + "_" + i;
                    nextname.Add(range[i].Name);
                }
                for (int i = 1; i <= len; i++)
                {

                    Shape pic_01 = slide.Shapes[nextname[i - 1]];

                    pic_01.Copy();
                    // Pasting as PNG turns any selected shape into a picture, which the
                    // PictureFormat crops below need; pshape is the first pasted shape.
                    Shape pshape = slide.Shapes.PasteSpecial(PpPasteDataType.ppPastePNG, Microsoft.Office.Core.MsoTriState.msoFalse, "", 0, "", Microsoft.Office.Core.MsoTriState.msoFalse)[1];

                    Shape right = pshape.Duplicate()[1];
                    Shape center = pshape.Duplicate()[1];
                    Shape left = pshape.Duplicate()[1];



                    // Each crop leaves one third: for a 300-point-wide paste, "right" loses 200 on
                    // its right and keeps the left third, "center" loses 100 on each side, and
                    // "left" keeps the right third.
                    right.PictureFormat.CropRight = pshape.Width * 2 / 3;
                    center.PictureFormat.CropLeft = pshape.Width / 3;
                    center.PictureFormat.CropRight = pshape.Width / 3;
                    left.PictureFormat.CropLeft = pshape.Width * 2 / 3;
                    // Each rectangle is five sixths of the paste's width (250 for 300) and as tall
                    // as its slice; after alignment and grouping it widens the group so the slice
                    // does not sit at the group's centre.
                    Shape right_parent = slide.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, 0, 0, pshape.Width * 5 / 6, right.Height);
                    Shape center_parent = slide.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, 0, 0, pshape.Width * 5 / 6, center.Height);
                    Shape left_parent = slide.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, 0, 0, pshape.Width * 5 / 6, left.Height);
                    // The suffixes tell the three duplicates apart in the name arrays passed to
                    // Shapes.Range below.
                    right.Name += "_1";
                    center.Name += "_2";
                    left.Name += "_3";

                    string[] s_right = new string[] { right.Name, right_parent.Name };
                    // Bringing the slice to front keeps it above its rectangle inside the group,
                    // and hiding the rectangle's fill and line leaves only the slice visible.
                    right.ZOrder(Microsoft.Office.Core.MsoZOrderCmd.msoBringToFront);
                    right_parent.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                    right_parent.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                    // The outer slices are pinned to opposite edges of their rectangles (lefts
                    // here, rights for "left") and the centre slice to the middle, all vertically
                    // centred.
                    slide.Shapes.Range(s_right).Align(Microsoft.Office.Core.MsoAlignCmd.msoAlignLefts, Microsoft.Office.Core.MsoTriState.msoFalse);
                    slide.Shapes.Range(s_right).Align(Microsoft.Office.Core.MsoAlignCmd.msoAlignMiddles, Microsoft.Office.Core.MsoTriState.msoFalse);
                    Shape rightgroup = slide.Shapes.Range(s_right).Group();
                    string[] s_center = new string[] { center.Name, center_parent.Name };
                    center.ZOrder(Microsoft.Office.Core.MsoZOrderCmd.msoBringToFront);
                    center_parent.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                    center_parent.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                    slide.Shapes.Range(s_center).Align(Microsoft.Office.Core.MsoAlignCmd.msoAlignCenters, Microsoft.Office.Core.MsoTriState.msoFalse);
                    slide.Shapes.Range(s_center).Align(Microsoft.Office.Core.MsoAlignCmd.msoAlignMiddles, Microsoft.Office.Core.MsoTriState.msoFalse);
                    Shape centergroup = slide.Shapes.Range(s_center).Group();
                    string[] s_left = new string[] { left.Name, left_parent.Name };
                    left.ZOrder(Microsoft.Office.Core.MsoZOrderCmd.msoBringToFront);
                    left_parent.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                    left_parent.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                    slide.Shapes.Range(s_left).Align(Microsoft.Office.Core.MsoAlignCmd.msoAlignRights, Microsoft.Office.Core.MsoTriState.msoFalse);
                    slide.Shapes.Range(s_left).Align(Microsoft.Office.Core.MsoAlignCmd.msoAlignMiddles, Microsoft.Office.Core.MsoTriState.msoFalse);
                    Shape leftgroup = slide.Shapes.Range(s_left).Group();

                    rightgroup.ThreeD.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                    rightgroup.ThreeD.SetPresetCamera(Microsoft.Office.Core.MsoPresetCamera.msoCameraPerspectiveFront);
                    // Both outer groups tilt 30 degrees and the centre 330, i.e. minus 30. Z
                    // offsets the outer groups by half the slice width times √3/2, so a 100-point
                    // third gives about -43.3 here and +43.3 for "left".
                    rightgroup.ThreeD.RotationX = 30;
                    rightgroup.ThreeD.RotationY = 0;
                    rightgroup.ThreeD.RotationZ = 0;
                    rightgroup.ThreeD.FieldOfView = 45;
                    rightgroup.ThreeD.Z = -right.Width / 2 * (float)Math.Sqrt(3) / 2;
                    centergroup.ThreeD.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                    centergroup.ThreeD.SetPresetCamera(Microsoft.Office.Core.MsoPresetCamera.msoCameraPerspectiveFront);
                    centergroup.ThreeD.RotationX = 330;
                    centergroup.ThreeD.RotationY = 0;
                    centergroup.ThreeD.RotationZ = 0;
                    centergroup.ThreeD.FieldOfView = 45;
                    centergroup.ThreeD.Z = 0;
                    leftgroup.ThreeD.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                    leftgroup.ThreeD.SetPresetCamera(Microsoft.Office.Core.MsoPresetCamera.msoCameraPerspectiveFront);
                    leftgroup.ThreeD.RotationX = 30;
                    leftgroup.ThreeD.RotationY = 0;
                    leftgroup.ThreeD.RotationZ = 0;
                    leftgroup.ThreeD.FieldOfView = 45;
                    leftgroup.ThreeD.Z = left.Width / 2 * (float)Math.Sqrt(3) / 2;
                    // The PNG's left edge goes half its own width right of the original's centre,
                    // vertically centred on it. All three groups take that same top-left corner,
                    // and the PNG, used only as template and anchor, is then deleted.
                    pshape.Left = pic_01.Left + pic_01.Width / 2 + pshape.Width / 2;
                    pshape.Top = pic_01.Top + pic_01.Height / 2 - pshape.Height / 2;
                    rightgroup.Left = pshape.Left;
                    rightgroup.Top = pshape.Top;
                    centergroup.Left = pshape.Left;
                    centergroup.Top = pshape.Top;
                    leftgroup.Left = pshape.Left;
                    leftgroup.Top = pshape.Top;
                    pshape.Delete();

                }

                // Finds each shape by its temporary name and gives back the name it had before the
                // first loop.
                for (int i = 0; i < beforename.Count(); i++)
                {
                    slide.Shapes[nextname[i]].Name = beforename[i];
                }
            }
        }
    }
}
