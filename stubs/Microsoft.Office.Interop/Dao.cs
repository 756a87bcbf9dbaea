// Plain stand-in for Access's DAO engine (Microsoft.Office.Interop.Access.Dao), which no package
// registry here serves. CompactDatabase copies the source file to the destination, so that the
// Database window's Repair replaces the database with the copy.
using System.IO;

namespace Microsoft.Office.Interop.Access.Dao
{
    public class DBEngine
    {
        public void CompactDatabase(string SrcName, string DstName, object DstLocale, object Options, object SrcLocale)
        {
            File.Copy(SrcName, DstName);
        }
    }
}
