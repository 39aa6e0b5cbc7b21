using System.Windows.Forms;
using static ZalleDor.ApplicationPath;
using static ZalleDor.FileFunctions;

namespace ZalleDor
{
    public static class LoTWUsers
    {
        public static bool CheckIfInList(string call)
        {
                return false;
        }
    }

}
