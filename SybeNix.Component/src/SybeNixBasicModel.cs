using System;
using Prism.Mvvm;

namespace SybeNix.Component
{
    /// <summary>
    /// Actively exists or not model base.Common fields and function.
    /// </summary>
    public abstract class SybeNixBasicModel : BindableBase, ISybeNixBaseModel, ISybeNixBasicModel
    {
        private string header;
        private Type viewType;
        private bool isInitialized;

        /// <summary>
        /// Window title,Button/MenuItem context.
        /// </summary>
        public string Header
        {
            // Trailing line breaks are stripped only on read, so the stored value and change
            // notification keep the raw text.
            get => header?.TrimEnd('\r', '\n');
            // SetProperty raises PropertyChanged only when the value actually differs.
            set => SetProperty(ref header, value);
        }

        /// <summary>
        ///  Win the Type of this Object.
        /// </summary>
        public Type ViewType
        {
            get => viewType;
            set => SetProperty(ref viewType, value);
        }

        /// <summary>
        /// Set the class object if it has been initialized.
        /// </summary>
        public bool IsInitialized
        {
            get => isInitialized;
            set => SetProperty(ref isInitialized, value);
        }

        /// <summary>
        /// This method be used to inheriting initialization 
        /// </summary>
        public virtual void InitializeViewModel()
        {
            // Overrides should call this so bound views see the model as initialized.
            IsInitialized = true;
        }
    }
}
