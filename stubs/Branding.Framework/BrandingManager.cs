// Stand-in for Branding.Framework: reads "<brandingConfigId>.branding" beside the program, one settings group type name per line,
// each switched off by the branding (no file: nothing is switched off).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Branding.Framework
{
    public class BrandingManager : IBrandingManager
    {
        private readonly HashSet<string> _disabledGroups = new HashSet<string>();

        public BrandingManager(string brandingConfigId)
        {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, brandingConfigId + ".branding");
            if (File.Exists(path))
            {
                _disabledGroups.UnionWith(File.ReadAllLines(path).Select(line => line.Trim()).Where(line => line.Length > 0));
            }
        }

        public bool IsEnabled(Type settingsGroupType)
        {
            return !_disabledGroups.Contains(settingsGroupType.Name);
        }
    }
}
