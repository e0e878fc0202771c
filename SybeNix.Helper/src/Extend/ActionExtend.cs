using System;
using System.Runtime.CompilerServices;
using System.Windows.Threading;

namespace SybeNix.Helper.Extend
{
    internal static class ActionExtend
    {
        /// <summary>
        /// Runs this action on UI thread. Operation is synchronous.
        /// </summary>
        /// <param name="action">action to be executed</param>
        internal static void Run(this Action action)
        {
            executor(action, false);
        }

        /// <summary>
        /// Runs this action on UI thread. Operation is executed asynchronously.
        /// </summary>
        /// <param name="action">action to be executed</param>
        internal static void RunAsync(this Action action)
        {
            executor(action, true);
        }

        /// <summary>
        /// Initializes this extension must be called from UI thread to be sure that runner will execute on UI thread.
        /// </summary>
        internal static void Initialize()
        {
            var dispatcher = Dispatcher.CurrentDispatcher;
            // Captures the dispatcher of the calling thread. Calls already on that thread run
            // inline, which avoids deadlocking a synchronous Invoke against itself.
            executor = (action, async) =>
                {
                    if (dispatcher.CheckAccess())
                    {
                        action();
                    }
                    else
                    {
                        if (async)
                        {
                            dispatcher.BeginInvoke(DispatcherPriority.Normal, action);
                        }
                        else
                        {
                            dispatcher.Invoke(DispatcherPriority.Normal, action);
                        }
                    }
                };
        }

        /// <summary>
        /// Until Initialize runs, actions execute directly on the caller's thread.
        /// </summary>
        private static Action<Action, bool> executor = (action, async) => action();
    }
}
