/*
 * Each test gets a fresh database in its own temporary folder. The constructor points App's static
 * paths at a new folder and runs CreateDatabase, and the tests then drive Database and Listeler
 * against it. App's paths are static, so the constructor must set them before CreateDatabase runs.
 * AddContact builds and saves a tbPersonal row and returns the id that later asserts look up.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using WinAddress5.Class;
using Xunit;

namespace WinAddress5
{
    public class DataLayerTests
    {
        private readonly Database db = new Database();

        public DataLayerTests()
        {
            // The "N" format gives 32 hex digits without hyphens, so each test instance gets its
            // own folder. The trailing separator is needed because file names are appended
            // straight onto dataPath, as in App.dataPath + "winaddress4db.sqlite".
            App.dataPath = Path.Combine(Path.GetTempPath(), "wa5test-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            App.dataName = "winaddress4db";
            // Constructing CreateDatabase is enough to create the file, folder and tables. The
            // object itself is not kept.
            new CreateDatabase();
        }

        private int AddContact(string name, int group = 0)
        {
            DataRow row = db.GetDataTable("tbPersonal").NewRow();
            row["name"] = name;
            row["p_group"] = group;
            row["email"] = name.ToLowerInvariant() + "@example.com";
            // SavePersonal's return value is used as the new row's id by the callers.
            return db.SavePersonal(row);
        }

        [Fact]
        public void StartCreatesDatabaseFolderAndTables()
        {
            Assert.True(File.Exists(App.dataPath + "winaddress4db.sqlite"));
            Assert.True(Directory.Exists(App.dataPath + "\\Images\\"));
            // Assert.Equal compares the sequences in order, so the columns must appear in exactly
            // this order.
            Assert.Equal(
                new[] { "id", "name", "p_group", "adressing", "sex_no", "birth_date", "id_number", "profession", "telephone", "address", "city", "country", "email", "picture", "notes", "s_time" },
                db.GetDataTable("tbPersonal").Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            foreach (string table in new[] { "tbGroup", "tbAdressing", "tbProfession", "tbCity", "tbCountry" })
            {
                Assert.Equal(new[] { "id", "name" }, db.GetDataTable(table).Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            }
        }

        [Fact]
        public void StartKeepsAnExistingDatabase()
        {
            AddContact("Anna");
            // Running CreateDatabase a second time on the same path must leave the saved row in
            // place, so the count stays 1.
            new CreateDatabase();
            Assert.Equal(1, db.RecordCount("tbPersonal"));
        }

        [Fact]
        public void ContactIsAddedEditedAndDeleted()
        {
            AddContact("Anna");
            int id = AddContact("Bert");
            Assert.Equal("Bert", db.GetDataRow("tbPersonal", id)["name"]);
            Assert.Equal("bert@example.com", db.GetDataRow("tbPersonal", id)["email"]);

            // Update takes the value as an SQL literal, with its quotes and a doubled apostrophe,
            // so 'O''Brien' is stored as O'Brien.
            db.Update("tbPersonal", id, "name", "'O''Brien'");
            Assert.Equal("O'Brien", db.GetDataRow("tbPersonal", id)["name"]);

            db.Delete("tbPersonal", id);
            Assert.Equal(1, db.RecordCount("tbPersonal"));
            // A deleted id gives an empty string from GetData, not null or an exception.
            Assert.Equal("", db.GetData("tbPersonal", "name", id));
        }

        [Fact]
        public void LookupListEntriesAreSavedRenamedAndDeleted()
        {
            Listeler.Save("tbCity", "Bern");
            Listeler.Save("tbCity", "Genf");
            int id = db.GetId("tbCity", "name", "Bern");

            // Unlike Database.Update, Listeler.Update takes the plain text, and the apostrophe
            // must survive unchanged.
            Listeler.Update("tbCity", id, "L'Aquila");
            Assert.Equal("L'Aquila", db.GetData("tbCity", "name", id));

            Listeler.Delete("tbCity", id);
            Assert.Equal(new[] { "Genf" }, Listeler.GetElementList("tbCity").AsEnumerable().Select(r => r["name"].ToString()));
        }

        [Fact]
        public void BrowseListsFirstLettersAndMatchingNames()
        {
            AddContact("Anna", 1);
            AddContact("Albert", 2);
            AddContact("Bert", 1);

            // The results are sorted here so the test does not depend on query order. Anna, Albert
            // and Bert give one row per first letter: A and B.
            Assert.Equal(new[] { "A", "B" }, db.GetLetterTable("tbPersonal", "name").AsEnumerable().Select(r => r["letter"].ToString()).OrderBy(l => l));
            Assert.Equal(new[] { "Albert", "Anna" }, db.GetDataTable("tbPersonal", "A").AsEnumerable().Select(r => r["name"].ToString()).OrderBy(n => n));
            // "nn" occurs inside Anna yet matches nothing, so the filter is a prefix match, not a
            // substring search.
            Assert.Empty(db.GetDataTable("tbPersonal", "nn").Rows);
            // Group 1 selects Anna and Bert but not Albert, who is in group 2.
            Assert.Equal(new[] { "Anna", "Bert" }, db.GetDataTable("tbPersonal", "p_group", 1).AsEnumerable().Select(r => r["name"].ToString()).OrderBy(n => n));
        }

        [Fact]
        public void LookupValueGetsAnIdOnceSaved()
        {
            // An absent value gives id 0, which is why the saved id must differ from 0.
            Assert.Equal(0, db.GetId("tbProfession", "name", "Baker"));
            int id = db.SaveAndGetId("tbProfession", "name", "Baker");
            Assert.NotEqual(0, id);
            Assert.Equal(id, db.GetId("tbProfession", "name", "Baker"));
            Assert.Equal("Baker", db.GetData("tbProfession", "name", id));
        }

        [Fact]
        public void RecordCountCountsAndGivesZeroForAFailingStatement()
        {
            AddContact("Anna");
            AddContact("Bert");
            Assert.Equal(2, db.GetRecordCount("SELECT COUNT(*) FROM tbPersonal"));
            // A statement on a table that does not exist gives 0 instead of throwing.
            Assert.Equal(0, db.GetRecordCount("SELECT COUNT(*) FROM tbMissing"));
        }
    }
}
