/*
 * Reads colours from the theme of the active presentation's slide master. GetColorSpace looks up
 * one scheme slot and passes it through OfficeThemeColorModel to get the RGB int at a chosen
 * brightness step. GetThemeColor appends the raw RGB values of slots 1 through 10 to the caller's
 * list, using getThemeColor for each slot. Both methods return true on every path shown, and COM
 * errors surface as exceptions.
 */
using Microsoft.Office.Core;
using System.Collections.Generic;
using Microsoft.Office.Interop.PowerPoint;

namespace SybeNix.Module
{
    public class ThemeColorHelper
    {
        /// <summary>
        /// brighIndex must be 0 to 5, because it indexes the brightness tables in
        /// OfficeThemeColorModel.
        /// </summary>
        internal bool GetColorSpace(Microsoft.Office.Interop.PowerPoint.Application app,int nThemeIndex,int brighIndex
            , ref int nColor)
        {
            ThemeColorScheme themeColorscheme = app.ActivePresentation.SlideMaster.Theme.ThemeColorScheme;
            Microsoft.Office.Core.ThemeColor themeColor = themeColorscheme.Colors((MsoThemeColorSchemeIndex)nThemeIndex);
            OfficeColorModel officeM = new OfficeThemeColorModel(themeColor, brighIndex);
            nColor = officeM.ToRgbLong();
            return true;
        }

        internal bool GetThemeColor(Microsoft.Office.Interop.PowerPoint.Application app,List<int> themeColorList)
        {
            ThemeColorScheme themeColorscheme = app.ActivePresentation.SlideMaster.Theme.ThemeColorScheme;
            int nColorValue = 0;
            // The list is appended to and never cleared, so two calls on the same list leave
            // twenty entries.
            for (int i = 1; i <= 10; i++)
            {
                getThemeColor(themeColorscheme, i, ref nColorValue);
                themeColorList.Add(nColorValue);
            }
            return true;
        }

        private void getThemeColor(ThemeColorScheme themeColorscheme, int nThemeIndex, ref int nColorValue)
        {
            Microsoft.Office.Core.ThemeColor themeColor = themeColorscheme.Colors((MsoThemeColorSchemeIndex)nThemeIndex);
            nColorValue = themeColor.RGB;          
        }
    }
}
