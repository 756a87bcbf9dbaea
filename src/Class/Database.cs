/*
 * Wraps all tbPersonal and lookup-table access in SQLite commands. Each method opens its own
 * connection from App.ConnectionString inside a using block, so calls share no connection or
 * command state. Insert methods run the INSERT and then SELECT last_insert_rowid() on the same
 * open connection to return the new row id. Reads go through SQLiteDataAdapter.Fill into a
 * DataTable that is still usable after the connection is disposed. Table and column names are
 * concatenated into the SQL text, while most values are bound as parameters.
 */
using System.Data;
using System.Data.SQLite;
using System;
using System.Data.Common;
using System.Text;

namespace WinAddress5.Class
{
    class Database  {

        /// <summary>
        /// Inserts one person and returns its new row id. The row must carry every column named in
        /// the parameter list below, because the DataRow indexer throws for a missing column. The
        /// row's id column is not inserted.
        /// </summary>
        public int SavePersonal(DataRow row)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("INSERT INTO tbPersonal (");
            sb.Append(
                "[name],[p_group],[adressing],[sex_no],[birth_date],[id_number],[profession],[telephone],[address],[city],[country],[email],[picture],[notes],[s_time]");
            sb.Append(")values(");
            sb.Append(
                "@name,@p_group,@adressing,@sex_no,@birth_date,@id_number,@profession,@telephone,@address,@city,@country,@email,@picture,@notes,@s_time");
            sb.Append(");");

            using (SQLiteConnection conn = new SQLiteConnection(App.ConnectionString))
            {
                SQLiteCommand comm = new SQLiteCommand {                    
                    Connection = conn,
                    CommandType = CommandType.Text,
                    CommandText = sb.ToString()
                };
                comm.Parameters.Add(new SQLiteParameter("@name", row["name"]));
                comm.Parameters.Add(new SQLiteParameter("@p_group", row["p_group"]));
                comm.Parameters.Add(new SQLiteParameter("@adressing", row["adressing"]));
                comm.Parameters.Add(new SQLiteParameter("@sex_no", row["sex_no"]));
                comm.Parameters.Add(new SQLiteParameter("@birth_date", row["birth_date"]));
                comm.Parameters.Add(new SQLiteParameter("@id_number", row["id_number"]));
                comm.Parameters.Add(new SQLiteParameter("@profession", row["profession"]));
                comm.Parameters.Add(new SQLiteParameter("@telephone", row["telephone"]));
                comm.Parameters.Add(new SQLiteParameter("@address", row["address"]));
                comm.Parameters.Add(new SQLiteParameter("@city", row["city"]));
                comm.Parameters.Add(new SQLiteParameter("@country", row["country"]));
                comm.Parameters.Add(new SQLiteParameter("@email", row["email"]));
                comm.Parameters.Add(new SQLiteParameter("@picture", row["picture"]));
                comm.Parameters.Add(new SQLiteParameter("@notes", row["notes"]));
                // s_time is not read from the row: it is the current local time as text, in the
                // current culture's format.
                comm.Parameters.Add(new SQLiteParameter("@s_time", DateTime.Now.ToString()));

                // The connection is opened only here, after all parameters are bound.
                conn.Open();

                comm.ExecuteNonQuery();
                // last_insert_rowid() is tracked per connection, so it must run on this same open
                // connection before Close. The parameters still attached to the command are not
                // referenced by the new text.
                comm.CommandText = "SELECT last_insert_rowid()";
                // Convert.ToInt32 narrows SQLite's 64-bit rowid to int.
                int result = Convert.ToInt32(comm.ExecuteScalar());

                conn.Close();
                return result;
            }
        }
        /// <summary>
        /// Adds one name to the given list table and returns its id, using the same
        /// insert-then-rowid sequence as SavePersonal. Only the name column is set.
        /// </summary>
        public int SaveLists(string table,string name)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("INSERT INTO " + table + "(");
            sb.Append("[name]");
            sb.Append(")values(");
            sb.Append("@name");
            sb.Append(");");
            using (SQLiteConnection conn = new SQLiteConnection(App.ConnectionString))
            {
                SQLiteCommand comm = new SQLiteCommand {
                    Connection = conn,
                    CommandType = CommandType.Text,
                    CommandText = sb.ToString()
                };
                comm.Parameters.Add(new SQLiteParameter("@name", name));
                conn.Open();

                comm.ExecuteNonQuery();
                comm.CommandText = "SELECT last_insert_rowid()";
                int result = Convert.ToInt32(comm.ExecuteScalar());

                conn.Close();
                return result;
            }
        }
        public void Update(string table, int id, string field, string data)
        {
            // data is spliced in verbatim, so a text value must arrive already quoted as an SQL
            // literal. For example, table tbGroup, id 3, field name and data 'Red' give UPDATE
            // tbGroup SET name='Red' WHERE id=3.
            string sorgu = "UPDATE " + table + " SET " + field + "=" + data + " WHERE id=" + id;
            using (SQLiteConnection conn = new SQLiteConnection(App.ConnectionString))
            {
                SQLiteCommand comm = new SQLiteCommand {
                    Connection = conn,
                    CommandText = sorgu
                };
                conn.Open();
                comm.ExecuteNonQuery();
                conn.Close();
            }
        }
        public void Delete(string table, int id)
        {
            // An id with no matching row deletes nothing and raises no error.
            string sorgu = "DELETE FROM " + table + " WHERE id=" + id;
            using (SQLiteConnection conn = new SQLiteConnection(App.ConnectionString))
            {
                SQLiteCommand comm = new SQLiteCommand {
                    Connection = conn,
                    CommandText = sorgu
                };
                conn.Open();
                comm.ExecuteNonQuery();
                conn.Close();
            }
        }
        public int RecordCount(string table)
        {
            using (SQLiteConnection cn = new SQLiteConnection(App.ConnectionString))
            {
                SQLiteCommand commcn = new SQLiteCommand {
                    Connection = cn,
                    CommandText = "SELECT COUNT(*) FROM " + table
                };
                cn.Open();
                int result = Convert.ToInt32(commcn.ExecuteScalar());
                cn.Close();
                return result;
            }
        }
        /// <summary>
        /// No explicit Open is needed, because the adapter's Fill opens the closed connection and
        /// closes it again. The DataTable is named after the SQL text and is returned disconnected,
        /// so it outlives the using block.
        /// </summary>
        public DataTable GetDataTable(string table)
        {
            string sorgu = "SELECT * FROM " + table;
            using (SQLiteConnection conn = new SQLiteConnection(App.ConnectionString))
            {
                SQLiteCommand comm = new SQLiteCommand();
                SQLiteDataAdapter da = new SQLiteDataAdapter();
                comm.Connection = conn;
                da.SelectCommand = comm;
                comm.CommandText = sorgu;
                DataTable dt = new DataTable(comm.CommandText);
                da.Fill(dt);
                return dt;
            }
        }
        public DataTable GetDataTable(string table, string field, int value)
        {
            // value is an int, so it is written as a bare number. field must name a column of
            // table.
            string sorgu = "SELECT * FROM " + table + " WHERE " + field + " = " + value;
            using (SQLiteConnection conn = new SQLiteConnection(App.ConnectionString))
            {
                SQLiteCommand comm = new SQLiteCommand();
                SQLiteDataAdapter da = new SQLiteDataAdapter();
                comm.Connection = conn;
                da.SelectCommand = comm;
                comm.CommandText = sorgu;
                DataTable dt = new DataTable(comm.CommandText);
                da.Fill(dt);
                return dt;
            }
        }
        public DataTable GetDataTable(string table, string like)
        {
            string sorgu = "SELECT * FROM " + table + " WHERE name LIKE @like";
            using (SQLiteConnection conn = new SQLiteConnection(App.ConnectionString))
            {
                SQLiteCommand comm = new SQLiteCommand();
                SQLiteDataAdapter da = new SQLiteDataAdapter();
                comm.Connection = conn;
                da.SelectCommand = comm;
                comm.CommandText = sorgu;
                // Prefix match: "Al" becomes "Al%" and matches names starting with Al. A null like
                // concatenates to just "%".
                comm.Parameters.Add(new SQLiteParameter("@like", like + "%"));
                DataTable dt = new DataTable(comm.CommandText);
                da.Fill(dt);
                return dt;
            }
        }        
        public DataRow GetDataRow(string table, int id)
        {
            string sorgu = "SELECT * FROM " + table + " Where id=" + id;
            using (SQLiteConnection conn = new SQLiteConnection(App.ConnectionString))
            {
                SQLiteCommand comm = new SQLiteCommand();
                SQLiteDataAdapter da = new SQLiteDataAdapter();
                comm.Connection = conn;
                da.SelectCommand = comm;
                comm.CommandText = sorgu;
                DataTable dt = new DataTable(comm.CommandText);
                da.Fill(dt);
                // Throws IndexOutOfRangeException when no row has this id. The returned row still
                // belongs to dt, which keeps it readable after the method returns.
                return dt.Rows[0];
            }
        }        
        public DataTable GetLetterTable(string table, string field)
        {
            // SUBSTR is 1-based in SQLite, so this takes each value's first character. DISTINCT
            // leaves one row per letter, in no fixed order; Personal.LetterTable sorts them.
            string sorgu = "SELECT DISTINCT SUBSTR(" + field + ",1,1) as letter FROM " + table;
            using (SQLiteConnection conn = new SQLiteConnection(App.ConnectionString))
            {
                SQLiteCommand cmd = new SQLiteCommand();
                SQLiteDataAdapter da = new SQLiteDataAdapter();
                cmd.Connection = conn;
                da.SelectCommand = cmd;
                cmd.CommandText = sorgu;
                DataTable dt = new DataTable(cmd.CommandText);
                da.Fill(dt);
                return dt;
            }
        }
        /// <summary>
        /// Returns the id of the first row whose field equals value, or 0 when there is none.
        /// Personal.ElementId and IsNameSaved test for that 0 as the not-found result. With
        /// duplicates, which row comes first is not fixed, because the query has no ORDER BY.
        /// </summary>
        public int GetId(string table, string field, string value)
        {
            int result = 0;
            string sorgu = "SELECT * FROM " + table + " WHERE " + field + "=@value";
            using (SQLiteConnection conn = new SQLiteConnection(App.ConnectionString))
            {
                SQLiteCommand comm = new SQLiteCommand();
                SQLiteDataAdapter da = new SQLiteDataAdapter();
                comm.Connection = conn;
                da.SelectCommand = comm;
                comm.CommandText = sorgu;
                // A null value is bound as an empty string.
                comm.Parameters.Add(new SQLiteParameter("@value", value ?? ""));
                DataTable dt = new DataTable(comm.CommandText);
                da.Fill(dt);
                if (dt.Rows.Count > 0)
                {
                    result = Convert.ToInt32(dt.Rows[0]["id"]);
                }
                return result;
            }
        }
        /// <summary>
        /// Reads one column of the row with this id as text. A missing row gives "", and a NULL
        /// column also gives "" through DBNull.ToString.
        /// </summary>
        public string GetData(string table, string field, int value)
        {
            string result = "";
            string sorgu = "SELECT " + field + " FROM " + table +" WHERE id=" + value;
            using (SQLiteConnection conn = new SQLiteConnection(App.ConnectionString))
            {
                SQLiteCommand comm = new SQLiteCommand();
                SQLiteDataAdapter da = new SQLiteDataAdapter();
                comm.Connection = conn;
                da.SelectCommand = comm;
                comm.CommandText = sorgu;
                DataTable dt = new DataTable(comm.CommandText);
                da.Fill(dt);
                if (dt.Rows.Count > 0)
                {
                    result = dt.Rows[0][field].ToString();
                }
                return result;
            }
        }
        /// <summary>
        /// Same insert-then-last_insert_rowid sequence as SaveLists, except that the caller picks
        /// the single column, which is bracketed in the SQL.
        /// </summary>
        public int SaveAndGetId(string table, string field, string data)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("INSERT INTO " + table + "(");
            sb.Append("[" + field + "]");
            sb.Append(")values(");
            sb.Append("@data");
            sb.Append(");");
            using (SQLiteConnection conn = new SQLiteConnection(App.ConnectionString))
            {
                SQLiteCommand comm = new SQLiteCommand
                {
                    Connection = conn,
                    CommandType = CommandType.Text,
                    CommandText = sb.ToString()
                };
                comm.Parameters.Add(new SQLiteParameter("@data", data));
                conn.Open();

                comm.ExecuteNonQuery();
                comm.CommandText = "SELECT last_insert_rowid()";
                int result = Convert.ToInt32(comm.ExecuteScalar());

                conn.Close();
                return result;
            }
        }
        /// <summary>
        /// Runs any scalar SQL and returns its result as an int, or 0 when execution or parsing
        /// fails. The empty catch absorbs a query that yields no value or non-numeric text. Opening
        /// the connection sits outside the try, so connection errors still propagate.
        /// </summary>
        internal int GetRecordCount(string sql)
        {
            int count = 0;
            using (SQLiteConnection conn = new SQLiteConnection(App.ConnectionString))
            {
                SQLiteCommand comm = new SQLiteCommand
                {
                    CommandText = sql,
                    Connection = conn
                };
                conn.Open();
                try
                {
                    count = int.Parse(comm.ExecuteScalar().ToString());

                }
                catch { }
            }

            return count;
        }
    }
}
