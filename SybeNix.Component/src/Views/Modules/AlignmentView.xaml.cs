/*
 * Code-behind for a MahApps MetroContentControl whose constructor only loads the markup from
 * AlignmentView.xaml through InitializeComponent.
 */
using MahApps.Metro.Controls;
using SybeNix.Common;
using SybeNix.Module.Model;
using System.Windows;
using System.Windows.Controls;

namespace SybeNix.Component.Views.Modules
{
    /// <summary>
    /// Interaction logic for AlignmentView.xaml
    /// </summary>
    public partial class AlignmentView : MetroContentControl
    {
        public AlignmentView()
        {
            InitializeComponent();
        }
    }
}
