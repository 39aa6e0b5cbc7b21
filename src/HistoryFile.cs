/*
 * Keeps an in-memory map from upper-case callsign to name and state, loaded from History.txt in
 * the settings folder. FindCall reads that map. CreateHistoryFile reloads the file, merges every
 * contact in QSOList.QSOlist into the map, and rewrites the whole file from it.
 */
using System.Collections.Generic;
using System.IO;
using static ZalleDor.ApplicationPath;
using static ZalleDor.FileFunctions;

namespace ZalleDor
{
    public static class HistoryFile
    {
        static Dictionary<string, string[]> historyRecords = new Dictionary<string, string[]>();

        public static void OpenHistoryFile()
        {
            string historyFile = MainWorker.userPathSettings + "\\History.txt";
            historyRecords.Clear();
            if (!FileExists(historyFile)) return;
            foreach (string workString in ReadAsciiFile(historyFile, true))
            {
                // Appending two commas makes every line yield at least three fields, so the bare
                // line K1ABC gives empty name and state; fields after the third are ignored, and a
                // later line for the same call replaces an earlier one.
                string[] valueStrings = (workString + ",,").Split(',');
                historyRecords[valueStrings[0].ToUpper()] = new string[] { valueStrings[1], valueStrings[2] };
            }
        }

        public static string[] FindCall(string call)
        {
            string[] nameAndState;
            // Unknown calls leave the out value null, which is what callers receive.
            historyRecords.TryGetValue(call.ToUpper(), out nameAndState);
            return nameAndState;
        }

        public static void CreateHistoryFile()
        {
            OpenHistoryFile();
            foreach (VariablesQSORecord record in QSOList.QSOlist)
            {
                // The array returned from the map is changed in place; only non-empty name or
                // state values from the log replace what history already held.
                string[] nameAndState = FindCall(record.fldCall) ?? new string[] { "", "" };
                if (!string.IsNullOrEmpty(record.fldNameR)) nameAndState[0] = record.fldNameR;
                if (!string.IsNullOrEmpty(record.fldState)) nameAndState[1] = record.fldState;
                historyRecords[record.fldCall.ToUpper()] = nameAndState;
            }
            List<string> historyLines = new List<string>();
            foreach (KeyValuePair<string, string[]> entry in historyRecords)
            {
                historyLines.Add(entry.Key + "," + entry.Value[0] + "," + entry.Value[1]);
            }
            // Lines are written in the dictionary's enumeration order.
            File.WriteAllLines(LocalPath(MainWorker.userPathSettings + "\\History.txt"), historyLines);
        }
    }
}
