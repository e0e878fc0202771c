using MahApps.Metro.Controls;

namespace SybeNix.Component.Views.Modules
{
    /// <summary>
    /// Interaction logic for DockerView.xaml
    /// </summary>
    public partial class DockerView : MetroContentControl
    {
        public DockerView()
        {
            // Loads the XAML markup; named elements and bindings exist only after this call
            // returns.
            InitializeComponent();
        }
    }
}
