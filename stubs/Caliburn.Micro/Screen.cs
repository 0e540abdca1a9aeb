// Stand-in for Caliburn.Micro (MVVM framework), written from its callers: the screen life cycle (initialize once,
// activate, deactivate), its attached view, and closing that view's window.
using System;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Caliburn.Micro
{
    public class Screen : PropertyChangedBase, IScreen, IViewAware
    {
        private string _displayName;
        private bool _isInitialized;
        private object _view;

        public event EventHandler<ViewAttachedEventArgs> ViewAttached;

        public string DisplayName
        {
            get { return _displayName; }
            set
            {
                _displayName = value;
                NotifyOfPropertyChange(nameof(DisplayName));
            }
        }

        public bool IsActive { get; private set; }

        /// <summary>
        /// Raises no Activated event, unlike Caliburn.Micro's Screen, which raises it after
        /// OnActivate.
        /// </summary>
        public void Activate()
        {
            if (IsActive)
            {
                return;
            }
            if (!_isInitialized)
            {
                _isInitialized = true;
                OnInitialize();
            }
            IsActive = true;
            OnActivate();
        }

        public void Deactivate(bool close)
        {
            if (!IsActive)
            {
                return;
            }
            IsActive = false;
            OnDeactivate(close);
        }

        public void AttachView(object view, object context = null)
        {
            _view = view;
            ViewAttached?.Invoke(this, new ViewAttachedEventArgs { View = view, Context = context });
            OnViewReady(view);
        }

        /// <summary>
        /// This stub deactivates the screen itself before closing the window; in Caliburn.Micro,
        /// TryClose only asks the platform to close the view.
        /// </summary>
        public void TryClose(bool? dialogResult = null)
        {
            Deactivate(true);
            if (_view != null)
            {
                CloseWindow(dialogResult);
            }
        }

        protected virtual void OnInitialize()
        {
        }

        protected virtual void OnActivate()
        {
        }

        protected virtual void OnDeactivate(bool close)
        {
        }

        protected virtual void OnViewReady(object view)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CloseWindow(bool? dialogResult)
        {
            var window = Window.GetWindow((DependencyObject)_view);
            if (dialogResult != null)
            {
                window.DialogResult = dialogResult;
            }
            else
            {
                window.Close();
            }
        }
    }
}
