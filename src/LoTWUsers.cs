/*
 * Reports whether a callsign appears in the first column of a comma-separated user activity file.
 * It loads that column into a set on the first call and reuses the set afterwards.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using static ZalleDor.ApplicationPath;
using static ZalleDor.FileFunctions;

namespace ZalleDor
{
    public static class LoTWUsers
    {
        static HashSet<string> lotwCalls;

        public static bool CheckIfInList(string call)
        {
                if (lotwCalls == null)
                {
                    lotwCalls = new HashSet<string>();
                    string lotwFile = MainWorker.userPathSettings + "\\lotw-user-activity.csv";
                    if (FileExists(lotwFile))
                    {
                        // Only the text before each line's first comma is stored. A missing file
                        // leaves the set empty, so every lookup returns false.
                        foreach (string workString in ReadAsciiFile(lotwFile, true)) lotwCalls.Add(workString.Split(',')[0]);
                    }
                }
                return lotwCalls.Contains(call);
        }
    }

}
