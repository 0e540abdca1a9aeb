/*
 * Shows one titled line of eye tracker information whose text follows an engine state path. When a
 * path is given, an ExtendedEngineStateObserver reports changes, and each valid value is written
 * to Value. That write raises change notifications for DisplayedValue and IsVisible.
 * DisplayedValue swaps an empty value for a localized "not available" text, and IsVisible can hide
 * the row while no value has arrived. Reset writes to a sibling ".reset" state under the same
 * path. Dispose detaches from and disposes the observer.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using Caliburn.Micro;
using Tobii.EyeX.Common.Extensions;
using Tobii.EyeX.Interaction.Foundation.States;
using Tobii.EyeX.Interaction.UI.Common.Localization;
using Tobii.EyeX.Model;

namespace Tobii.EyeX.Interaction.Settings.UI.ViewModels.SettingsItem
{
    public class EyeTrackerAboutInfoViewModel : PropertyChangedBase, IDisposable
    {
        private readonly string _title;
        private readonly string _statePath;
        private readonly IContext _context;
        private readonly bool _alwaysVisible;
        private string _value;
        private readonly ExtendedEngineStateObserver<string> _observer;

        /// <summary>
        /// With a null statePath no observer is created, so Value stays null, the row shows the
        /// "not available" text, and Dispose has nothing to release.
        /// </summary>
        public EyeTrackerAboutInfoViewModel(string title, string statePath, IContext context, bool alwaysVisible = true)
        {
            _title = title;
            _statePath = statePath;
            _context = context;
            _alwaysVisible = alwaysVisible;

            if (statePath == null)
            {
                return;
            }

            _observer = new ExtendedEngineStateObserver<string>(_context, statePath);
            _observer.Changed += ObserverValueChanged;
        }

        /// <summary>
        /// Only values the engine marks as valid are applied; an invalid report leaves the last
        /// shown value in place.
        /// </summary>
        private void ObserverValueChanged(object sender, EngineStateValue<string> e)
        {
            if (Dispatcher.CurrentDispatcher.CheckAccess())
            {
                Dispatcher.CurrentDispatcher.Invoke(() =>
                {
                    if (e.IsValid)
                        Value = e.Value;
                });
            }
        }

        /// <summary>
        /// When alwaysVisible is false, the row is shown only for a value with a non-whitespace
        /// character; for example "  " or null gives Collapsed.
        /// </summary>
        public Visibility IsVisible
        {
            get
            {
                if (_alwaysVisible)
                {
                    return Visibility.Visible;
                }

                if (!string.IsNullOrWhiteSpace(Value))
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }

        public string Title
        {
            get { return _title; }
        }

        /// <summary>
        /// The equality check suppresses repeated notifications for the same text. Only the two
        /// derived properties are announced, because the view binds to DisplayedValue and IsVisible
        /// rather than to Value.
        /// </summary>
        public string Value
        {
            get { return _value; }
            set
            {
                if (_value == value)
                {
                    return;
                }
                _value = value;
                NotifyOfPropertyChange(() => DisplayedValue);
                NotifyOfPropertyChange(() => IsVisible);
            }
        }

        /// <summary>
        /// Appends ".reset" to the state path, so for a path "x.y" the string "reset" is written to
        /// "x.y.reset". The returned task is not awaited.
        /// </summary>
        public void Reset()
        {
            _context.SetStateAsync(_statePath + ".reset", "reset");
        }

        /// <summary>
        /// A null or empty value is replaced by the localized "not available" text, while a
        /// whitespace-only value is shown as is.
        /// </summary>
        public string DisplayedValue
        {
            get
            {
                return _value.IsNullOrEmpty() ? LanguageResources.AboutScreen_Body_InfoNotAvailable : _value;
            }
        }

        /// <summary>
        /// Unsubscribes before disposing, so no late change can reach this view model after
        /// disposal.
        /// </summary>
        public void Dispose()
        {
            if (_observer == null)
            {
                return;
            }
            _observer.Changed -= ObserverValueChanged;
            _observer.Dispose();
        }
    }
}
