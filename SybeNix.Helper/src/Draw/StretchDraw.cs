/*
 * Computes where a picture of a given size goes inside a target area for each StretchEnum mode.
 * Contains and Covers centre the scaled picture in the area, while Horizon and Vertical keep the
 * area's top-left corner.
 */
using System;
using System.Windows;
using SybeNix.Module.Enum;

namespace SybeNix.Helper.Draw
{
    internal static class StretchDraw
    {
        internal static Rect DrawStretchRect(Size source, Rect area, StretchEnum stretch)
        {
            double width = source.Width;
            double height = source.Height;
            double width2 = area.Width;
            double height2 = area.Height;

            //  宽高比
            double w = width / height;
            double w2 = width2 / height2;

            //  宽高缩放
            double ws = width2 / width;
            double hs = height2 / height;

            Rect rlt;
            switch (stretch)
            {
                default:
                    throw new ArgumentOutOfRangeException("Stretch", stretch, null);
                case StretchEnum.None:
                    // Keeps the original size and places it at the origin, not at the area.
                    rlt = new Rect(source);
                    break;
                case StretchEnum.Fill:
                    rlt = area;
                    break;
                case StretchEnum.Contains:
                    // The scale of the tighter side makes the whole picture fit, e.g. 200×100 into
                    // 100×100: w 2 > w2 1, so ws 0.5 gives 100×50 centred at top 25.
                    double u1 = w > w2 ? ws : hs;
                    rlt = DrawRect(area, width, height, width2, height2, u1);
                    break;
                case StretchEnum.Covers:
                    // The other side's scale makes the picture cover the area and overflow, e.g.
                    // the same case uses hs 1, giving 200×100 at left -50.
                    double u2 = w > w2 ? hs : ws;
                    rlt = DrawRect(area, width, height, width2, height2, u2);
                    break;
                case StretchEnum.Horizon:
                    double u3 = ws;
                    rlt = DrawRect(area, width, height, u3);
                    break;
                case StretchEnum.Vertical:
                    double u4 = hs;
                    rlt = DrawRect(area, width, height, u4);
                    break;
                case StretchEnum.Void:
                    // Covering a 1×1 square into the area gives a centred square as wide as the
                    // area's longer side, e.g. 100×50 gives 100×100 at top -25; the picture is
                    // then fitted into that square.
                    var on1 = DrawStretchRect(new Size(1, 1), area, StretchEnum.Covers);
                    rlt = DrawStretchRect(source, on1, StretchEnum.Contains);
                    break;
            }

            return rlt;
        }

        private static Rect DrawRect(Rect area, double width, double height, double width2, double height2, double proportion)
        {
            var width1 = width * proportion;
            var height1 = height * proportion;
            var left = area.Left + (width2 - width1) / 2;
            var top = area.Top + (height2 - height1) / 2;
            return new Rect(left, top, width1, height1);
        }

        /// <summary>
        /// Scales uniformly by u and anchors at the area's top-left corner, so the other side may
        /// overflow or fall short.
        /// </summary>
        private static Rect DrawRect(Rect area, double width, double height, double u)
        {
            var width1 = width * u;
            var height1 = height * u;
            return new Rect(area.Left, area.Top, width1, height1);
        }
    }
}
