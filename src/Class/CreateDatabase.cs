/*
 * Sets up the local SQLite store when the class is constructed. It builds App.ConnectionString
 * from App.dataPath and App.dataName and creates the data and Images folders. Only when the
 * database file is missing does it create the file, a contacts table and five lookup tables that
 * share one id/name layout. Each statement runs on its own short-lived connection built from the
 * shared connection string, so that string must be set before ExecuteSql runs.
 */
using System;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Text;

namespace WinAddress5.Class;

internal class CreateDatabase
{
    public CreateDatabase()
    {
        string dosya = Path.Combine(App.dataPath, App.dataName + ".sqlite");
        // This is set before the file check because ExecuteSql reads the connection string from
        // App.
        App.ConnectionString = "Data Source=" + dosya + ";version=3;";
        if (!Directory.Exists(App.dataPath))
        {
            Directory.CreateDirectory(App.dataPath);
        }
        if (!Directory.Exists(App.dataPath + "\\Images\\"))
        {
            Directory.CreateDirectory(App.dataPath + "\\Images\\");
        }

        // An existing file is left as it is, so schema changes made here reach only newly created
        // databases.
        if (!File.Exists(dosya))
        {
            try
            {
                // An exception at any step ends the sequence silently, and the tables after it are
                // not created. Because the file then exists, later runs do not repeat these
                // statements.
                SQLiteConnection.CreateFile(dosya);
                ExecuteSql(String.Format("CREATE TABLE IF NOT EXISTS {0}({1})", "tbPersonal", TablePersonal()));
                ExecuteSql(String.Format("CREATE TABLE IF NOT EXISTS {0}({1})", "tbGroup", TableLists()));
                ExecuteSql(String.Format("CREATE TABLE IF NOT EXISTS {0}({1})", "tbAdressing", TableLists()));
                ExecuteSql(String.Format("CREATE TABLE IF NOT EXISTS {0}({1})", "tbProfession", TableLists()));
                ExecuteSql(String.Format("CREATE TABLE IF NOT EXISTS {0}({1})", "tbCity", TableLists()));
                ExecuteSql(String.Format("CREATE TABLE IF NOT EXISTS {0}({1})", "tbCountry", TableLists()));
            }
            catch
            {
            }
        }
    }
    private string TablePersonal()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("id").Append(" ").Append("INTEGER PRIMARY KEY AUTOINCREMENT").Append(",");
        // Lengths such as TEXT (40) are only part of the declared type; SQLite still stores longer
        // strings.
        builder.Append("name").Append(" ").Append("TEXT (40)").Append(",");
        builder.Append("p_group").Append(" ").Append("INTEGER").Append(",");
        builder.Append("adressing").Append(" ").Append("INTEGER").Append(",");
        builder.Append("sex_no").Append(" ").Append("INTEGER").Append(",");
        // STRFTIME is not one of SQLite's recognised type words, so under its affinity rules this
        // column gets NUMERIC affinity. The default fills in the current timestamp when an insert
        // leaves the column out.
        builder.Append("birth_date").Append(" ").Append("STRFTIME DEFAULT CURRENT_TIMESTAMP").Append(",");
        builder.Append("id_number").Append(" ").Append("TEXT(40)").Append(",");
        builder.Append("profession").Append(" ").Append("INTEGER").Append(",");
        builder.Append("telephone").Append(" ").Append("TEXT (20)").Append(",");
        builder.Append("address").Append(" ").Append("TEXT (70)").Append(",");
        builder.Append("city").Append(" ").Append("INTEGER").Append(",");
        builder.Append("country").Append(" ").Append("INTEGER").Append(",");
        builder.Append("email").Append(" ").Append("TEXT (70)").Append(",");
        builder.Append("picture").Append(" ").Append("TEXT (50)").Append(",");
        builder.Append("notes").Append(" ").Append("TEXT (250)").Append(",");
        builder.Append("s_time").Append(" ").Append("STRFTIME DEFAULT CURRENT_TIMESTAMP NOT NULL");
        return builder.ToString();
    }
    private string TableLists()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("id").Append(" ").Append("INTEGER PRIMARY KEY AUTOINCREMENT").Append(",");
        // All five lookup tables share this layout, so each one holds only an autoincrement id and
        // a required name.
        builder.Append("name").Append(" ").Append("TEXT (40) NOT NULL").Append("");
        return builder.ToString();
    }

    private void ExecuteSql(string sql)
    {
        // Each call opens and disposes its own connection, and the using block closes it even when
        // ExecuteNonQuery throws.
        using (SQLiteConnection baglanti = new SQLiteConnection(App.ConnectionString))
        {
            SQLiteCommand cmd = new SQLiteCommand();
            cmd.Connection = baglanti;
            cmd.CommandText = sql;
            baglanti.Open();
            cmd.ExecuteNonQuery();
            baglanti.Close();
        }
    }
}
