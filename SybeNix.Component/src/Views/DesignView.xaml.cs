using MahApps.Metro.Controls;


namespace SybeNix.Component.Views
{
    /// <summary>
    /// Interaction logic for DesignView.xaml
    /// </summary>
    public partial class DesignView : MetroContentControl
    {
        /// <summary>
        /// Hosts the child tool views of DesignViewModel.
        /// </summary>
        public DesignView()
        {
            InitializeComponent();
        }

    }
}
