// Stand-in for Tobii.Common.Input's composite key: one logical key that any of several virtual keys stands for.
using System.Linq;

namespace Tobii.Common.Input.BackparsingEngine.Acquisition
{
    public class CompositeVirtualKey
    {
        private readonly VirtualKey[] _keys;

        public CompositeVirtualKey(params VirtualKey[] keys)
        {
            _keys = keys;
        }

        internal bool Contains(VirtualKey key)
        {
            return _keys.Contains(key);
        }
    }
}
