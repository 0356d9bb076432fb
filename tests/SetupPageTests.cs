/*
 * Runs the setup page over HTTP against a PostgreSQL database created fresh for each test, then
 * reads the database and the site's web.config to check what each path through the page left
 * behind. Sites are prepared through AppSettings, which inserts settings into web.config and can
 * replace one install script. Login posts the login form back with the test database's name, and
 * Sql queries the database directly over its own unpooled connection. The last test calls
 * Scripting.DoBatchFileQuery directly with scripts split into batches by GO lines.
 */
using System;
using System.IO;
using Garrirel.Tustena.Setup;
using Npgsql;
using Xunit;

namespace GarrirelTustena.Tests
{
    /// <summary>
    /// The setup page as served, against PostgreSQL (role tustena, made by .ci/postgres) through the SQL Server stand-in.
    /// Each test has its own database and its own copy of the site.
    /// </summary>
    public class SetupPageTests : IDisposable
    {
        const string Page = "/TustenaSetup.aspx";
        /// <summary>
        /// A GUID without dashes keeps the name unique per test instance and valid as an unquoted
        /// identifier.
        /// </summary>
        readonly string database = "tustena_test_" + Guid.NewGuid().ToString("N");

        public SetupPageTests()
        {
            // Created through the postgres maintenance database, since the test database does not
            // exist yet.
            Sql("postgres", "CREATE DATABASE " + database);
        }

        public void Dispose()
        {
            // Pooled connections still held by this process would keep the database in use; FORCE
            // also ends other sessions, such as the served site's, before the drop.
            NpgsqlConnection.ClearAllPools();
            Sql("postgres", "DROP DATABASE " + database + " WITH (FORCE)");
        }

        object Sql(string db, string sql)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection("Host=localhost;Username=tustena;Password=tustena;Pooling=false;Database=" + db))
            {
                connection.Open();
                // Returns the first column of the first row: a SQL NULL comes back as DBNull.Value
                // and count(*) as a long.
                return new NpgsqlCommand(sql, connection).ExecuteScalar();
            }
        }

        string PageConnectionString(string password)
        {
            // Uses SQL Server keys with quoted values, the form the page and Scripting accept, and
            // names the per-test database.
            return "Server=\"(local)\";Database=\"" + database + "\";User ID=\"tustena\";Password=\"" + password + "\";";
        }

        static Action<string> AppSettings(string settings, string sqlFile = null, string sql = null)
        {
            return folder =>
            {
                string config = Path.Combine(folder, "web.config");
                // Settings go straight after the opening appSettings tag, ahead of any existing
                // entries; the script, if given, replaces the named file in install/sql.
                File.WriteAllText(config, File.ReadAllText(config).Replace("<appSettings>", "<appSettings>" + settings));
                if (sqlFile != null)
                    File.WriteAllText(Path.Combine(folder, "install", "sql", sqlFile), sql);
            };
        }

        string Login(WebSite site, string password)
        {
            // Fetches the page first so its hidden fields go back with the post; the server name
            // is left empty.
            return site.PostBack(Page, site.Get(Page), "TxtServerName=", "TxtDatabase=" + database, "TxtUsername=tustena", "TxtPassword=" + password, "Submit=Submit");
        }

        [Fact]
        public void FirstVisitWithoutConnectionSettingShowsTheLoginForm()
        {
            using (WebSite site = new WebSite("Garrirel.Tustena.Setup", null))
            {
                string page = site.Get(Page);
                Assert.Contains("id=\"DBLogin\"", page);
                Assert.Contains("type=\"password\" name=\"TxtPassword\"", page);
                Assert.DoesNotContain("id=\"BadConnectionString\"", page);
                // The test also expects dummy.txt to be in the site folder after this first
                // request.
                Assert.True(File.Exists(Path.Combine(site.Folder, "dummy.txt")));
            }
        }

        [Fact]
        public void FailingConnectionSettingShowsBadConnectionStringAndTheLoginForm()
        {
            // The quotes in the connection string are written as &quot; because the value sits
            // inside an XML attribute.
            string setting = "<add key=\"Connection\" value=\"" + PageConnectionString("wrong").Replace("\"", "&quot;") + "\" />";
            using (WebSite site = new WebSite("Garrirel.Tustena.Setup", AppSettings(setting)))
            {
                string page = site.Get(Page);
                Assert.Contains("id=\"BadConnectionString\"", page);
                Assert.Contains("id=\"DBLogin\"", page);
            }
        }

        [Fact]
        public void LoginInstallsTheSchemaIntoAnEmptyDatabaseAfterRejectingWrongCredentials()
        {
            using (WebSite site = new WebSite("Garrirel.Tustena.Setup", null))
            {
                // A wrong password gets the retry message; the right one runs the install, which
                // leaves version 0 in Version and records SetupDate and ConfigVersion 1 in
                // web.config.
                Assert.Contains("Connection string is not valid, try again...", Login(site, "wrong"));
                Assert.DoesNotContain("id=\"Critical\"", Login(site, "tustena"));
                Assert.Equal("0", Sql(database, "SELECT max(Version) FROM Version"));
                string config = File.ReadAllText(Path.Combine(site.Folder, "web.config"));
                Assert.Contains("key=\"SetupDate\"", config);
                Assert.Contains("key=\"ConfigVersion\" value=\"1\"", config);
            }
        }

        [Fact]
        public void FailingInstallBatchShowsTheCriticalPanelAndWritesNoSetupDate()
        {
            // The first batch creates Version and the second fails, so Version being absent
            // afterwards shows that the whole install was rolled back.
            string script = "CREATE TABLE Version (Version varchar(20))\r\nGO\r\nINSERT INTO Nowhere VALUES (1)\r\nGO\r\n";
            using (WebSite site = new WebSite("Garrirel.Tustena.Setup", AppSettings("", "tustena_0.sql", script)))
            {
                string page = Login(site, "tustena");
                Assert.Contains("Error during Database INSERT activity", page);
                // to_regclass returns NULL, read here as DBNull, when no such table exists.
                Assert.Equal(DBNull.Value, Sql(database, "SELECT to_regclass('version')"));
                Assert.DoesNotContain("SetupDate", File.ReadAllText(Path.Combine(site.Folder, "web.config")));
            }
        }

        [Fact]
        public void InstalledSchemaWithoutSetupDateShowsAlreadyExistsAndContinueKeepsItAndRecordsTheSetup()
        {
            // Sets up an existing schema at version 0 with no SetupDate in web.config.
            Sql(database, "CREATE TABLE Version (Version varchar(20)); INSERT INTO Version VALUES ('0')");
            using (WebSite site = new WebSite("Garrirel.Tustena.Setup", null))
            {
                string page = Login(site, "tustena");
                Assert.Contains("id=\"AlreadyExists\"", page);
                Assert.DoesNotContain("id=\"DBLogin\"", page);
                // Continue keeps the existing schema unchanged and only records SetupDate; a later
                // login then looks for tustena_1.sql, the next version's script.
                page = site.PostBack(Page, page, "Continue=Continue");
                Assert.DoesNotContain("id=\"AlreadyExists\"", page);
                Assert.DoesNotContain("id=\"DBLogin\"", page);
                Assert.DoesNotContain("id=\"Critical\"", page);
                Assert.Contains("key=\"SetupDate\"", File.ReadAllText(Path.Combine(site.Folder, "web.config")));
                Assert.Equal("0", Sql(database, "SELECT max(Version) FROM Version"));
                Assert.Contains("tustena_1.sql", Login(site, "tustena"));
            }
        }

        [Fact]
        public void SetupDateWithoutSchemaShowsNotFirstSetupAndContinueGoesOnToTheUpdate()
        {
            // SetupDate is present but there is no Version table; after Continue2 the page tries
            // the update and names tustena_1.sql in its error.
            using (WebSite site = new WebSite("Garrirel.Tustena.Setup", AppSettings("<add key=\"SetupDate\" value=\"1/1/2026\" />")))
            {
                string page = Login(site, "tustena");
                Assert.Contains("id=\"NotFirstSetup\"", page);
                page = site.PostBack(Page, page, "Continue2=Continue");
                Assert.Contains("Error during Database UPDATE activity", page);
                Assert.Contains("tustena_1.sql", page);
            }
        }

        [Fact]
        public void SetupDateWithInstalledSchemaRunsTheNextVersionScript()
        {
            Sql(database, "CREATE TABLE Version (Version varchar(20)); INSERT INTO Version VALUES ('1')");
            string script = "INSERT INTO Version (Version) VALUES ('2')\r\nGO\r\n";
            // Starts at version 1 with a tustena_2.sql that adds version 2, so a login runs
            // exactly that script.
            using (WebSite site = new WebSite("Garrirel.Tustena.Setup", AppSettings("<add key=\"SetupDate\" value=\"1/1/2026\" />", "tustena_2.sql", script)))
            {
                Assert.DoesNotContain("id=\"Critical\"", Login(site, "tustena"));
                Assert.Equal("2", Sql(database, "SELECT max(Version) FROM Version"));
                // There is no tustena_3.sql, so the next login reports it in an UPDATE error.
                string page = Login(site, "tustena");
                Assert.Contains("Error during Database UPDATE activity", page);
                Assert.Contains("tustena_3.sql", page);
                // The page still names tustena_3.sql after the column is changed to int.
                Sql(database, "ALTER TABLE Version ALTER COLUMN Version TYPE int USING Version::int");
                Assert.Contains("tustena_3.sql", Login(site, "tustena"));
            }
        }

        [Fact]
        public void BatchFileQueryCommitsAllBatchesOrNoneAndReportsFailures()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "CREATE TABLE a (x int)\r\nGO\r\nINSERT INTO a VALUES (1)\r\nGO\r\n");
            // Null means every batch succeeded, and both were committed.
            Assert.Null(Scripting.DoBatchFileQuery(file, PageConnectionString("tustena")));
            Assert.Equal(1L, Sql(database, "SELECT count(*) FROM a"));

            File.WriteAllText(file, "CREATE TABLE b (x int)\r\nGO\r\nINSERT INTO missing VALUES (1)\r\nGO\r\n");
            // The error quotes the failing batch's text, and table b from the first batch is gone,
            // so nothing was committed.
            string error = Scripting.DoBatchFileQuery(file, PageConnectionString("tustena"));
            Assert.Contains("SQL DB Error executing command: \r\nINSERT INTO missing VALUES (1)", error);
            Assert.Equal(DBNull.Value, Sql(database, "SELECT to_regclass('b')"));

            File.Delete(file);
            // A missing file gives an error string starting with <br> rather than an exception.
            Assert.StartsWith("<br>", Scripting.DoBatchFileQuery(file, PageConnectionString("tustena")));
        }
    }
}
