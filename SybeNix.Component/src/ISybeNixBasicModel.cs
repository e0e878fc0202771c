using System;

namespace SybeNix.Component
{
    /// <summary>
    /// The interface for an <see cref="SybeNix"/> view and model pair
    /// </summary>
    public interface ISybeNixBasicModel
    {
        #region Properties

        string Header { get; }

        /// <summary>
        /// The view type paired with this model, so a host can create the matching view.
        /// </summary>
        Type ViewType { get; }

        bool IsInitialized { get; }

        #endregion

        #region Public methods

        /// <summary>
        /// Prepares the model; IsInitialized reports whether this has already run.
        /// </summary>
        void InitializeViewModel();

        #endregion
    }
}
