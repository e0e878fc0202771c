using MahApps.Metro.Controls;

namespace SybeNix.Component.Views.Modules
{
    /// <summary>
    /// Interaction logic for ShapeFormatView.xaml
    /// </summary>
    public partial class ShapeFormatView : MetroContentControl
    {
        public ShapeFormatView()
        {
            // Loads the XAML markup; named elements and bindings exist only after this call
            // returns, before anything else.
            InitializeComponent();
        }
    }
}
