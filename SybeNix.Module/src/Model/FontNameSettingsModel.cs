/*
 * Plain holder of two font name strings, strCnFontName and strEnFontName; both start null.
 */
namespace SybeNix.Module.Model
{
    public class FontNameSettingsModel
    {
        public string strCnFontName
        {
            get;
            set;
        }
        public string strEnFontName
        {
            get;
            set;
        }
    }
}
