using System;
using System.Globalization;
using System.Linq;
using System.Windows.Threading;

namespace SybeNix.Component
{
    public partial class DesignViewModel
    {
        /// <summary>
        /// Rereads the selection of the active window once a second, for changes that raise no
        /// selection event.
        /// </summary>
        private DispatcherTimer timer;

        /// <summary>
        /// Collects the children's commands for Actived, then, when a host is registered, sets the
        /// version flags, initializes the children and follows the host's selection.
        /// </summary>
        public override void InitializeViewModel()
        {
            base.InitializeViewModel();
            // Each view's commands are listed before the next GetCommands call, which resets view.
            enumerable = Children.SelectMany(x => GetCommands(x).ToList()).ToList();

            var app = Addin?.PptApp;
            if (app == null)
            {
                return;
            }

            var version = double.Parse(app.Version, NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo);
            IsPowerPoint2007OrAbove = version >= 12.0;
            IsPowerPoint2010OrAbove = version >= 14.0;
            IsPowerPoint2013OrAbove = version >= 15.0;

            foreach (var child in Children)
            {
                child.InitializeViewModel();
            }

            app.WindowSelectionChange += EditerPPT;
            timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
            timer.Tick += UpdateEvent;
            timer.Start();
        }
    }
}
