using MahApps.Metro.Controls;

namespace SybeNix.Component.Views.Modules
{
    /// <summary>
    /// Interaction logic for PositionView.xaml
    /// </summary>
    public partial class PositionView : MetroContentControl
    {
        public PositionView()
        {
            // Loads the XAML markup; named elements and bindings exist only after this call
            // returns.
            InitializeComponent();
        }
    }
}
