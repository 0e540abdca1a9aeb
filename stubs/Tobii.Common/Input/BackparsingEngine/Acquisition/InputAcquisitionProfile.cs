// Stand-in for Tobii.Common.Input's acquisition profile: the key triggers whose keys are taken from the program (swallowed).
using System.Collections.Generic;
using System.Linq;
using Tobii.Common.Input.BackparsingEngine.Analysis.InputTokens;

namespace Tobii.Common.Input.BackparsingEngine.Acquisition
{
    public class InputAcquisitionProfile
    {
        private readonly List<VirtualKeyTrigger> _triggers = new List<VirtualKeyTrigger>();

        public void AcquireKeyFrom(VirtualKeyTrigger trigger)
        {
            _triggers.Add(trigger);
        }

        public void UnacquireKeyFrom(VirtualKeyTrigger trigger)
        {
            _triggers.Remove(trigger);
        }

        public bool IsAcquired(ButtonInputToken token)
        {
            return _triggers.Any(trigger => trigger.Matches(token));
        }
    }
}
