using System;
using System.Collections.Generic;
using System.Threading;
using Server;
using Server.API;
using SqlServerStandIn;

namespace Example
{
    /// <summary>
    /// Plays a desktop tool that calls the back end, against the SQL Server stand-in on this machine.
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            // SqlAPI builds every connection through this static factory, so it must be set before
            // the first query.
            SqlAPI.Provider_factory = SqlServerStandInFactory.Instance;
            Manager.Sql_server_dns_list = new List<GlobalVariables.SqlParamType>
            {
                new GlobalVariables.SqlParamType("localhost", "This machine", GlobalVariables.SQL_CLIENT_USERNAME, GlobalVariables.SQL_CLIENT_PASSWORD, "\\STAND_IN,5432", GlobalVariables.SQL_SERVER_ROBOTOOLS)
            };
            Manager.Notification_event += message => Console.WriteLine("Notification: " + message);

            Manager.Load_default_app_translations();
            Console.WriteLine("Next test id: " + Manager.Get_last_test_id());

            Manager.Start_background_thread();
            Manager.Add_language_key(new GlobalVariables.TranslationRowType("Hello", "hello_label", 20));
            // Gives up after ten seconds and ignores the result, so the program goes on even if
            // the dictionary stays empty.
            SpinWait.SpinUntil(() => GlobalVariables.Languages_dictionary.Count > 0, 10000);

            // Parsing ignores case, so "german" works; an unknown name throws.
            var selected_language = args.Length > 0 ? Enum.Parse<GlobalVariables.LanguagesType>(args[0], true) : GlobalVariables.LanguagesType.English;
            Manager.Get_selected_language(selected_language);
            Console.WriteLine(selected_language + " dictionary:");
            foreach (var translation in GlobalVariables.Languages_dictionary)
                Console.WriteLine("  " + translation.Key.Control_name + " (" + translation.Key.Translation + "): " + translation.Value);
        }
    }
}
