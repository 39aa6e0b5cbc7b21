using System.Collections.Generic;

namespace ZalleDor
{
    // STUB SKELETON: to be filled in (Utils helper)
    public class CountryRecord
    {
        public string Name, Continent, CQZone, ITUZone;
        public double Latitude, Longitude;
        public string[] Prefixes;
    }

    public static class CountryList
    {
        public static List<CountryRecord> Countries = new List<CountryRecord>();
        public static List<string> MasterPrefixList = new List<string>();
        public static List<string> countryNameUnique = new List<string>();
        public static List<int> countryCounterUnique = new List<int>();

        public static void LoadCountries() { }
        public static void PopulateMasterPrefixList() { }
        public static CountryRecord LookupCall(string call) { return null; }
        public static CountryRecord FindCountry(string name) { return null; }
        public static string WPXPrefix(string call) { return ""; }
        public static double Bearing(double lat1, double lon1, double lat2, double lon2) { return 0; }
        public static double Distance(double lat1, double lon1, double lat2, double lon2) { return 0; }
    }
}
