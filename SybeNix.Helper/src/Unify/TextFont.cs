/*
 * Font record that reports whether text uses fonts besides its theme font.
 */
namespace SybeNix.Helper.Unify
{
    public class TextFont : FontBase
    {
        public bool IsNormalFontInText
        {
            get
            {
                return ContainThemeFont;
            }
        }
    }
}
