using SybeNix.Component.Views.Modules;

namespace SybeNix.Component
{
    /// <summary>
    /// 旋转
    /// </summary>
    public class RotationViewModel : BasicViewModel
    {
        public RotationViewModel()
        {
            Header = "旋转";
            ViewType = typeof(RotationView);
        }
    }
}
