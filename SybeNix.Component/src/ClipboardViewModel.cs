using SybeNix.Component.Views.Modules;

namespace SybeNix.Component
{
    /// <summary>
    /// 剪贴板
    /// </summary>
    public class ClipboardViewModel : BasicViewModel
    {
        public ClipboardViewModel()
        {
            Header = "剪贴板";
            ViewType = typeof(ClipboardView);
        }
    }
}
