/*
 * Tests the Manager methods that turn data tables into GlobalVariables lists, the notification on
 * a bad row, the mail settings and the default translations. Tables are built in memory with the
 * column names Manager reads. Parallel runs are switched off for the assembly because these tests
 * and ManagerSqlTests share static Manager and GlobalVariables state.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using Server;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Server.Tests
{
    public class ManagerTests
    {
        #region Helpers

        /// <summary>
        /// The Debug Type column's type is a parameter. An int column gives good rows, and a string
        /// column can hold text that fails to convert.
        /// </summary>
        private static DataTable Debug_info_table(Type debug_type_column)
        {
            var data_table = new DataTable();
            data_table.Columns.Add("product family id", typeof(int));
            data_table.Columns.Add("Debug Type", debug_type_column);
            data_table.Columns.Add("Debug Name");
            data_table.Columns.Add("Row Prefix");
            data_table.Columns.Add("Debug Row Number", typeof(int));
            data_table.Columns.Add("Debug Row Param Count", typeof(int));
            data_table.Columns.Add("Debug String");
            data_table.Columns.Add("Debug Group Name");
            // Adds the columns Param 1 to Param 4.
            for (int i = 1; i <= 4; i++)
                data_table.Columns.Add("Param " + i);
            return data_table;
        }

        private static DataTable Robot_user_messages_table(Type message_id_column)
        {
            var data_table = new DataTable();
            data_table.Columns.Add("Message Type", typeof(int));
            data_table.Columns.Add("Robot Type", typeof(int));
            data_table.Columns.Add("Message Id", message_id_column);
            data_table.Columns.Add("Message");
            return data_table;
        }

        /// <summary>
        /// Subscribes, runs the action and waits up to ten seconds for a message, which may come
        /// from another thread. It unsubscribes in finally so the handler never outlives the call.
        /// Returns null if nothing arrives.
        /// </summary>
        internal static string Notification_of(Action load)
        {
            string notification = null;
            Action<string> handler = message => notification = message;
            Manager.Notification_event += handler;
            try
            {
                load();
                SpinWait.SpinUntil(() => notification != null, 10000);
            }
            finally
            {
                Manager.Notification_event -= handler;
            }
            return notification;
        }

        #endregion

        [Fact]
        public void Debug_info_table_counts_rows_per_debug_type_marks_repeated_names_and_stops_at_the_first_null_param()
        {
            var data_table = Debug_info_table(typeof(int));
            data_table.Rows.Add(1, 7, "Wire", "w:", 1, 2, "wire", "Sensors", "Left", "Left", DBNull.Value, "Lost");
            data_table.Rows.Add(1, 7, "Wire", "w:", 2, 1, "wire", "Sensors", "Right", DBNull.Value, DBNull.Value, DBNull.Value);
            data_table.Rows.Add(2, 8, "Battery", "b:", 1, 1, "battery", "Power", "Volt", DBNull.Value, DBNull.Value, DBNull.Value);

            Manager.Insert_debug_info_table_to_list(data_table);

            // Debug types 7, 7 and 8 give counts 2, 2 and 1: each row carries the number of rows
            // that share its debug type.
            Assert.Equal(new[] { 2, 2, 1 }, GlobalVariables.Debug_info_Table.Select(debug_info => debug_info.Debug_row_count));
            var first_row = GlobalVariables.Debug_info_Table[0];
            Assert.Equal(GlobalVariables.RobotType.RS_robot, first_row.Robot_type);
            // Param 3 is null, so reading stops there and the later "Lost" is not read.
            Assert.Equal(new[] { "Left", "Left" }, first_row.Debug_data.Select(param => param.Name));
            // Only the second "Left" is marked as repeated; the first stays unmarked.
            Assert.Equal(new[] { false, true }, first_row.Debug_data.Select(param => param.Is_duplicated));
        }

        [Fact]
        public void Robot_user_messages_table_fills_the_list()
        {
            var data_table = Robot_user_messages_table(typeof(int));
            data_table.Rows.Add(1, 2, 5, "Blade stuck");

            Manager.Insert_robot_user_messages_table_to_list(data_table);

            var message = Assert.Single(GlobalVariables.Robot_user_messages);
            // The test expects Message Type 1 to map to System_failure and Robot Type 2 to
            // RC_robot.
            Assert.Equal(GlobalVariables.RobotMessageType.System_failure, message.Message_type);
            Assert.Equal(GlobalVariables.RobotType.RC_robot, message.Robot_type);
            Assert.Equal(5, message.Message_id);
            Assert.Equal("Blade stuck", message.Message);
        }

        [Fact]
        public void A_bad_row_notifies_and_marks_the_network_connection_down()
        {
            // String columns let "seven" and "five" sit where numbers are expected, so converting
            // them fails.
            var debug_info_table = Debug_info_table(typeof(string));
            debug_info_table.Rows.Add(1, "seven", "Wire", "w:", 1, 1, "wire", "Sensors", "Left", DBNull.Value, DBNull.Value, DBNull.Value);
            var robot_user_messages_table = Robot_user_messages_table(typeof(string));
            robot_user_messages_table.Rows.Add(1, 2, "five", "Blade stuck");

            // Set true before each load, so the false afterwards shows the bad row cleared it.
            Manager.Network_connection = true;
            Assert.Equal("There is a problem with SQL data.", Notification_of(() => Manager.Insert_debug_info_table_to_list(debug_info_table)));
            Assert.False(Manager.Network_connection);

            Manager.Network_connection = true;
            Assert.Equal("There is a problem with SQL data.", Notification_of(() => Manager.Insert_robot_user_messages_table_to_list(robot_user_messages_table)));
            Assert.False(Manager.Network_connection);
        }

        [Fact]
        public void Mail_configurations_keep_defaults_for_missing_columns_and_split_addresses_on_commas()
        {
            var data_table = new DataTable();
            data_table.Columns.Add("Source Mail");
            data_table.Columns.Add("Mail Adresses");
            // Only two columns are given, so Port and Feedback_type must keep their defaults of 0
            // and None.
            data_table.Rows.Add("robot@example.com", "a@example.com,b@example.com");

            Manager.Get_mail_configurations(data_table);

            var mail_configuration = Assert.Single(Manager.Mails_configuration);
            Assert.Equal("robot@example.com", mail_configuration.Source_mail);
            Assert.Equal(new[] { "a@example.com", "b@example.com" }, mail_configuration.Mail_adresses);
            Assert.Equal(0, mail_configuration.Port);
            Assert.Equal(GlobalVariables.MailFeedbackType.None, mail_configuration.Feedback_type);
        }

        [Fact]
        public void Default_translations_make_the_dictionary_when_missing_and_keep_it_when_present()
        {
            // Starts from null so the first load must create the dictionary.
            GlobalVariables.Languages_dictionary = null;

            Manager.Load_default_app_translations();
            var languages_dictionary = GlobalVariables.Languages_dictionary;
            Assert.NotNull(languages_dictionary);
            languages_dictionary.Add(new GlobalVariables.TranslationRowType("Start", "start_button", 10), "Start");
            Manager.Load_default_app_translations();

            Assert.Same(languages_dictionary, GlobalVariables.Languages_dictionary);
            // A second load keeps both the same instance and the entry added to it.
            Assert.Single(languages_dictionary);
        }
    }
}
