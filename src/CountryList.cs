/*
 * Loads a country table once from Countries.csv, expanding prefix ranges, and builds a prefix list
 * sorted longest first. LookupCall takes the part of a call that carries the prefix and returns
 * the country whose prefix matches it first in that order. WPXPrefix works from the same call
 * parts, and Bearing and Distance compute great-circle values from latitude and longitude in
 * degrees.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ZalleDor
{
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
        /// <summary>
        /// Sorted distinct country names; countryCounterUnique holds, at the same index, how many
        /// leading letters tell each name apart from all the others.
        /// </summary>
        public static List<string> countryNameUnique = new List<string>();
        public static List<int> countryCounterUnique = new List<int>();

        #region Load

        public static void LoadCountries()
        {
            // Loads only once; later calls return at once and the lists are not rebuilt.
            if (Countries.Count > 0) return;
            string[] lines = FileFunctions.ReadAsciiFile(AppDomain.CurrentDomain.BaseDirectory + "\\Countries.csv", true);
            for (int i = 1; i < lines.Length; i++)    // Skip header line
            {
                // Columns are name, continent, CQ zone, ITU zone, latitude, longitude and a
                // space-separated prefix list; a plain comma split means no field may contain a
                // comma.
                string[] v = lines[i].Split(',');
                List<string> prefixes = new List<string>();
                foreach (string p in v[6].Split(' '))
                    if (p.Length == 5 && p[2] == '-')    // Range, e.g. DA-DR
                        for (char c = p[1]; c <= p[4]; c++) prefixes.Add(p[0].ToString() + c);
                    else prefixes.Add(p);
                Countries.Add(new CountryRecord { Name = v[0], Continent = v[1], CQZone = v[2], ITUZone = v[3],
                    Latitude = double.Parse(v[4], CultureInfo.InvariantCulture), Longitude = double.Parse(v[5], CultureInfo.InvariantCulture), Prefixes = prefixes.ToArray() });
                if (!countryNameUnique.Contains(v[0])) countryNameUnique.Add(v[0]);
            }
            countryNameUnique.Sort(StringComparer.OrdinalIgnoreCase);
            foreach (string name in countryNameUnique)
            {
                int common = 0;
                foreach (string other in countryNameUnique)
                    for (int k = 0; other != name && k < name.Length && k < other.Length && char.ToUpper(name[k]) == char.ToUpper(other[k]); k++) common = Math.Max(common, k + 1);
                // One letter past the common part, capped at the name's length: Austria gives 6,
                // while Guinea against Guinea-Bissau gives min(7, 6) = 6.
                countryCounterUnique.Add(Math.Min(common + 1, name.Length));
            }
        }

        public static void PopulateMasterPrefixList()
        {
            LoadCountries();
            MasterPrefixList.Clear();
            foreach (CountryRecord country in Countries) MasterPrefixList.AddRange(country.Prefixes);
            // Longest first, so a three-letter prefix is tried before a one-letter prefix it
            // starts with; the order among prefixes of equal length is not fixed.
            MasterPrefixList.Sort((a, b) => b.Length.CompareTo(a.Length));
        }

        #endregion

        #region Look-up

        private static char[] Digits = "0123456789".ToCharArray();

        private static string[] CallParts(string call)    // Call and portable part, without /P /M /MM /AM /QRP
        {
            List<string> parts = new List<string>();
            foreach (string p in call.ToUpper().Trim().Split('/'))
                if (p != "" && !" P M MM AM QRP ".Contains(" " + p + " ")) parts.Add(p);
            parts.AddRange(new[] { "", "" });
            // Padding with two empty strings lets a bare call yield [call, ""]; otherwise the
            // longer part comes first: DL/W1AW gives [W1AW, DL], and K1ABC/4 gives [K1ABC, 4].
            return parts[1].Length < parts[0].Length ? new[] { parts[0], parts[1] } : new[] { parts[1], parts[0] };
        }

        public static CountryRecord LookupCall(string call)
        {
            if (MasterPrefixList.Count == 0) PopulateMasterPrefixList();
            string[] parts = CallParts(call);
            // An empty second part also passes this test, because every string contains "", so a
            // bare call is looked up by itself.
            string lookup = "0123456789".Contains(parts[1]) ? parts[0] : parts[1];    // K1ABC/4: K1ABC, DL/W1AW: DL
            foreach (string p in MasterPrefixList)    // Longest first
                if (lookup.StartsWith(p)) return Countries.Find(c => Array.IndexOf(c.Prefixes, p) > -1);
            return null;
        }

        public static CountryRecord FindCountry(string name)
        {
            LoadCountries();
            return Countries.Find(c => c.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        public static string WPXPrefix(string call)
        {
            string[] parts = CallParts(call);
            int last = parts[0].LastIndexOfAny(Digits);
            // The prefix runs up to the last digit, so W1AW gives W1; with no digit, RAEM gives
            // RA0.
            string prefix = last < 0 ? parts[0].Substring(0, Math.Min(2, parts[0].Length)) + "0" : parts[0].Substring(0, last + 1);
            if (parts[1] == "") return prefix;
            if ("0123456789".Contains(parts[1])) return prefix.Substring(0, prefix.Length - 1) + parts[1];    // K1ABC/4: K4
            return parts[1].IndexOfAny(Digits) < 0 ? parts[1] + "0" : parts[1];    // DL/W1AW: DL0
        }

        private const double Rad = Math.PI / 180;

        public static double Bearing(double lat1, double lon1, double lat2, double lon2)
        {
            double f1 = lat1 * Rad, f2 = lat2 * Rad, dl = (lon2 - lon1) * Rad;
            // This is the initial great-circle bearing in degrees; adding 360 and taking the
            // modulo maps -90 to 270.
            return (Math.Atan2(Math.Sin(dl) * Math.Cos(f2), Math.Cos(f1) * Math.Sin(f2) - Math.Sin(f1) * Math.Cos(f2) * Math.Cos(dl)) / Rad + 360) % 360;
        }

        public static double Distance(double lat1, double lon1, double lat2, double lon2)
        {
            double f1 = lat1 * Rad, f2 = lat2 * Rad;
            // Spherical law of cosines on a 6371 km radius, giving kilometres; Min(1, …) stops
            // rounding just above 1 from making Acos return NaN for identical points.
            return 6371 * Math.Acos(Math.Min(1, Math.Sin(f1) * Math.Sin(f2) + Math.Cos(f1) * Math.Cos(f2) * Math.Cos((lon2 - lon1) * Rad)));
        }

        #endregion
    }
}
