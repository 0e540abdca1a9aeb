/*
 * Contract of the availability controller: registering types, combining their constraint levels,
 * and notifying about changes globally or per type.
 */
using System;
using System.Collections.Generic;
using Branding.Framework;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Settings.Configuration;

namespace Tobii.EyeX.Interaction.Core.Settings.AvailabilityControl
{
    public interface IAvailabilityController
    {
        event EventHandler<ConstraintChangedEventArgs> ConstraintChanged;

        void AddType(Type type);

        /// <summary>
        /// Builds the nested settings type hierarchy from the settings object.
        /// </summary>
        void InitializeWithSettingsTypes(IUserSettings userSettings);

        void ApplyBrandingConfigConstraints(IBrandingManager brandingManager);

        ConstraintLevel GetConstraintLevel(Type type);

        ConstraintLevel? ConstraintLevelFor<T>();

        IEnumerable<IConstraint> ConstraintsFor<T>();

        Func<bool> CreateIsVisibleFunc<T>();

        Func<bool> CreateIsEnabledFunc<T>();

        bool IsBeta<T>();

        /// <summary>
        /// Per-type handlers also fire for changes on the type's ancestors.
        /// </summary>
        void Subscribe(Type type, Action<ConstraintChangedEventArgs> handler);
    }
}
