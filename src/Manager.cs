/*
 * Copies SQL result tables into shared lists in GlobalVariables (debug info, robot user messages,
 * mail settings, translations) and picks the first SQL server that answers from an ordered list.
 * Failures are reported through a notification event and a line on standard error. Translation
 * keys can come from any thread: Add_language_key queues them under a lock and signals an
 * AutoResetEvent, and the thread from Start_background_thread drains the queue and writes unknown
 * keys to the Translations table. Get_last_test_id can replace Database_api, and it and
 * Insert_new_traslations both change its initial catalog, so later queries use whatever server and
 * catalog were set last.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using Server.API;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Compression;
using System.Linq;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;


namespace Server
{
    public static partial class Manager
    {
        #region Public Members

        /// <summary>
        /// Raised with the text of each notification.
        /// </summary>
        public static event Action<string> Notification_event;

        /// <summary>
        /// Whether the network connection is up.
        /// </summary>
        public static bool Network_connection;

        /// <summary>
        /// Whether a remote SQL server answered.
        /// </summary>
        public static bool Remote_sql_server_connection;

        /// <summary>
        /// The SQL servers, tried in this order.
        /// </summary>
        public static List<GlobalVariables.SqlParamType> Sql_server_dns_list = new List<GlobalVariables.SqlParamType>()
        {
            new GlobalVariables.SqlParamType(GlobalVariables.SQL_SERVER_DNS_MAIN, "Main", GlobalVariables.SQL_CLIENT_USERNAME, GlobalVariables.SQL_CLIENT_PASSWORD, GlobalVariables.SQL_SERVER_PORT, GlobalVariables.SQL_SERVER_ROBOTOOLS),
            new GlobalVariables.SqlParamType(GlobalVariables.SQL_SERVER_DNS_BACKUP1, "Backup 1", GlobalVariables.SQL_CLIENT_USERNAME, GlobalVariables.SQL_CLIENT_PASSWORD, GlobalVariables.SQL_SERVER_PORT, GlobalVariables.SQL_SERVER_ROBOTOOLS),
            new GlobalVariables.SqlParamType(GlobalVariables.SQL_SERVER_DNS_BACKUP2, "Backup 2", GlobalVariables.SQL_CLIENT_USERNAME, GlobalVariables.SQL_CLIENT_PASSWORD, GlobalVariables.SQL_SERVER_PORT, GlobalVariables.SQL_SERVER_ROBOTOOLS)
        };

        /// <summary>
        /// The local SQL server.
        /// </summary>
        public static GlobalVariables.SqlParamType Local_sql_server_path = new GlobalVariables.SqlParamType(GlobalVariables.LOCAL_ROBOTOOLS_SQL_SERVER_PATH, "Local", string.Empty, string.Empty, string.Empty, GlobalVariables.SQL_SERVER_ROBOTOOLS);

        /// <summary>
        /// The database API in use.
        /// </summary>
        public static SqlAPI Database_api = new SqlAPI();

        /// <summary>
        /// The mail configurations.
        /// </summary>
        public static List<GlobalVariables.MailConfigurationType> Mails_configuration;

        /// <summary>
        /// Wakes the background thread.
        /// </summary>
        public static AutoResetEvent Robot_background_thread_pause_event = new AutoResetEvent(false);

        #endregion

        #region Public Methods

        #region  SQL

        /// <summary>
        /// Insert sql debug table to list.
        /// </summary>
        /// <param name="data_table">The data table.</param>
        public static void Insert_debug_info_table_to_list(DataTable data_table)
        {
            // The list is replaced before the try, so a failure partway through leaves only the
            // rows read so far and none of the earlier contents.
            GlobalVariables.Debug_info_Table = new List<GlobalVariables.DebugInfoType>();
            try
            {
                foreach (DataRow row in data_table.Rows)
                {
                    var _debug_info_data = new GlobalVariables.DebugInfoType();
                    // Each column is copied only when it is not DBNull, so the field otherwise
                    // keeps DebugInfoType's default. The casts unbox directly, so a column whose
                    // boxed type does not match throws and ends the whole load in the catch.
                    if (!row["product family id"].Equals(DBNull.Value)) _debug_info_data.Robot_type = (GlobalVariables.RobotType)row["product family id"];
                    if (!row["Debug Type"].Equals(DBNull.Value)) _debug_info_data.Debug_id = (int)row["Debug Type"];
                    if (!row["Debug Name"].Equals(DBNull.Value)) _debug_info_data.Debug_name = row["Debug Name"].ToString();
                    if (!row["Row Prefix"].Equals(DBNull.Value)) _debug_info_data.Row_prefix = row["Row Prefix"].ToString();
                    if (!row["Debug Row Number"].Equals(DBNull.Value)) _debug_info_data.Debug_row_number = (int)row["Debug Row Number"];
                    if (!row["Debug Row Param Count"].Equals(DBNull.Value)) _debug_info_data.Debug_row_param_count = (int)row["Debug Row Param Count"];
                    if (!row["Debug String"].Equals(DBNull.Value)) _debug_info_data.Debug_string = row["Debug String"].ToString();
                    if (!row["Debug Group Name"].Equals(DBNull.Value)) _debug_info_data.Debug_gruop_name = row["Debug Group Name"].ToString();
                    // Parameters are read from "Param 1" upward to DEBUG_MAX_PARAM and stop at the
                    // first null. With Param 1 and 2 set, 3 null and 4 set, the row gets two
                    // entries and Param 4 is ignored.
                    for (int i = 1; i <= GlobalVariables.DEBUG_MAX_PARAM; i++)
                    {
                        if (!row["Param " + i].Equals(DBNull.Value))
                        {
                            var find = false;
                            // A repeated name is still added but marked Is_duplicated, and only
                            // later copies are marked. For names A, B, A the flags are false,
                            // false, true.
                            if (_debug_info_data.Debug_data.Find(name => name.Name.Equals(row["Param " + i].ToString())) != null)
                            {
                                find = true;
                            }
                            _debug_info_data.Debug_data.Add(new GlobalVariables.DebugInfoType.DebugParametersType { Name = row["Param " + i].ToString(), Is_duplicated = find });
                        }
                        else
                        {
                            break;
                        }
                    }

                    GlobalVariables.Debug_info_Table.Add(_debug_info_data);
                }

                // After all rows are loaded, each entry's Debug_row_count is set to the number of
                // entries sharing its Debug_id. Three rows with Debug_id 7 each get 3. Each entry
                // scans the whole list, so the work grows with the square of the row count.
                for (int i = 0; i < GlobalVariables.Debug_info_Table.Count(); i++)
                    GlobalVariables.Debug_info_Table[i].Debug_row_count = GlobalVariables.Debug_info_Table.FindAll(same_debug_type => same_debug_type.Debug_id == GlobalVariables.Debug_info_Table[i].Debug_id).Count();
            }
            catch (Exception ex)
            {
                // Any failure, including a bad cast or a missing column, notifies listeners,
                // clears Network_connection and logs with a fixed code.
                Send_notifications("There is a problem with SQL data.");
                Network_connection = false;
                Catch_exception(ex, MethodBase.GetCurrentMethod().Name, 5874, "Insert debug info");
            }
        }

        /// <summary>
        /// Inserts the user messages data table as list.
        /// </summary>
        /// <param name="data_table">The data table.</param>
        public static void Insert_robot_user_messages_table_to_list(DataTable data_table)
        {
            // The list is replaced before reading, so a failure partway through keeps only the
            // rows already added.
            GlobalVariables.Robot_user_messages = new List<GlobalVariables.RobotUserMessageType>();
            try
            {
                foreach (DataRow row in data_table.Rows)
                {
                    var _rb_user_messages_data = new GlobalVariables.RobotUserMessageType();
                    // Each field is set only when its column is not DBNull. The casts unbox
                    // directly, so a type mismatch throws and ends the load in the catch below.
                    if (!row["Message Type"].Equals(DBNull.Value))
                        _rb_user_messages_data.Message_type = (GlobalVariables.RobotMessageType)row["Message Type"];
                    if (!row["Robot Type"].Equals(DBNull.Value))
                        _rb_user_messages_data.Robot_type = (GlobalVariables.RobotType)row["Robot Type"];
                    if (!row["Message Id"].Equals(DBNull.Value))
                        _rb_user_messages_data.Message_id = (int)row["Message Id"];
                    if (!row["Message"].Equals(DBNull.Value))
                        _rb_user_messages_data.Message = row["Message"].ToString();
                    GlobalVariables.Robot_user_messages.Add(_rb_user_messages_data);
                }
            }
            catch (Exception ex)
            {
                // Handled the same way as a debug table failure: notify, clear Network_connection,
                // log with a fixed code.
                Send_notifications("There is a problem with SQL data.");
                Network_connection = false;
                Catch_exception(ex, MethodBase.GetCurrentMethod().Name, 5907, "Insert Robot User Messages");
            }
        }

        /// <summary>
        /// Checks whether a connection to a SQL server opens.
        /// </summary>
        /// <param name="dns_path">The server's host.</param>
        /// <param name="user_name">The user name.</param>
        /// <param name="password">The password.</param>
        /// <param name="port">The instance and port, as \instance,port.</param>
        /// <returns>True when the connection opens.</returns>
        public static bool Check_sql_connection(string dns_path, string user_name, string password, string port)
        {
            try
            {
                // Host and port are joined with no separator, so port must already carry its
                // leading backslash and comma form. The probe object is not kept.
                new SqlAPI() { Database_path = dns_path + port, Database_username = user_name, Database_password = password }.Send_query("SELECT 1");
                return true;
            }
            catch (Exception)
            {
                // Any exception counts as no connection, whether the cause is the host, the
                // credentials or the query.
                return false;
            }
        }

        /// <summary>
        /// Gets the last test id.
        /// </summary>
        /// <returns>The next test id, or -1 without a server connection.</returns>
        public static Int32 Get_last_test_id()
        {
            // Reset first so that -1 reflects this search only and not an earlier success.
            Remote_sql_server_connection = false;
            // Servers are tried in list order (Main, Backup 1, Backup 2), and the first that opens
            // becomes Database_api.
            foreach (var item in Sql_server_dns_list)
                if (Check_sql_connection(item.Dns_path, item.User_name, item.Password, item.Port))
                {
                    // The catalog set here from Local_sql_server_path is overwritten a few lines
                    // below.
                    Database_api = new SqlAPI()
                    {
                        Database_path = item.Dns_path + item.Port,
                        Database_username = item.User_name,
                        Database_password = item.Password,
                        Database_initial_catalog = Local_sql_server_path.Default_db
                    };
                    Remote_sql_server_connection = true;
                    break;
                }
            // This runs even when no server answered, so the earlier Database_api instance is
            // switched to the tests catalog too.
            Database_api.Database_initial_catalog = GlobalVariables.SQL_SERVER_ROBOTESTS;
            // Remote_sql_server_connection is reset before the search, so -1 comes back whenever no
            // server answers now; the result is the last [Test Id] plus one, e.g. 41 gives 42.
            return Remote_sql_server_connection ? Database_api.Get_last_column_value(GlobalVariables.SQL_SERVER_TABLE_NAME_TEST_TYPES, "[Test Id]") + 1 : -1;
        }

        #endregion  SQL

        /// <summary>
        /// Get mail configurations.
        /// </summary>
        /// <param name="data_table">The data table.</param>
        public static void Get_mail_configurations(DataTable data_table)
        {
            // The list is replaced on each call. There is no try, so a bad cast here propagates to
            // the caller.
            Mails_configuration = new List<GlobalVariables.MailConfigurationType>();
            foreach (DataRow row in data_table.Rows)
            {
                var _mail_configuration = new GlobalVariables.MailConfigurationType();
                // Each column is checked for existence before its null test, so a table lacking a
                // column leaves that field at its default instead of throwing.
                if (data_table.Columns.Contains("Application Type") && !row["Application Type"].Equals(DBNull.Value)) _mail_configuration.Application_type = row["Application Type"].ToString();
                if (data_table.Columns.Contains("Feedback Type") && !row["Feedback Type"].Equals(DBNull.Value)) _mail_configuration.Feedback_type = (GlobalVariables.MailFeedbackType)row["Feedback Type"];
                if (data_table.Columns.Contains("Source Mail") && !row["Source Mail"].Equals(DBNull.Value)) _mail_configuration.Source_mail = row["Source Mail"].ToString();
                if (data_table.Columns.Contains("Password") && !row["Password"].Equals(DBNull.Value)) _mail_configuration.Password = row["Password"].ToString();
                // Port and Max Size unbox directly to int, so a column of another numeric type
                // throws.
                if (data_table.Columns.Contains("Port") && !row["Port"].Equals(DBNull.Value)) _mail_configuration.Port = (int)row["Port"];
                if (data_table.Columns.Contains("Smtp") && !row["Smtp"].Equals(DBNull.Value)) _mail_configuration.Smtp = row["Smtp"].ToString();
                // Addresses are split on commas without trimming, so "a@x, b@y" gives a second
                // entry of " b@y" with a leading space.
                if (data_table.Columns.Contains("Mail Adresses") && !row["Mail Adresses"].Equals(DBNull.Value)) _mail_configuration.Mail_adresses = new List<string>(row["Mail Adresses"].ToString().Split(','));
                if (data_table.Columns.Contains("Max Size") && !row["Max Size"].Equals(DBNull.Value)) _mail_configuration.Max_size = (int)row["Max Size"];
                Mails_configuration.Add(_mail_configuration);
            }
        }

        /// <summary>
        /// Sends a notification to whoever listens.
        /// </summary>
        /// <param name="message">The notification text.</param>
        public static void Send_notifications(string message)
        {
            // With no subscribers the message is dropped. Handlers run synchronously on the
            // caller's thread, so an exception in a handler reaches the caller.
            Notification_event?.Invoke(message);
        }

        /// <summary>
        /// Logs an exception to standard error.
        /// </summary>
        /// <param name="ex">The exception.</param>
        /// <param name="method_name">The method it was caught in.</param>
        /// <param name="error_code">The error code.</param>
        /// <param name="description">What was being done.</param>
        public static void Catch_exception(Exception ex, string method_name = "", int error_code = 0, string description = "")
        {
            // Only the exception message is written, with no stack trace. The format is "name
            // (code) description: message", so an empty description gives "Get_selected_language
            // (0) : text".
            Console.Error.WriteLine(method_name + " (" + error_code + ") " + description + ": " + ex.Message);
        }

        #endregion

        #region Internationalization

        /// <summary>
        /// Load default content in relevant Dictonaries.
        /// </summary>
        public static void Load_default_app_translations()
        {
            var json_app_translations = Properties.Settings.Default.Traslation_jason;

            // Created only when missing, so entries that are already loaded survive this call.
            if (GlobalVariables.Languages_dictionary == null)
                GlobalVariables.Languages_dictionary = new Dictionary<GlobalVariables.TranslationRowType, string>();
        }

        /// <summary>
        /// Send new translation key to processing.
        /// </summary>
        /// <param name="translation_row">The new translation row.</param>
        public static void Add_language_key(GlobalVariables.TranslationRowType translation_row)
        {
            // Locks the list itself, the same object the background thread locks while draining
            // it.
            lock (GlobalVariables.New_translation_keys)
                GlobalVariables.New_translation_keys.Add(translation_row);
            // An AutoResetEvent merges several Sets made before a wait into one wake-up. No key is
            // lost, because the thread drains the whole list each time it wakes.
            Robot_background_thread_pause_event.Set();
        }

        /// <summary>
        /// Get selected language from database.
        /// </summary>
        /// <param name="selected_language">The language to load.</param>
        public static void Get_selected_language(GlobalVariables.LanguagesType selected_language)
        {
            try
            {
                // The language name from the enum goes straight into the column list. The table
                // name is fully qualified, so the current initial catalog does not matter here.
                var translation_Table = Database_api.Send_query("SELECT [English],[" + selected_language.ToString() + "],[Controller Name],[Max Characters],[Index] FROM" +
                     "[SW_ROBOTOOLS].[dbo].[Translations]");
                // If either column is missing, the existing dictionary is left untouched.
                if (translation_Table.Columns.Contains("English") && translation_Table.Columns.Contains(selected_language.ToString()))
                {
                    // Replaced only once the columns are confirmed, so a failure later in the loop
                    // leaves a partly filled dictionary.
                    GlobalVariables.Languages_dictionary = new Dictionary<GlobalVariables.TranslationRowType, string>();
                    foreach (DataRow row in translation_Table.Rows)
                    {
                        // An empty translation falls back to the English text. DBNull's ToString
                        // is empty, so a null translation also falls back.
                        var translation_raw_value = row[selected_language.ToString()].ToString() != string.Empty ? row[selected_language.ToString()].ToString() : row["English"].ToString();
                        var en_raw_value = row["English"].ToString();
                        var control_name = row["Controller Name"].ToString();
                        // A null Max Characters becomes -1; Index has no null check and a null
                        // there throws, which the catch reports and leaves a partly filled
                        // dictionary.
                        var max_characters = row["Max Characters"] != DBNull.Value ? (int)row["Max Characters"] : -1;
                        var index = (int)row["Index"];
                        var translation_row = new GlobalVariables.TranslationRowType(en_raw_value, control_name, max_characters, index);
                        // The first row for a key wins and later rows that compare equal under
                        // TranslationRowType's equality are ignored.
                        if (!GlobalVariables.Languages_dictionary.ContainsKey(translation_row))
                        {
                            GlobalVariables.Languages_dictionary.Add(translation_row, translation_raw_value);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Send_notifications("There is a problem with SQL data.");
                Catch_exception(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Insert new transation from code into database.
        /// </summary>
        /// <param name="new_translation_key">New translation key as text.</param>
        private static void Insert_new_traslations(GlobalVariables.TranslationRowType new_translation_key)
        {
            // A key is skipped when it is already in the dictionary or when its Translation text
            // already appears as a value.
            if (!GlobalVariables.Languages_dictionary.ContainsKey(new_translation_key))
            {
                if (!GlobalVariables.Languages_dictionary.ContainsValue(new_translation_key.Translation))
                {
                    try
                    {
                        // Sets the catalog on the shared Database_api, and the change stays for
                        // any later user of it.
                        Database_api.Database_initial_catalog = GlobalVariables.SQL_SERVER_ROBOTOOLS;
                        // Only the English text, Max Characters and Controller Name are written,
                        // so other language columns start empty in the table.
                        Database_api.Add_row("Translations", new string[] { GlobalVariables.LanguagesType.English.ToString(), "Max Characters", "Controller Name" }, new string[] { new_translation_key.Translation, new_translation_key.Max_characters.ToString(), new_translation_key.Control_name });
                        // Stored with an empty value. Because of the ContainsValue test above, any
                        // later key whose Translation is empty is then skipped.
                        GlobalVariables.Languages_dictionary.Add(new_translation_key, "");
                    }
                    catch (Exception ex)
                    {
                        // The key is neither added to the dictionary nor queued again, so it is
                        // lost until Add_language_key is called with it again.
                        Send_notifications("There is a problem with SQL data.");
                        Catch_exception(ex, MethodBase.GetCurrentMethod().Name);
                    }
                }
            }
        }

        #endregion Internationalization

        #region Background Thread

        /// <summary>
        /// Starts the background thread that writes new translation keys.
        /// </summary>
        public static void Start_background_thread()
        {
            // IsBackground lets the process exit without waiting for this loop. Each call starts
            // another thread sharing the same event and queue.
            new Thread(Background_thread) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Waits to be woken, then hands each queued translation key to the database.
        /// </summary>
        private static void Background_thread()
        {
            while (true)
            {
                // Blocks until Add_language_key signals. Keys queued before this thread starts are
                // picked up at the first signal.
                Robot_background_thread_pause_event.WaitOne();
                GlobalVariables.TranslationRowType[] new_translation_keys;
                lock (GlobalVariables.New_translation_keys)
                {
                    // Copying and clearing under the lock lets the database writes run outside it,
                    // so callers of Add_language_key are not held up by them.
                    new_translation_keys = GlobalVariables.New_translation_keys.ToArray();
                    GlobalVariables.New_translation_keys.Clear();
                }
                foreach (var new_translation_key in new_translation_keys)
                    Insert_new_traslations(new_translation_key);
            }
        }

        #endregion Background Thread
    }
}
