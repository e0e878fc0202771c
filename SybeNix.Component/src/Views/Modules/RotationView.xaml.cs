using MahApps.Metro.Controls;

namespace SybeNix.Component.Views.Modules
{
    /// <summary>
    /// Interaction logic for RotationView.xaml
    /// </summary>
    public partial class RotationView : MetroContentControl
    {
        public RotationView()
        {
            // Loads the XAML markup; named elements and bindings exist only after this call
            // returns.
            InitializeComponent();
        }
    }
}
