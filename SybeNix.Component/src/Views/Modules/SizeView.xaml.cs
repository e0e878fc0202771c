using MahApps.Metro.Controls;

namespace SybeNix.Component.Views.Modules
{
    /// <summary>
    /// Interaction logic for SizeView.xaml
    /// </summary>
    public partial class SizeView : MetroContentControl
    {
        public SizeView()
        {
            // Loads the XAML markup; named elements and bindings exist only after this call
            // returns.
            InitializeComponent();
        }
    }
}
