using SybeNix.Component.Views.Modules;

namespace SybeNix.Component
{
    /// <summary>
    /// 对齐
    /// </summary>
    public class AlignmentViewModel : BasicViewModel
    {
        public AlignmentViewModel()
        {
            Header = "对齐";
            ViewType = typeof(AlignmentView);
        }
    }
}
