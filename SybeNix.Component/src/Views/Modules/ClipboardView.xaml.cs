/*
 * Code-behind for the clipboard panel's MetroContentControl; its constructor only loads the XAML
 * markup through InitializeComponent.
 */
using MahApps.Metro.Controls;
using Prism.Commands;
using System.Windows;
using System.Windows.Controls;

namespace SybeNix.Component.Views.Modules
{
    /// <summary>
    /// ClipboardView.xaml 的交互逻辑
    /// </summary>
    public partial class ClipboardView : MetroContentControl
    {
        public ClipboardView()
        {
            InitializeComponent();
        }
    }
}
