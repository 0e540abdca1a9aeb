/*
 * Base for settings groups whose properties keep their values in the provider under the group's
 * dotted path plus the calling property's name. Values are converted to and from invariant-culture
 * strings by the type's TypeDescriptor converter.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Tobii.EyeX.Interaction.Settings.Framework
{
    public abstract class SettingsGroup
    {
        private readonly ISettingsProvider _provider;
        private readonly string _path;

        protected SettingsGroup(ISettingsProvider provider, string path)
        {
            _provider = provider;
            _path = path;
        }

        protected string Path(string name)
        {
            return _path.Length == 0 ? name : _path + "." + name;
        }

        protected T Get<T>(T defaultValue, [CallerMemberName] string name = null)
        {
            var value = _provider.Get(Path(name));
            // A null from the provider means nothing is stored, so the default is returned without
            // any conversion.
            return value == null ? defaultValue : (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(value);
        }

        protected void Set<T>(T value, [CallerMemberName] string name = null)
        {
            _provider.Set(Path(name), TypeDescriptor.GetConverter(typeof(T)).ConvertToInvariantString(value));
        }
    }
}
