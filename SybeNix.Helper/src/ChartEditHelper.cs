/*
 * Detects when the first selected PowerPoint shape holds a SmartArt chart model with at least one
 * group, keeps that model, and lets a dialog read and write its common settings and its per-group
 * values and colours. BDisChartDlg must succeed first, because it loads smartArtModel and sets
 * bLoadSucc; until then every getter and updater returns false. Each update writes fields on the
 * model, then calls Apply and SaveToShape on it. Self-defined RGB colours applied through
 * UpdateGroupData are collected in usedColor, which GetUsedColor trims to the latest ten.
 * GetThemeColor builds a 60-entry palette from the application's theme.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PPT = Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common;
using SybeNix.Module.SmartArt;
using SybeNix.Module;
using System.Windows;
using SybeNix.Module.Enum;
using RalsaNor.SmartArt.Helper;

namespace SybeNix.Helper
{
    /// <summary>
    /// Colour choice passed from the dialog to UpdateGroupData; nColorID picks which colour slot of
    /// a group to change, and nColorType 0, 1 or 2 selects theme, standard or self-defined handling
    /// there.
    /// </summary>
    public class ColorData
    {
        public int nColorID;                // 颜色ID
        public int nColor;                  // 不存在赋值-1
        public int nColorType;              // 不存在赋值-1
        /// <summary>
        /// Read only when nColorType is 0, where these two are cast to the theme colour index and
        /// the brightness kind.
        /// </summary>
        public int nThemeIndex;
        public int nBrightness;

        public ColorData()
        {
            // Both start at -1, so an untouched ColorData is skipped by UpdateGroupData, which
            // changes a colour only when nColor is not -1.
            nColor = -1;
            nColorType = -1;
        }
    }

    public class ChartEditHelper
    {
        /// <summary>
        /// Model of the shape found by the last successful BDisChartDlg call; all later reads and
        /// writes go to this shape.
        /// </summary>
        private Module.SmartArt.SmartArtModel smartArtModel;
        /// <summary>
        /// RGB values of self-defined colours applied so far, oldest first; duplicates are kept.
        /// </summary>
        private List<int> usedColor = new List<int>();
        /// <summary>
        /// Cleared at the start of each detection and set only after a model with groups is loaded;
        /// it guards every getter and updater.
        /// </summary>
        private bool bLoadSucc = false;
        /// <summary>
        /// Equality comparer for int that matches the default value comparison and hash.
        /// </summary>
        internal class Compare : IEqualityComparer<int>
        {
            public bool Equals(int x, int y)
            {
                return x == y;
            }

            public int GetHashCode(int obj)
            {
                return obj.GetHashCode();
            }
        }

        // 判断选择区域是否是图表框
        internal bool BDisChartDlg(PPT.Application app, ref int nX, ref int nY)
        {
            // Reset first, so a failed detection also blocks updates to a previously loaded shape.
            bLoadSucc = false;
            PPT.ShapeRange shapeGroup = RalsaNor.SmartArt.Helper.SelectHelper.TryGetSelShapeGroup(app);

            if (shapeGroup == null) return false;

            if (shapeGroup.Count < 1)
            {
                // 未选中任何图形
                return false;
            }

            // ShapeRange is 1-based, so this is the first selected shape; any further selected
            // shapes are ignored.
            PPT.Shape curShape = shapeGroup[1];

            try
            {
                // A throwing FromShape is treated the same as a shape that is not a chart.
                smartArtModel = Module.SmartArt.SmartArtModel.FromShape(curShape);
            }
            catch (Exception)
            {
                return false;
            }
            
            if (smartArtModel == null)
            {
                return false;
            }

            int nCount = smartArtModel.GetGroupCount();
            // A model with no groups has nothing to edit, so it is rejected.
            if (nCount == 0) return false;

            // 计算编辑框的屏幕位置
            Rect boundingRect = PositionHelper.GetRect(shapeGroup);
            // nX and nY receive the right edge and the top edge of the selection in screen pixels.
            ToScreenPix(app, boundingRect, ref nX, ref nY);

            // 编辑框初始赋值
            bLoadSucc = true;

            return true;
        }

        // pt转换为实际像素
        private void ToScreenPix(PPT.Application app, System.Windows.Rect rect, ref int nX, ref int nY)
        {
            PPT.DocumentWindow activeWindow = app.ActiveWindow;

            // Only the converted X of the right edge and Y of the top edge reach the caller,
            // placing the edit box at the selection's top-right corner; for a rect at X 100, Y 50
            // with width 200, the point (300, 50) is converted.
            int nX1 = activeWindow.PointsToScreenPixelsX((float)rect.X);
            int nY1 = activeWindow.PointsToScreenPixelsY((float)rect.Y);

            int nWidth = activeWindow.PointsToScreenPixelsX((float)rect.Right);
            int nHeight = activeWindow.PointsToScreenPixelsY((float)rect.Bottom);

            nX = nWidth;
            nY = nY1;
        }

        // 保存页面数据
        internal bool UpdateCommonData(double dMinValue, double dMaxValue, int DigitValue, bool bShowPrecnet, bool bShow)
        {
            if (!bLoadSucc) return false;

            smartArtModel.MinValue   = dMinValue;
            smartArtModel.MaxValue   = dMaxValue;
            smartArtModel.DigitValue = DigitValue;
            smartArtModel.ShowPercent = bShowPrecnet;
            smartArtModel.ShowValue = bShow;

            // The new values are applied and then saved back into the shape before true is
            // returned.
            smartArtModel.Apply();
            smartArtModel.SaveToShape();

            return true;
        }

        // 获取参数内容
        internal bool GetCommData(ref double nMinValue, ref double nMaxValue, ref int nDigitValue, ref bool bShowPrecent, ref bool bShowValue)
        {
            if (!bLoadSucc) return false;

            nMinValue = smartArtModel.MinValue;
            nMaxValue = smartArtModel.MaxValue;
            nDigitValue = smartArtModel.DigitValue;

            bShowPrecent = smartArtModel.ShowPercent;
            bShowValue = smartArtModel.ShowValue;

            return true;
        }

        // 保存页面数据
        internal bool UpdateGroupData(int nID, double nCurValue, ColorData forceColor, ColorData bgColor)
        {
            if (!bLoadSucc) return false;

            // The group is looked up by its ID, not by its position as in GetGroupsData.
            SmartArtGroup updateGroup = smartArtModel.GetGroupById(nID);

            updateGroup.Value = nCurValue;

            // 前景色
            if (forceColor.nColor != -1)
            {
                // A slot ID not found in the group leaves that colour unchanged without error.
                var calearColor = updateGroup.GetColorById(forceColor.nColorID);
                if (calearColor != null)
                {
                    // A type outside 0..2 leaves the slot's values untouched but still sets its
                    // ColorType to Theme.
                    OfficeColorEnum officeColor = OfficeColorEnum.Theme;
                    if (forceColor.nColorType == 0)
                    {
                        officeColor = OfficeColorEnum.Theme;
                        calearColor.ThemeIndex = (Microsoft.Office.Core.MsoThemeColorSchemeIndex)forceColor.nThemeIndex;
                        calearColor.BrightnessIndex = (Module.SmartArt.Bind.ColorBrightnessKind)forceColor.nBrightness;
                    }
                    else if (forceColor.nColorType == 1)
                    {
                        officeColor = OfficeColorEnum.Standard;
                        calearColor.ColorRgb = forceColor.nColor;
                    }
                    else if (forceColor.nColorType == 2)
                    {
                        officeColor = OfficeColorEnum.SelfDefine;
                        calearColor.ColorRgb = forceColor.nColor;
                        // Only self-defined colours are remembered for the recent-colour list.
                        usedColor.Add(forceColor.nColor);
                    }

                    calearColor.ColorType = officeColor;
                }
                
            }

            // 背景色
            if (bgColor.nColor != -1)
            {
                var calearColor = updateGroup.GetColorById(bgColor.nColorID);
                if (calearColor != null)
                {
                    OfficeColorEnum officeColor = OfficeColorEnum.Theme;
                    if (bgColor.nColorType == 0)
                    {
                        officeColor = OfficeColorEnum.Theme;
                        calearColor.ThemeIndex      = (Microsoft.Office.Core.MsoThemeColorSchemeIndex)bgColor.nThemeIndex;
                        calearColor.BrightnessIndex = (Module.SmartArt.Bind.ColorBrightnessKind)bgColor.nBrightness;
                    }
                    else if (bgColor.nColorType == 1)
                    {
                        officeColor = OfficeColorEnum.Standard;
                        calearColor.ColorRgb = bgColor.nColor;
                    }
                    else if (bgColor.nColorType == 2)
                    {
                        officeColor = OfficeColorEnum.SelfDefine;
                        calearColor.ColorRgb = bgColor.nColor;
                        usedColor.Add(bgColor.nColor);
                    }

                    calearColor.ColorType = officeColor;
                }
            }

            smartArtModel.Apply();
            smartArtModel.SaveToShape();

            return true;
        }

        // 获取参数页面数据
        internal bool GetGroupsData(ref List<SmartArtGroup> smartArtGroups)
        {
            if (!bLoadSucc) return false;

            // Groups are appended in index order to the caller's list, which is not cleared first
            // and so must already exist; null groups are skipped.
            int nCount = smartArtModel.GetGroupCount();
            for (int nInex = 0; nInex < nCount; nInex++)
            {
                var group = smartArtModel.GetGroup(nInex);
                if (group == null)
                {
                    continue;
                }

                smartArtGroups.Add(group);
            }

            return true;
        }

        // 获取Theme参数值
        internal bool GetThemeColor(PPT.Application PptApp, ref List<int> themeColors)
        {
            ThemeColorHelper themeColorClass = new ThemeColorHelper();

            // 主题中的色系中的几种颜色
            int[] arr = { 2, 1, 4, 3, 5, 6, 7, 8, 9, 10 };            // 可供选择的颜色数据
            List<int> themeList = new List<int>(arr);

            // 遍历选择颜色的所有色系及明暗
            int nValue = 0;
            // Six shade rows of ten IDs give 60 values, stored row by row: entry 0 is ID 2 in row
            // 0, and entry 10 is ID 2 in row 1.
            for (int nClr = 0; nClr < 6; nClr++)
            {
                foreach (int nId in themeList)
                {
                    themeColorClass.GetColorSpace(PptApp, nId, nClr, ref nValue);
                    themeColors.Add(nValue);
                    // Reset, so a lookup that does not write nValue adds 0 rather than repeating
                    // the previous colour.
                    nValue = 0;
                }
            }

            // Always true; values are appended to themeColors without clearing it.
            return true;
        }

        internal List<int> GetUsedColor()
        {
            // Drops the oldest entries until ten remain and changes the stored list itself: with
            // 13 entries the first 3 are removed. The same list instance is returned, so the
            // caller also sees later additions.
            while (usedColor.Count > 10)
            {
                usedColor.RemoveAt(0);
            }
            return usedColor;
        }
    }
}
