/*
 * Loads callsigns and their descriptions from a watch list file into a shared static list, then
 * answers lookups against it. Searches find nothing until OpenWatchListFile has run. If the folder
 * is missing, the list is left as it was. Each lookup scans for an exact match and uses the first
 * hit.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static ZalleDor.FileFunctions;
using static ZalleDor.Utilities;
using static ZalleDor.ApplicationPath;
using static ZalleDor.StringFunctions;

namespace ZalleDor
{
    public static class WatchList
    {
        public static void OpenWatchListFile()
        {
            string applicationString = MainWorker.userPathSettings;
            // Every occurrence of CQ-WPX in the settings path is replaced with ACLog. A path
            // without it is used unchanged.
            applicationString = applicationString.Replace("CQ-WPX", "ACLog");
            if (!DirectoryExists(applicationString)) return;
            applicationString = applicationString + "\\" + "WatchList.txt";
            try
            {
                // Clearing before the file check means a missing WatchList.txt leaves the list
                // empty rather than still holding earlier records.
                WatchListRecords.WatchlistRecords.Clear();
                if (FileExists(applicationString))
                {
                    string[] watchListStrings = ReadAsciiFile(applicationString, true);
                    foreach (string workString in watchListStrings)
                    {
                        VariablesWatchListRecords tempWatchListRecord = new VariablesWatchListRecords();
                        // Each line needs at least two fields. A shorter line throws, the catch
                        // shows a message, and lines read before it stay loaded.
                        List<string> valueStrings = ParseCommaDelimitedData(workString);
                        tempWatchListRecord.Call = valueStrings[0];
                        tempWatchListRecord.Description = valueStrings[1];
                        WatchListRecords.WatchlistRecords.Add(tempWatchListRecord);
                    }
                }
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, "Error Opening Watch List", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        public static string SearchWatchList(string Callsign)
        {
            VariablesWatchListRecords searchRecord = WatchListRecords.WatchlistRecords.Find(c => c.Call == Callsign);
            if (searchRecord is not null)
            {
                return searchRecord.Description;
            }
            // An empty string signals no match, so a call whose description is empty looks the
            // same as an unknown call.
            return "";
        }

        public static bool SearchWatchListBool(string Callsign)
        {
            try
            {
                if (WatchListRecords.WatchlistRecords.Find(c => c.Call == Callsign) is not null)
                {
                    return true;
                }
                else return false;
            }
            catch
            {
                return false;
            }
        }

    }

    public class WatchListRecords
    {
        public static List<VariablesWatchListRecords> WatchlistRecords = new List<VariablesWatchListRecords>();
    }

    public class VariablesWatchListRecords
    {
        public string Call;
        public string Description;
    }

    public class DXSpotsListACLog
    {
      public static List<VariablesWatchListRecords> DXSpotslist = new List<VariablesWatchListRecords>();
    }



}
