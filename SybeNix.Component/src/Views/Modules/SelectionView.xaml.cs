using MahApps.Metro.Controls;

namespace SybeNix.Component.Views.Modules
{
    /// <summary>
    /// Interaction logic for SelectionView.xaml
    /// </summary>
    public partial class SelectionView : MetroContentControl
    {
        public SelectionView()
        {
            // Loads the XAML markup; named elements and bindings exist only after this call
            // returns.
            InitializeComponent();
        }
    }
}
