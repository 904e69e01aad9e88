/*
 * Holds a fixed, lazily built list of three SignalR hub descriptions and picks the default hub to
 * connect to, which is the first entry not marked legacy.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace TrsacrutilitiesClient
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class HubInfo
    {
        public string Name { get; set; }
        
        public bool IsLegacy { get; set; }
    }

    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class HubCfg
    {
        private static IList<HubInfo> _hiList;
        private static IList<HubInfo> GetHubs()
        {
            if (_hiList == null)
            {
                // Built on the first call and reused by every later call.
                _hiList = new List<HubInfo>();
                _hiList.Add(new HubInfo() { Name = "CWordMessageHub", IsLegacy = true });
                _hiList.Add(new HubInfo() { Name = "DemoGioHub", IsLegacy = true });
                _hiList.Add(new HubInfo() { Name = "CWordMessageWithCommentsHub", IsLegacy = false });
            }
            return _hiList;
        }

        public static HubInfo GetFirstNonLegacyHub()
        {
            // With the built-in list this yields CWordMessageWithCommentsHub; First would throw
            // InvalidOperationException if no entry were non-legacy.
            return GetHubs().Where(x => !x.IsLegacy).First();
        }

        public static HubInfo GetDefaulHub()
        {
            return GetFirstNonLegacyHub();
        }
       
    }
        
}
