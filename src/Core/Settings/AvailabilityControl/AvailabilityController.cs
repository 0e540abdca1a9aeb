/*
 * Tracks availability for settings types. Each registered type gets an entry holding the
 * constraints built from its constraint attributes and a link to the entry of the type that
 * contains it. A type's effective level is the OR of its own constraint levels and those of all
 * its ancestors. When any constraint changes, ConstraintChanged fires, then the handlers
 * subscribed on the changed entry and on every entry below it. InitializeWithSettingsTypes builds
 * the nested links, and ApplyBrandingConfigConstraints affects only types already added, so it
 * belongs after registration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Branding.Framework;
using Tobii.EyeX.Interaction.Core.Constraints;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes;
using Tobii.EyeX.Interaction.Settings.Configuration;

namespace Tobii.EyeX.Interaction.Core.Settings.AvailabilityControl
{
    public class AvailabilityController : IAvailabilityController
    {
        /// <summary>
        /// Only property types whose namespace starts with this prefix are walked as nested
        /// settings; other classes, such as string, are skipped.
        /// </summary>
        private const string SettingsNamespace = "Tobii.EyeX.Interaction.Settings.Configuration";

        private readonly IConstraintFactoryManager _constraintFactoryManager;
        /// <summary>
        /// One entry per registered type. An added entry is never replaced or removed, so closures
        /// that hold it stay valid.
        /// </summary>
        private readonly Dictionary<Type, TypeEntry> _entries = new Dictionary<Type, TypeEntry>();

        public AvailabilityController(IConstraintFactoryManager constraintFactoryManager)
        {
            _constraintFactoryManager = constraintFactoryManager;
        }

        public event EventHandler<ConstraintChangedEventArgs> ConstraintChanged;

        public void AddType(Type type)
        {
            // Registers a root entry with no parent, so only the type's own attributes count; a
            // type that is already present keeps its earlier entry.
            AddType(type, null);
        }

        public void InitializeWithSettingsTypes(IUserSettings userSettings)
        {
            // Walks the runtime type of the settings object rather than the IUserSettings
            // interface, so the properties of the concrete class are found.
            AddSettingsType(userSettings.GetType(), null);
        }

        public void ApplyBrandingConfigConstraints(IBrandingManager brandingManager)
        {
            // Disabled types get an extra Invisible constraint, and because levels are combined
            // along the lineage, their nested types become invisible too. Repeating the call
            // changes no level, since ORing equal levels leaves them unchanged.
            foreach (var entry in _entries.Where(pair => !brandingManager.IsEnabled(pair.Key)).Select(pair => pair.Value))
            {
                entry.Constraints.Add(new PredefinedConstraint(ConstraintLevel.Invisible));
            }
        }

        public ConstraintLevel GetConstraintLevel(Type type)
        {
            return ConstraintsFor(type).GetConstraintLevel();
        }

        public ConstraintLevel? ConstraintLevelFor<T>()
        {
            // Returns null for an unregistered type, whereas GetConstraintLevel reports None for
            // it, so callers can tell an unknown type from an unrestricted one.
            return _entries.ContainsKey(typeof(T)) ? GetConstraintLevel(typeof(T)) : (ConstraintLevel?)null;
        }

        public IEnumerable<IConstraint> ConstraintsFor<T>()
        {
            return ConstraintsFor(typeof(T));
        }

        public Func<bool> CreateIsVisibleFunc<T>()
        {
            // The level is read each time the returned function runs, so the result follows later
            // constraint changes.
            return () => !GetConstraintLevel(typeof(T)).HasFlag(ConstraintLevel.Visual);
        }

        public Func<bool> CreateIsEnabledFunc<T>()
        {
            // For example, a level of Visual (2) hides the item but leaves this function returning
            // true, since bit 1 is clear.
            return () => !GetConstraintLevel(typeof(T)).HasFlag(ConstraintLevel.Functional);
        }

        public bool IsBeta<T>()
        {
            // Reads the attribute directly, inherited attributes included, so it also works for
            // types never added to the controller.
            return typeof(T).IsDefined(typeof(BetaConstraintAttribute), true);
        }

        public void Subscribe(Type type, Action<ConstraintChangedEventArgs> handler)
        {
            lock (_entries)
            {
                // The indexer throws KeyNotFoundException for a type that hasn't been added, so
                // types must be registered before anyone subscribes to them.
                _entries[type].Handlers.Add(handler);
            }
        }

        private void AddSettingsType(Type type, Type parent)
        {
            // Stops recursion on cycles and on types reached twice; a type reachable from two
            // properties keeps the parent from its first visit.
            if (_entries.ContainsKey(type))
            {
                return;
            }

            // The entry must exist before recursing, because each child's AddType looks up its
            // parent with _entries[parent].
            AddType(type, parent);
            foreach (var propertyType in type.GetProperties().Select(property => property.PropertyType))
            {
                // Comparing with true treats a null namespace as not matching.
                if (propertyType.IsClass && propertyType.Namespace?.StartsWith(SettingsNamespace) == true)
                {
                    AddSettingsType(propertyType, type);
                }
            }
        }

        private void AddType(Type type, Type parent)
        {
            if (_entries.ContainsKey(type))
            {
                return;
            }

            // The parent must already be registered; an unknown parent makes the indexer throw.
            var entry = new TypeEntry { Parent = parent == null ? null : _entries[parent] };
            // Inherited attributes are included, so a derived type also gets its base type's
            // constraints.
            foreach (ConstraintAttribute attribute in type.GetCustomAttributes(typeof(ConstraintAttribute), true))
            {
                var constraint = _constraintFactoryManager.GetConstraint(attribute);
                // The handler captures this entry so that a change is routed to it and its
                // descendants.
                constraint.Changed += (sender, e) => OnConstraintChanged(entry);
                entry.Constraints.Add(constraint);
            }

            lock (_entries)
            {
                _entries.Add(type, entry);
            }
        }

        private IEnumerable<IConstraint> ConstraintsFor(Type type)
        {
            _entries.TryGetValue(type, out var entry);
            // A missing type yields a null entry and an empty lineage, hence level None. For
            // example, a type's own Functional (1) plus its parent's Visual (2) gives Invisible
            // (3).
            return Lineage(entry).SelectMany(e => e.Constraints).ToList();
        }

        private static IEnumerable<TypeEntry> Lineage(TypeEntry entry)
        {
            for (; entry != null; entry = entry.Parent)
            {
                yield return entry;
            }
        }

        private void OnConstraintChanged(TypeEntry changed)
        {
            var args = new ConstraintChangedEventArgs();
            ConstraintChanged?.Invoke(this, args);

            List<Action<ConstraintChangedEventArgs>> handlers;
            lock (_entries)
            {
                // Collects the handlers of the changed entry and of every entry whose parent chain
                // contains it. Copying them under the lock lets them run outside it while
                // Subscribe adds more.
                handlers = _entries.Values.Where(entry => Lineage(entry).Contains(changed)).SelectMany(entry => entry.Handlers).ToList();
            }

            handlers.ForEach(handler => handler(args));
        }

        /// <summary>
        /// Node in the parent chain. Constraints and Handlers hold only this type's own items;
        /// ancestors are reached through Parent.
        /// </summary>
        private class TypeEntry
        {
            public TypeEntry Parent { get; set; }

            public List<IConstraint> Constraints { get; } = new List<IConstraint>();

            public List<Action<ConstraintChangedEventArgs>> Handlers { get; } = new List<Action<ConstraintChangedEventArgs>>();
        }
    }
}
