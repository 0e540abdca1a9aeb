/*
 * Common base for every attribute that marks a type with an availability constraint.
 */
using System;

namespace Tobii.EyeX.Interaction.Settings.AvailabilityControl.ConstraintAttributes
{
    public abstract class ConstraintAttribute : Attribute
    {
    }
}
