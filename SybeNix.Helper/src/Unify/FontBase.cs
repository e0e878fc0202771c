/*
 * Font record holding a theme font name, an English theme font name and a dictionary of fonts
 * seen, reachable through both a public field and a property.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SybeNix.Helper.Unify
{
    public class FontBase : ClassBase
    {
        public string ThemeFont { get; set; }

        public string EnThemeFont { get; set; }

        /// <summary>
        /// FontDic reads and replaces this same dictionary object.
        /// </summary>
        public Dictionary<string, string> _fontDic = new Dictionary<string, string>();

        public Dictionary<string, string> FontDic
        {
            get
            {
                return _fontDic;
            }
            set
            {
                _fontDic = value;
            }
        }

        public bool ContainThemeFont
        {
            get
            {
                if (ThemeFont == null)
                    return false;
                // True only when the dictionary has a key other than ThemeFont: {ThemeFont} alone
                // gives false, while {ThemeFont, X} or {X} gives true.
                return _fontDic.Count > 0 && (!_fontDic.Keys.Contains(ThemeFont) || (_fontDic.Keys.Contains(ThemeFont) && _fontDic.Keys.Count > 1));
            }
        }
    }
}
