using DryIoc;
using SybeNix.Component;
using SybeNix.Interfacer;
using SybeNix.Ioc;
using System;
using System.Windows;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace DesignPanel
{
    /// <summary>
    /// The host's part: it hands the panel the PowerPoint application.
    /// </summary>
    internal class Host : IAddin
    {
        public PowerPoint.Application PptApp { get; } = new PowerPoint.Application();
    }

    /// <summary>
    /// A window showing the design panel (DesignView) for a PowerPoint application.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            // The panel's view models resolve the host from this container when they are created.
            DryIocContiner.Container = new Container();
            DryIocContiner.Container.UseInstance(typeof(IAddin), new Host());

            var model = new DesignViewModel();
            var view = (FrameworkElement)Activator.CreateInstance(model.ViewType);
            view.DataContext = model;

            new Application().Run(new Window { Title = "Design", Width = 360, Height = 720, Content = view });
        }
    }
}
