/*
 * Builds a display-configuration constraint from the injected engine context. The attribute is not
 * read, so every call returns a new constraint bound to the same context.
 */
using Tobii.EyeX.Interaction.Core.Constraints;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl;
using Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes;
using Tobii.EyeX.Model;

namespace Tobii.EyeX.Interaction.Foundation.Constraints
{
    public class DisplayConfigConstraintFactory : IConstraintFactory<DisplayConfigConstraintAttribute>
    {
        private readonly IContext _context;

        public DisplayConfigConstraintFactory(IContext context)
        {
            _context = context;
        }

        public IConstraint CreateConstraint(DisplayConfigConstraintAttribute attribute)
        {
            return new DisplayConfigConstraint(_context);
        }
    }
}
