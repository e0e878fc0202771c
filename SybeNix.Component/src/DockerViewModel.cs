using SybeNix.Component.Views.Modules;

namespace SybeNix.Component
{
    /// <summary>
    /// 停靠
    /// </summary>
    public class DockerViewModel : BasicViewModel
    {
        public DockerViewModel()
        {
            Header = "停靠";
            ViewType = typeof(DockerView);
        }
    }
}
