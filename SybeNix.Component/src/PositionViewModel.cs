using SybeNix.Component.Views.Modules;

namespace SybeNix.Component
{
    /// <summary>
    /// 位置
    /// </summary>
    public class PositionViewModel : BasicViewModel
    {
        public PositionViewModel()
        {
            Header = "位置";
            ViewType = typeof(PositionView);
        }
    }
}
