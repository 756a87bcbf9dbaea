/*
 * Static helpers that create a fresh Database per call to list, rename, delete and add rows of a
 * name-only lookup table.
 */
using System.Data;
namespace WinAddress5.Class
{
    class Listeler
    {
        public static DataTable GetElementList(string table)
        {
            Database d = new Database();
            DataTable dt = d.GetDataTable(table);

            return dt;
        }

        public static void Update(string table, int id, string value)
        {
            Database db = new Database();
            // Database.Update splices data verbatim, so the text is quoted here. Single quotes are
            // doubled and the whole is wrapped in quotes: it's becomes 'it''s', and null becomes
            // ''.
            db.Update(table, id, "name", "'" + (value ?? "").Replace("'", "''") + "'");
        }
        public static void Delete(string table, int id)
        {
            Database db = new Database();
            db.Delete(table, id);
        }
        public static void Save(string table, string name)
        {
            Database db = new Database();
            // The id returned by SaveLists is discarded.
            db.SaveLists(table, name);
        }
    }
}
