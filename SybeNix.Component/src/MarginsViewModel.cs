using SybeNix.Component.Views.Modules;

namespace SybeNix.Component
{
    /// <summary>
    /// 边距
    /// </summary>
    public class MarginsViewModel : BasicViewModel
    {
        public MarginsViewModel()
        {
            Header = "边距";
            ViewType = typeof(MarginsView);
        }
    }
}
