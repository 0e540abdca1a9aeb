// Stand-in for Caliburn.Micro (MVVM framework), written from its callers: a container of instances by service type and key.
using System;
using System.Collections.Generic;

namespace Caliburn.Micro
{
    public class SimpleContainer
    {
        private readonly Dictionary<Tuple<Type, string>, object> _instances = new Dictionary<Tuple<Type, string>, object>();

        public void RegisterInstance(Type service, string key, object implementation)
        {
            _instances[Tuple.Create(service, key)] = implementation;
        }

        public object GetInstance(Type service, string key)
        {
            _instances.TryGetValue(Tuple.Create(service, key), out var instance);
            return instance;
        }
    }
}
