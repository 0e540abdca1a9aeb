/*
 * Builds a Synaptics touchpad constraint for each request from the injected info provider,
 * ignoring the attribute. The constraint reads the driver version only in its constructor, so each
 * call takes a fresh snapshot.
 */
using Tobii.EyeX.Interaction.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes;

namespace Tobii.EyeX.Interaction.Modules.TouchPad
{
    public class SynapticsTouchpadConstraintFactory : IConstraintFactory<SynapticsTouchpadConstraintAttribute>
    {
        private readonly SynapticsTouchpadInfoProvider _infoProvider;

        public SynapticsTouchpadConstraintFactory(SynapticsTouchpadInfoProvider infoProvider)
        {
            _infoProvider = infoProvider;
        }

        public IConstraint CreateConstraint(SynapticsTouchpadConstraintAttribute attribute)
        {
            return new SynapticsTouchpadConstraint(_infoProvider);
        }
    }
}
