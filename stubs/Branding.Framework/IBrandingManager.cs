// Stand-in for Branding.Framework: tells whether the product's branding keeps a settings group switched on.
using System;

namespace Branding.Framework
{
    public interface IBrandingManager
    {
        bool IsEnabled(Type settingsGroupType);
    }
}
