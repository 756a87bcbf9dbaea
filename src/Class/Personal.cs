/*
 * Carries one person's form values, turns them into a tbPersonal record, and reads records back
 * into display rows. The lookup properties (group, adressing, profession, city, country) store
 * text but return an id. Each read goes through ElementId, which finds the text in its lookup
 * table or inserts it, so reading these properties writes to the database. Save builds a typed row
 * through PersonRow and hands it to Database.SavePersonal. The static readers translate stored
 * lookup ids back into names, map the sex number to a localized word, blank out placeholder birth
 * dates and compute the age.
 */
using System.Data;
using System;
using System.Linq;
using WinAddress5.Languages;
using System.Windows;

namespace WinAddress5.Class
{
    class Personal
    {
        private int id;
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        public string Name { get; set; }
        
        private string perGroup;
        public string PerGroup
        {
            // Every get queries tbGroup and inserts the text if it is new. The id comes back as a
            // string for PersonRow to convert, and empty text yields "0".
            get { return ElementId("tbGroup", "name", perGroup).ToString(); }
            set { perGroup = value;}
        }

        private string adressing;
        public string Adressing
        {
            get { return ElementId("tbAdressing","name", adressing).ToString(); }
            set { adressing = value; }
        }
        public string Sex { get; set; }

        private string birthDate;
        public string BirthDate
        {
            // An empty string becomes null, so Convert.ToDateTime in PersonRow yields
            // DateTime.MinValue (year 1). The readers later show any year up to 1899 as blank.
            get { if (birthDate == "") { return null; } return birthDate; }
            set { birthDate = value; }
        }
        
        public string IdNumber { get; set; }
        
        private string profession;
        public string Profession
        {
            get { return ElementId("tbProfession", "name", profession).ToString(); }
            set { profession = value;}
        }
        
        public string Telephone { get; set; }
        public string Address { get; set; }

        private string city;
        public string City
        {
            get { return ElementId("tbCity","name", city).ToString(); }
            set { city = value; }
        }

        private string country;
        public string Country
        {
            get { return ElementId("tbCountry","name", country).ToString(); }
            set { country = value; }
        }
        public string Email { get; set; }
        public string Picture { get; set; }
        public string Notes { get; set; }

        /// <summary>
        /// Maps lookup text to its id, creating the lookup row when absent. An empty string gives 0
        /// without touching the database, a known name gives its existing id, and a new name gives
        /// the freshly inserted id.
        /// </summary>
        public int ElementId(string table, string field, string data)
        {
            if (data == "")
            {
                return 0;
            }

            Database dm = new Database();
            int elid = dm.GetId(table, field, data);
            if (elid == 0)
            {
                elid = dm.SaveAndGetId(table, field, data);
            }
            return elid;
        }
        /// <summary>
        /// Typed schema for the row passed to SavePersonal. It holds id plus the columns
        /// SavePersonal binds, except s_time, which SavePersonal fills itself.
        /// </summary>
        private DataTable PersonTable()
        {
            DataTable dt = new DataTable
            {
                Columns =
                {
                    {"id", typeof(int)},
                    {"name", typeof(string)},
                    {"p_group", typeof(int)},
                    {"adressing", typeof(int)},
                    {"sex_no", typeof(int)},
                    {"birth_date", typeof(DateTime)},
                    {"id_number", typeof(string)},
                    {"profession", typeof(int)},
                    {"telephone", typeof(string)},
                    {"address", typeof(string)},
                    {"city", typeof(int)},
                    {"country", typeof(int)},
                    {"email", typeof(string)},
                    {"picture", typeof(string)},
                    {"notes", typeof(string)}
                }
            };
            return dt;
        }
        private DataRow PersonRow()
        {
            // NewRow gives a detached row that is never added to its table; it only carries values
            // by column name.
            DataRow dr = PersonTable().NewRow();
            dr["id"] = Id;
            dr["name"] = Name;
            // Each lookup getter read here can insert a lookup row before the person itself is
            // saved.
            dr["p_group"] = Convert.ToInt32(PerGroup);
            dr["adressing"] = Convert.ToInt32(Adressing);
            // Sex must be a whole-number string. The readers map stored -1, 0 and 1 through sex[n
            // + 1] to blank, male and female.
            dr["sex_no"] = Convert.ToInt32(Sex);
            dr["birth_date"] = Convert.ToDateTime(BirthDate);
            dr["id_number"] = IdNumber;
            dr["profession"] = Convert.ToInt32(Profession);
            dr["telephone"] = Telephone;
            dr["address"] = Address;
            dr["city"] = Convert.ToInt32(City);
            dr["country"] = Convert.ToInt32(Country);
            dr["email"] = Email;
            dr["picture"] = Picture;
            dr["notes"] = Notes;
            return dr;
        }
        public void Save()
        {
            // Id is cleared first so that it stays 0 when the save is refused.
            Id = 0;
            Database dm = new Database();

            // Unregistered copies stop once the table already holds more than 20 rows. With 20
            // rows the save goes through and makes 21; with 21, the user gets the message and the
            // WinRegister dialog, and nothing is written.
            if (!App.IsRegister && dm.RecordCount("tbPersonal") > 20)
            {
                MessageBox.Show(Resource.buy_full_version, Resource.app_name);
                WinRegister win = new WinRegister();
                win.ShowDialog();
                return;
            }             
            // Id receives the new row's id from last_insert_rowid.
            Id = dm.SavePersonal(PersonRow());
        }
        /// <summary>
        /// value is spliced verbatim into the UPDATE, so text must arrive as a quoted SQL literal.
        /// </summary>
        public void Update(string field, string value, int id)
        {
            Database dm = new Database();
            dm.Update("tbPersonal", id, field, value);
        }
        public void Delete(int id)
        {
            Database dm = new Database();
            dm.Delete("tbPersonal", id);
        }
        /// <summary>
        /// True only when a different person already holds value in field. No match gives false,
        /// and a match on per_id itself also gives false, so a record can keep its own value. For
        /// per_id 7, a value found on record 9 returns true, and one found on record 7 returns
        /// false.
        /// </summary>
        public static bool IsNameSaved(string field,string value,int per_id)
        {
            Database dm = new Database();
            int elid = dm.GetId("tbPersonal", field, value);
            if (elid == 0 )
            {
                return false;
            }            
            if(elid != per_id)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// All-text schema for display rows, with an extra age column that is not stored in
        /// tbPersonal.
        /// </summary>
        private static DataTable StringTable()
        {
            DataTable dt = new DataTable
            {
                Columns =
                {
                    {"id", typeof(int)},
                    {"name", typeof(string)},
                    {"p_group", typeof(string)},
                    {"adressing", typeof(string)},
                    {"sex_no", typeof(string)},
                    {"birth_date", typeof(string)},
                    {"id_number", typeof(string)},
                    {"profession", typeof(string)},
                    {"telephone", typeof(string)},
                    {"address", typeof(string)},
                    {"city", typeof(string)},
                    {"country",typeof(string) },
                    {"email", typeof(string)},
                    {"picture", typeof(string)},
                    {"notes", typeof(string)},
                    {"age", typeof(string) }
                }
            };
            return dt;
        }
        /// <summary>
        /// Builds a detached display row for printing, filling only id, name, adressing, address,
        /// city, country and email; the other columns stay empty. GetDataRow throws when the id
        /// does not exist.
        /// </summary>
        public static DataRow PrintDataRow(int id)
        {            
            Database dm = new Database();
            DataTable adt = dm.GetDataTable("tbAdressing");
            DataTable cdt = dm.GetDataTable("tbCity");
            DataTable cndt = dm.GetDataTable("tbCountry");
            DataRow dr = dm.GetDataRow("tbPersonal", id);
            DataRow row = StringTable().NewRow();
            row["id"] = int.Parse(dr["id"].ToString());
            row["name"] = dr["name"].ToString();            
            // Ids are compared as strings. When no lookup row matches, SingleOrDefault gives null.
            row["adressing"] = adt.AsEnumerable().Where(el => el["id"].ToString() == dr["adressing"].ToString()).Select(el => el["name"].ToString()).SingleOrDefault();
            row["address"] = dr["address"].ToString();
            row["city"] = cdt.AsEnumerable().Where(el => el["id"].ToString() == dr["city"].ToString()).Select(el => el["name"].ToString()).SingleOrDefault();
            row["country"] = cndt.AsEnumerable().Where(el => el["id"].ToString() == dr["country"].ToString()).Select(el => el["name"].ToString()).SingleOrDefault();
            row["email"] = dr["email"].ToString();
            return row;
        }
        public static DataTable PersonalList()
        {
            Database dm = new Database();
            // Sorting through DefaultView and ToTable returns a new table copied in name order.
            DataView dv = dm.GetDataTable("tbPersonal").DefaultView;
            dv.Sort = "name asc";
            DataTable per = dv.ToTable();
            return per;
        }
        public static DataTable PersonalList(string field, int value)
        {
            Database dm = new Database();
            DataView dv = dm.GetDataTable("tbPersonal", field, value).DefaultView;
            dv.Sort = "name asc";
            DataTable per = dv.ToTable();
            return per;
        }
        /// <summary>
        /// Builds the full all-text list of people sorted by name. Each lookup table is loaded once
        /// and ids are resolved in memory. With rename set, the columns get localized headers.
        /// </summary>
        public static DataTable NewDataTable(bool rename)
        {
            string[] sex = { "", Resource.male, Resource.female };
            Database dm = new Database();
            DataTable gdt = dm.GetDataTable("tbGroup");
            DataTable adt = dm.GetDataTable("tbAdressing");
            DataTable pdt = dm.GetDataTable("tbProfession");
            DataTable cdt = dm.GetDataTable("tbCity");
            DataTable cndt = dm.GetDataTable("tbCountry");
            DataTable dt = StringTable();
            DataTable sonuc;
            foreach (DataRow dr in dm.GetDataTable("tbPersonal").Rows)
            {
                DataRow row = dt.NewRow();               
                row["id"] = int.Parse(dr["id"].ToString());
                row["name"] = dr["name"].ToString();
                row["p_group"] = gdt.AsEnumerable().Where(el => el["id"].ToString() == dr["p_group"].ToString()).Select(el => el["name"].ToString()).SingleOrDefault();
                row["adressing"] = adt.AsEnumerable().Where(el => el["id"].ToString() == dr["adressing"].ToString()).Select(el => el["name"].ToString()).SingleOrDefault();
                // Stored sex_no is shifted by one to index sex: -1 gives "", 0 gives male and 1
                // gives female. Any other value throws IndexOutOfRangeException.
                row["sex_no"] = sex[Convert.ToInt32(dr["sex_no"]) + 1];
                // A year of 1899 or earlier, such as the DateTime.MinValue saved for an empty
                // BirthDate, is shown blank.
                row["birth_date"] = Convert.ToDateTime(dr["birth_date"]).Year > 1899 ? Convert.ToDateTime(dr["birth_date"]).ToShortDateString() : "";
                row["id_number"] = dr["id_number"].ToString();
                row["profession"] = pdt.AsEnumerable().Where(el => el["id"].ToString() == dr["profession"].ToString()).Select(el => el["name"].ToString()).SingleOrDefault();
                row["telephone"] = dr["telephone"].ToString();
                row["address"] = dr["address"].ToString();
                row["city"] = cdt.AsEnumerable().Where(el => el["id"].ToString() == dr["city"].ToString()).Select(el => el["name"].ToString()).SingleOrDefault();
                row["country"] = cndt.AsEnumerable().Where(el => el["id"].ToString() == dr["country"].ToString()).Select(el => el["name"].ToString()).SingleOrDefault();
                row["email"] = dr["email"].ToString();
                row["picture"] = dr["picture"].ToString();
                row["notes"] = dr["notes"].ToString();
                // Age is computed from the raw stored date, so placeholder dates fall to Yas's
                // blank case.
                row["age"] = Yas(Convert.ToDateTime(dr["birth_date"]));
                dt.Rows.Add(row);
            }
            DataView dv = dt.DefaultView;
            dv.Sort = "name";
            sonuc = dv.ToTable();
            // Renaming happens after sorting, because the sort refers to the original name column.
            // The id column keeps its name.
            if (rename)
            {
                sonuc.Columns["name"].ColumnName = Resource.name;
                sonuc.Columns["p_group"].ColumnName = Resource.group;
                sonuc.Columns["adressing"].ColumnName = Resource.adressing;
                sonuc.Columns["sex_no"].ColumnName = Resource.sex;
                sonuc.Columns["birth_date"].ColumnName = Resource.dateBirth;
                sonuc.Columns["id_number"].ColumnName = Resource.id_number;
                sonuc.Columns["profession"].ColumnName = Resource.profession;
                sonuc.Columns["telephone"].ColumnName = Resource.telephone;
                sonuc.Columns["address"].ColumnName = Resource.address;
                sonuc.Columns["city"].ColumnName = Resource.city;
                sonuc.Columns["country"].ColumnName = Resource.country;
                sonuc.Columns["email"].ColumnName = Resource.email;
                sonuc.Columns["picture"].ColumnName = Resource.image;
                sonuc.Columns["notes"].ColumnName = Resource.notes;
                sonuc.Columns["age"].ColumnName = Resource.age;
            }
            return sonuc;
        }
        /// <summary>
        /// Returns the age in whole years as text, blank for zero or for anything over 100. For
        /// someone born 30 years before this year, the age is 30 once the birthday has passed and
        /// 29 before it. A DateTime.MinValue birth date gives far more than 100, so it becomes 0
        /// and shows as blank.
        /// </summary>
        private static string Yas(DateTime dateOfBirth)
        {
            int result = DateTime.Now.Year - dateOfBirth.Year;
            // One year less until this year's birthday has come.
            if (DateTime.Today < dateOfBirth.Date.AddYears(result)) result--;
            if (result > 100)
            {
                result = 0;
            }
            string sonuc = result.ToString();
            if (result == 0)
            {
                sonuc = "";
            }
            return sonuc;
        }
        /// <summary>
        /// Distinct first letters of person names, sorted ascending.
        /// </summary>
        public static DataTable LetterTable()
        {
            Database dm = new Database();
            DataView dv = dm.GetLetterTable("tbPersonal", "name").DefaultView;
            dv.Sort = "letter asc";
            DataTable dt = dv.ToTable();
            return dt;
        }
        /// <summary>
        /// Fills a display row for one person, resolving each lookup with its own GetData query. A
        /// lookup id of 0, or one with no row, gives "". The id column is left unset.
        /// </summary>
        public static DataRow AlanlariTasi(int id)
        {
            string[] sex = { "", Resource.male, Resource.female };
            Database dm = new Database();
            DataTable dt = StringTable();
            DataRow dr = dm.GetDataRow("tbPersonal", id);
            DataRow row = dt.NewRow();
            row["name"] = dr["name"];
            row["p_group"] = dm.GetData("tbGroup", "name", Convert.ToInt32(dr["p_group"]));
            row["adressing"] = dm.GetData("tbAdressing", "name", Convert.ToInt32(dr["adressing"]));
            // -1 is caught explicitly and shown blank, the same result as sex[0].
            row["sex_no"] = Convert.ToInt32(dr["sex_no"]) != -1 ? sex[Convert.ToInt32(dr["sex_no"]) + 1] : "";
            row["birth_date"] = Convert.ToDateTime(dr["birth_date"]).Year > 1899 ? Convert.ToDateTime(dr["birth_date"]).ToShortDateString() : "";
            row["id_number"] = dr["id_number"].ToString();
            row["profession"] = dm.GetData("tbProfession", "name", Convert.ToInt32(dr["profession"]));
            row["telephone"] = dr["telephone"].ToString();
            row["address"] = dr["address"].ToString();
            row["city"] = dm.GetData("tbCity", "name", Convert.ToInt32(dr["city"]));
            row["country"] = dm.GetData("tbCountry","name",Convert.ToInt32(dr["country"]));
            row["email"] = dr["email"].ToString();
            row["picture"] = dr["picture"].ToString();
            row["notes"] = dr["notes"].ToString();
            return row;
        }
        /// <summary>
        /// Returns "" when no person has this id.
        /// </summary>
        public static string GetName(int id)
        {
            Database dm = new Database();
            return dm.GetData("tbPersonal", "name", id);
        }        
    }
}
