using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using Server;
using Server.API;
using SqlServerStandIn;
using Xunit;

namespace Server.Tests
{
    /// <summary>
    /// The Manager methods that use SQL, run against the SQL Server stand-in on this machine.
    /// </summary>
    public class ManagerSqlTests
    {
        #region Helpers

        private static readonly GlobalVariables.SqlParamType Stand_in_server = new GlobalVariables.SqlParamType("localhost", "Stand-in", GlobalVariables.SQL_CLIENT_USERNAME, GlobalVariables.SQL_CLIENT_PASSWORD, "\\STAND_IN,5432", GlobalVariables.SQL_SERVER_ROBOTOOLS);
        /// <summary>
        /// Port 1 has no listener, so any connection to this server fails.
        /// </summary>
        private static readonly GlobalVariables.SqlParamType Silent_server = new GlobalVariables.SqlParamType("localhost", "Nothing listens", GlobalVariables.SQL_CLIENT_USERNAME, GlobalVariables.SQL_CLIENT_PASSWORD, "\\STAND_IN,1", GlobalVariables.SQL_SERVER_ROBOTOOLS);

        /// <summary>
        /// xUnit makes a new instance for each test, so every test starts with the silent server
        /// first in the list.
        /// </summary>
        public ManagerSqlTests()
        {
            SqlAPI.Provider_factory = SqlServerStandInFactory.Instance;
            Manager.Sql_server_dns_list = new List<GlobalVariables.SqlParamType> { Silent_server, Stand_in_server };
        }

        private static SqlAPI Catalog(string catalog)
        {
            return new SqlAPI
            {
                Database_path = Stand_in_server.Dns_path + Stand_in_server.Port,
                Database_username = Stand_in_server.User_name,
                Database_password = Stand_in_server.Password,
                Database_initial_catalog = catalog
            };
        }

        /// <summary>
        /// Single throws if no key, or more than one, has this English text. This keeps each lookup
        /// to exactly one match.
        /// </summary>
        private static GlobalVariables.TranslationRowType Key_of(string english)
        {
            return GlobalVariables.Languages_dictionary.Keys.Single(key => key.Translation == english);
        }

        #endregion

        [Fact]
        public void Get_last_test_id_uses_the_first_server_that_answers_and_gives_minus_one_when_none_does()
        {
            var robotests = Catalog(GlobalVariables.SQL_SERVER_ROBOTESTS);
            robotests.Send_query("DELETE FROM [Test Types]");
            robotests.Add_row("Test Types", new[] { "Test Id", "Test Name" }, new[] { "40", "Blade" });
            robotests.Add_row("Test Types", new[] { "Test Id", "Test Name" }, new[] { "41", "Wheels" });

            // The rows hold ids 40 and 41, and the expected 42 is the largest plus one. The silent
            // server is tried first and passed over.
            Assert.Equal(42, Manager.Get_last_test_id());

            Manager.Sql_server_dns_list = new List<GlobalVariables.SqlParamType> { Silent_server };
            // With only the silent server in the list, no server answers and the result is -1.
            Assert.Equal(-1, Manager.Get_last_test_id());
        }

        [Fact]
        public void Get_selected_language_falls_back_to_english_and_gives_minus_one_for_null_max_characters()
        {
            var robotools = Catalog(GlobalVariables.SQL_SERVER_ROBOTOOLS);
            robotools.Send_query("DELETE FROM [Translations]");
            robotools.Add_row("Translations", new[] { "English", "German", "Controller Name", "Max Characters" }, new[] { "Start", "Starten", "start_button", "10" });
            // The Stop row leaves Max Characters null and German empty.
            robotools.Add_row("Translations", new[] { "English", "German", "Controller Name" }, new[] { "Stop", "", "stop_button" });
            // Confirms a server answers before the language load that follows.
            Assert.NotEqual(-1, Manager.Get_last_test_id());

            Manager.Get_selected_language(GlobalVariables.LanguagesType.German);

            Assert.Equal(2, GlobalVariables.Languages_dictionary.Count);
            Assert.Equal("Starten", GlobalVariables.Languages_dictionary[Key_of("Start")]);
            Assert.Equal(10, Key_of("Start").Max_characters);
            Assert.Equal("start_button", Key_of("Start").Control_name);
            // German is empty for Stop, so the English text is expected in its place.
            Assert.Equal("Stop", GlobalVariables.Languages_dictionary[Key_of("Stop")]);
            Assert.Equal(-1, Key_of("Stop").Max_characters);

            // Only a path to the silent server, so the next load fails and is expected to notify.
            Manager.Database_api = new SqlAPI { Database_path = Silent_server.Dns_path + Silent_server.Port };
            Assert.Equal("There is a problem with SQL data.", ManagerTests.Notification_of(() => Manager.Get_selected_language(GlobalVariables.LanguagesType.German)));
        }

        [Fact]
        public void Added_language_keys_reach_the_translations_table_through_the_background_thread()
        {
            var robotools = Catalog(GlobalVariables.SQL_SERVER_ROBOTOOLS);
            robotools.Send_query("DELETE FROM [Translations]");
            // Cleared so the default load makes a fresh, empty dictionary.
            GlobalVariables.Languages_dictionary = null;
            Manager.Load_default_app_translations();
            Assert.NotEqual(-1, Manager.Get_last_test_id());
            Manager.Start_background_thread();
            var pause_key = new GlobalVariables.TranslationRowType("Pause", "pause_button", 12);
            var resume_key = new GlobalVariables.TranslationRowType("Resume", "resume_button", 14);

            Manager.Add_language_key(pause_key);
            Manager.Add_language_key(resume_key);

            // Keys are written by the background thread, so the test waits up to ten seconds. It
            // asserts the wait's result, so a timeout fails the test.
            Assert.True(SpinWait.SpinUntil(() => GlobalVariables.Languages_dictionary.Count == 2, 10000));
            Assert.Equal("", GlobalVariables.Languages_dictionary[pause_key]);
            Assert.Equal("", GlobalVariables.Languages_dictionary[resume_key]);
            var rows = robotools.Send_query("SELECT [English],[Max Characters],[Controller Name] FROM [Translations] ORDER BY [Index]");
            // Ordering by Index shows both rows arrive in the order added, with English, max
            // characters and control name.
            Assert.Equal(new[] { "Pause 12 pause_button", "Resume 14 resume_button" }, rows.Rows.Cast<DataRow>().Select(row => row[0] + " " + row[1] + " " + row[2]));

            Manager.Get_selected_language(GlobalVariables.LanguagesType.English);
            // The table was emptied at the start, so reloading English yields only the two added
            // keys.
            Assert.Equal(new[] { "Pause", "Resume" }, GlobalVariables.Languages_dictionary.Keys.Select(key => key.Translation).OrderBy(english => english));

            Manager.Database_api = new SqlAPI { Database_path = Silent_server.Dns_path + Silent_server.Port };
            var stop_key = new GlobalVariables.TranslationRowType("Stop", "stop_button", 10);
            Assert.Equal("There is a problem with SQL data.", ManagerTests.Notification_of(() => Manager.Add_language_key(stop_key)));
            // When the write fails, the key must not be left in the dictionary.
            Assert.False(GlobalVariables.Languages_dictionary.ContainsKey(stop_key));
        }
    }
}
