/*
 * Gathers the server's shared constants, static state and data types: the byte layout of API
 * packets, local folders, SQL, HTTP and FTP locations, database table and column names, and
 * classes that mirror the four test tables, where TestType owns a list of TestCommandType and each
 * command owns TestResultType entries and one TestDeviceType. Most static collections are declared
 * without a value and stay null until other code assigns them. OutgoingPacketsQueue is the class
 * with real behavior: producers call Enqueue, and a consumer calls Index_get_by_priority and then
 * Dequeue, each call taking a shared Mutex on its own.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;

namespace Server
{
    public static partial class GlobalVariables
    {
        /// <summary>
        /// API MESSAGES DEFINE
        /// </summary>
        public const int API_MSG_PREAMBLE = 0xaa;

        /// <summary>
        /// Byte offsets into a packet. Offsets 0 to 5 are the same for every message; the INDEX
        /// constants from offset 6 on depend on the message type, which is why three of them share
        /// the value 6.
        /// </summary>
        public const int COM_PACKET_INDEX_START_BYTE = 0;
        public const int COM_PACKET_INDEX_MESSAGE_SIZE = 1;
        public const int COM_PACKET_INDEX_MESSAGE_TYPE = 2;
        public const int COM_PACKET_INDEX_MESSAGE_ID = 3;
        public const int COM_PACKET_INDEX_INDICATION_1 = 4;
        public const int COM_PACKET_INDEX_INDICATION_2 = 5;
        /// <summary>
        /// For an A2D message the number of readings sits at offset 6, one byte before the readings
        /// themselves start at offset 7.
        /// </summary>
        public const int API_MSG_TYPE_A2D_INDEX_A2D_READING_NUMBER = 6;
        public const int API_MSG_TYPE_A2D_INDEX_A2D_READINGS = 7;
        public const int API_MSG_TYPE_BIT_INDEX_BIT_RESULT = 6;
        public const int API_MSG_TYPE_EEPROM_PARAM_GET_INDEX_PARAM_VALUE = 6;
        /// <summary>
        /// These API_MSG_TYPE constants without INDEX in their name are not listed in numeric order
        /// (ROBOT_CONFIGURATION, at 15, comes last), so check for a clash by value, not by
        /// position, before adding one.
        /// </summary>
        public const int API_MSG_TYPE_REAL_TIME_GRAPH = 7;
        public const int API_MSG_TYPE_DEBUG_STR = 9;
        public const int API_MSG_TYPE_DEBUG_DATA = 10;
        public const int API_MSG_TYPE_UART = 30;
        public const int API_MSG_TYPE_MOBILE_APPLICATION = 31;
        public const int API_MSG_TYPE_BLUETOOTH = 32;
        public const int API_MSG_TYPE_ROBOT_CONFIGURATION = 15;

        /********************************/
        public const int OLD_BIT_TEST_SIZE = 8;


        /********* Communication Connector defines **********/
        public const byte COMMUNICATION_CONNECTOR_KEEP_ALIVE_TIME = 60;/*  60 Seconds*/

        /******************* Models *******************/
        public static List<UserSettingType> User_settings_dictionary;

        /******************* Telemetry Data *******************/
        public static Dictionary<string, int> Telemetry_data_dictionary;

        /******************* Eeprom Data *******************/
        public static Dictionary<string, int> Eeprom_string_dictionary;

        /******************* Analog Data *******************/
        public static Dictionary<string, int> Analog_data_dictionary;

        /******************* Eeprom Parameters Data *******************/
        public static List<APIEepromParameterType> Eeprom_param_values;

        /******************* Settings *******************/
        public static bool Received_all_robot_settings;
        public static int Number_of_eeproms_in_robot;
        public const int MAX_PORTS_SETTING_TO_SAVE = 5;
        /// <summary>
        /// Starts null. ServerSettingsInfo has no constructor, so even a freshly created instance
        /// has a null Last_used_com_ports list until something assigns it.
        /// </summary>
        public static ServerSettingsInfo Server_settings;

        /******************* Info *******************/
        public static List<RobotUserMessageType> Robot_user_messages;

        /******************* Debug Mode *******************/
        public static List<DebugInfoType> Debug_info_Table;
        public const int DEBUG_MAX_PARAM = 150;
        public const string DEBUG_SAVED_USER_SELECTED_NAME = "User Selection";
        public const string DEBUG_SAVED_TIME_STAMP_NAME = "Time Stamp";
        /// <summary>
        /// Unlike most collections in this class, this list is created here with three entries,
        /// each ending in a carriage return and line feed that are part of the text itself. It is a
        /// mutable static list, not readonly, so any code can add to it.
        /// </summary>
        public static List<string> DebugStringsMessages = new List<string>()
        {
            "debug wire:\r\n",
            "battery cell volt fix\r\n",
            "debug battery & charge:\r\n",
        };

        /// <summary>
        /// readonly only stops the array reference from being replaced; its elements can still be
        /// assigned. Six names, so valid indexes run from 0 ("None") to 5.
        /// </summary>
        public static readonly string[] Operation_stop_reason_type_name = { "None", "No Start", "Operation Stop", "Operation Halt", "Go To DS", "Charge Problem" };
        /// <summary>
        /// Seven names in the same order as the Zones enum, so (int)Zones.SEPARATED_B, which is 2,
        /// gives "Separated B"; the length equals ZONE_ALL_ZONE_NUMBER.
        /// </summary>
        public static readonly string[] Zone_name = { "Zone Main", "Separated A", "Separated B", "SubZone 1", "SubZone 2", "SubZone 3", "SubZone 4" };
        /// <summary>
        /// Fourteen names: indexes 0 to 2 are the three DS markers and 3 to 12 the ten misc
        /// markers, which is MARKER_NUMBER = 13 entries, and index 13, equal to MARKER_NUMBER
        /// itself, is the extra "None" entry.
        /// </summary>
        public static readonly string[] marker_name = { "DS Zone Main", "DS Zone A", "DS Zone B", "Misc 1", "Misc 2", "Misc 3", "Misc 4", "Misc 5", "Misc 6", "Misc 7", "Misc 8", "Misc 9", "Misc 10", "None" };
        public const int WIRE_STATE_ALL_INSIDE = 0;
        public const int WIRE_STATE_LEFT = 1;
        public const int WIRE_STATE_RIGHT = 2;
        public const int WIRE_STATE_ALL_OUTSIDE = 3;
        /// <summary>
        /// These two use their own 0/1 numbering, separate from the wire states above, so
        /// WIRE_STATE_LEFT (1) is not equal to ROBOT_DEFINE_LEFT (0) and the two sets cannot be
        /// used for each other.
        /// </summary>
        public const int ROBOT_DEFINE_LEFT = 0;
        public const int ROBOT_DEFINE_RIGHT = 1;

        /// <summary>
        /// Puts RobotType's members and DeviceType's non-robot members into one list. The robot
        /// entries keep RobotType's numbers (None 0 up to Rk_Robot 4), but the others shift: Ate is
        /// 5 here and 1 in DeviceType, so casting a number from one enum to the other gives a
        /// different member for non-robots. Rk_Robot is also spelled differently from
        /// RobotType.RK_robot, so a case-sensitive Enum.Parse by name fails for that member.
        /// </summary>
        public enum AllDevices
        {
            None,
            RS_robot,
            RC_robot,
            RX_robot,
            Rk_Robot,
            Ate,
            Docking_station,
            Mulitimeter,
            Gsm
        }

        /*   Server Bacground */
        public enum BackgroundThreadState
        {
            /// <summary>
            /// Start is 0 and each later member adds one, so Finish is 10, the largest value.
            /// </summary>
            Start,
            Search_robot_configuration,
            Get_settings,
            Renew_network_connection,
            Insert_new_traslations,
            Download_files,
            Download_files_tamlates,
            Download_loacl_db,
            Download_stm_files,
            Save_debug_param,
            Finish
        };

        #region Translations

        /* 0 - English
         * 1 - German
         * 2 - Dutch
         * 3 - French
         * 4 - Swedish
         * 5 - Norwegian
         * 6 - Danish
         * 7 - Italian */

        public class TranslationRowType
        {
            /// <summary>
            /// One translatable text with the control it belongs to and a character limit.
            /// Max_characters is only stored; nothing in this class shortens Translation to fit it.
            /// </summary>
            public int Index { get; set; }
            public string Translation { get; set; }
            public string Control_name { get; set; }
            public int Max_characters { get; set; }

            /// <summary>
            /// Index defaults to -1 when the caller leaves it out, so -1 marks a row built without
            /// an index.
            /// </summary>
            public TranslationRowType(string translation, string control_name, int max_characters, int index = -1)
            {
                Index = index;
                Translation = translation;
                Control_name = control_name;
                Max_characters = max_characters;
            }
        }

        /// <summary>
        /// Keyed by TranslationRowType, which overrides neither Equals nor GetHashCode, so the
        /// dictionary matches keys by reference: a lookup succeeds only with the same instance that
        /// was added, and two rows with identical fields are two separate keys.
        /// </summary>
        public static Dictionary<TranslationRowType, string> Languages_dictionary;

        public enum LanguagesType
        {
            English,
            German,
            Dutch,
            French,
            Swedish,
            Norwegian,
            Danish,
            Italian
        }

        /// <summary>
        /// An enum field defaults to 0, so this reads as English until something assigns it.
        /// </summary>
        public static LanguagesType Selected_language;

        /// <summary>
        /// Created empty here, unlike most collections in this class, so code can add to it without
        /// first checking for null.
        /// </summary>
        public static List<TranslationRowType> New_translation_keys = new List<TranslationRowType>();

        #endregion

        #region HTTP && FTP

        /// <summary>
        /// Groups an address, a message and a user name and password for an HTTP call. The
        /// constructor copies the four arguments into public fields that can still be changed
        /// later.
        /// </summary>
        public class HttpParamType
        {
            public string Dns_path;
            public string Message;
            public string User_name;
            public string Password;

            public HttpParamType(string dns_path, string message, string user_name, string password)
            {
                Dns_path = dns_path;
                Message = message;
                User_name = user_name;
                Password = password;
            }
        }

        /// <summary>
        /// No_connection is 0, so a ConnectionType field that was never set reads as No_connection.
        /// </summary>
        public enum ConnectionType
        {
            No_connection,
            Serial_port,
            Ble,
            Http_client
        }

        /// <summary>
        /// Same four fields and constructor as HttpParamType, but a separate class, so one cannot
        /// be passed where the other is expected.
        /// </summary>
        public class FtpParamType
        {
            public string Dns_path;
            public string Message;
            public string User_name;
            public string Password;

            public FtpParamType(string dns_path, string message, string user_name, string password)
            {
                Dns_path = dns_path;
                Message = message;
                User_name = user_name;
                Password = password;
            }
        }

        /// <summary>
        /// Adds Port and Default_db to the same four fields; the constructor's default_catalog
        /// argument is the value stored in Default_db.
        /// </summary>
        public class SqlParamType
        {
            public string Dns_path;
            public string Message;
            public string User_name;
            public string Password;
            public string Port;
            public string Default_db;

            public SqlParamType(string dns_path, string message, string user_name, string password, string port, string default_catalog)
            {
                this.Dns_path = dns_path;
                this.Message = message;
                this.User_name = user_name;
                this.Password = password;
                this.Port = port;
                this.Default_db = default_catalog;
            }
        }

        /* Zone & program defines */
        public const int ACTIVE_ZONE_NOT_SET_INDEX = 3;
        /// <summary>
        /// 255 is the largest value one byte can hold and 65535 the largest for two unsigned bytes,
        /// so these not-set markers sit at the top of their ranges and never equal 0.
        /// </summary>
        public const int ACTIVE_ZONE_NOT_SET_VALUE = 255;
        public const int PRGORAM_MOW_DEPARTURE_TIME_NOT_SET = 65535;

        /* all local folders */
        public const string ROBOTOOLS_LOCAL_FOLDER = @"C:\RenbeLio\Robotools\Project\Files\";
        /// <summary>
        /// The project root folders end in a backslash, and so do the folder names that follow, so
        /// a full path is built by plain concatenation of a root, a folder name and a file name.
        /// </summary>
        public const string ROBOTESTS_LOCAL_FOLDER = @"C:\RenbeLio\Robotests\Project\Files\";
        public const string RNDTOOLS_LOCAL_FOLDER = @"C:\RenbeLio\RndTools\Project\Files\";
        public const string SETTINGS_FOLDER_NAME = @"Robot Settings\";
        public const string COMPANY_SETTING = @"Company Settings\";
        public const string SOFTWARE_VERSIONS_FOLDER_NAME = @"Software Versions\";
        public const string TESTS_IMAGES_FOLDER_NAME = @"Test Images\";
        public const string BUTTONS_ICON_FOLDER_NAME = @"Buttons Icon\";
        public const string DEBUG_FILES_FOLDER_NAME = @"Debug Files\";
        public const string TEMP_FOLDER_NAME = @"Temp\";
        public const string LOGS_FOLDER_NAME = @"Logs\";
        public const string LOCAL_DB_FOLDER_NAME = @"Local DB\";
        public const string USER_SETTINGS_FOLDER_NAME = @"User Settings\";
        public const string SOFTWARE_PROGRAMER_FOLDER = @"C:\RenbeLio\STM Software Programmer\";
        /// <summary>
        /// These local database paths do not end in a backslash, unlike the roots and folder names
        /// above, so a separator has to be added before a file name is appended.
        /// </summary>
        public const string LOCAL_ROBOTOOLS_SQL_SERVER_PATH = @"C:\RenbeLio\Robotools\Project\Files\Local DB";
        public const string LOCAL_ROBOTESTS_SQL_SERVER_PATH = @"C:\RenbeLio\Robotests\Project\Files\Local DB";
        public const string LOCAL_RNDTOOLS_SQL_SERVER_PATH = @"C:\RenbeLio\RndTools\Project\Files\Local DB";

        /* SQL DB & TABLES NAMES */
        public const string SQL_SERVER_DNS_MAIN = "sql-main.example";
        /// <summary>
        /// A main server name followed by two backups; the HTTP and FTP address groups further down
        /// follow the same main-plus-two-backups pattern.
        /// </summary>
        public const string SQL_SERVER_DNS_BACKUP1 = "sql-backup1.example";
        public const string SQL_SERVER_DNS_BACKUP2 = "sql-backup2.example";
        public const string SQL_SERVER_PORT = "\\DMZ-SQL,1010";
        public const string SQL_CLIENT_USERNAME = "RoboTools";
        public const string SQL_CLIENT_PASSWORD = "<SQL_PASSWORD>";
        /// <summary>
        /// Database names. None of them contains spaces, so none needs brackets in SQL text.
        /// </summary>
        public const string SQL_SERVER_PRODUCT_LINE_DATABASE = "SW_PRODUCT_LINE";
        public const string SQL_SERVER_SMART_BITS = "SW_ROBOT_BIT_TESTS";
        public const string SQL_SERVER_ROBOTOOLS = "SW_ROBOTOOLS";
        public const string SQL_SERVER_ROBOTESTS = "SW_ROBOTESTS";
        public const string SQL_SERVER_RNDTOOLS = "SW_RNDTOOLS";
        /// <summary>
        /// Table names that contain spaces carry their own square brackets, as T-SQL requires for
        /// such identifiers, so they can be placed into query text as they are; Model has no space
        /// and is left bare.
        /// </summary>
        public const string SQL_SERVER_TABLE_NAME_MODEL = "Model";
        public const string SQL_SERVER_TABLE_NAME_SOFTWARE_VERSIONS = "[Software Versions]";
        public const string SQL_SERVER_TABLE_NAME_TEST_INPUT_PARAM = "[Test Input Param]";
        public const string SQL_SERVER_TABLE_NAME_TEST_OUTPUT_PARAM = "[Test Output Param]";
        public const string SQL_SERVER_TABLE_NAME_OUTPUT_PARAM_NAME = "[Output Param Name]";
        public const string SQL_SERVER_TABLE_NAME_TEST_ERROR_MESSAGES = "[Tests Error Messages]";
        public const string SQL_SERVER_TABLE_NAME_TEST_COMMANDS = "[Test Commands]";
        public const string SQL_SERVER_TABLE_NAME_TEST_TYPES = "[Test Types]";
        public const string SQL_SERVER_TABLE_NAME_TEST_RESULTS = "[Test Results]";
        public const string SQL_SERVER_TABLE_NAME_TEST_DEVICES = "[Test Devices]";
        public const string SQL_SERVER_TABLE_NAME_DEBUG_PARAMETERS = "[Debug Parameters]";
        public const string SQL_SERVER_TABLE_NAME_ROBOT_MESSAGES = "[Robot Messages]";
        public const string SQL_SERVER_TABLE_NAME_MAIL_CONFIGURATION = "[Mail Configuration]";

        /* Test Types table columns */
        public const string SQL_SERVER_TEST_TYPE_TABLE_COLUMN_TEST_ID = "Test ID";
        /// <summary>
        /// Column names of the test types table. They contain spaces but carry no brackets, unlike
        /// the Test Results and Test Devices column names further down, so SQL text built from them
        /// has to add the quoting itself.
        /// </summary>
        public const string SQL_SERVER_TEST_TYPE_TABLE_COLUMN_TEST_NAME = "Test Name";
        public const string SQL_SERVER_TEST_TYPE_TABLE_COLUMN_ROBOT_TYPE = "Robot Type";
        public const string SQL_SERVER_TEST_TYPE_TABLE_COLUMN_ROBOT_CONFIGURATION = "Robot Configuration";
        public const string SQL_SERVER_TEST_TYPE_TABLE_COLUMN_SOFTWARE_RELEASE_ID = "Software Release ID";
        public const string SQL_SERVER_TEST_TYPE_TABLE_COLUMN_SOFTWARE_TEST_ID = "Software Test ID";
        public const string SQL_SERVER_TEST_TYPE_TABLE_COLUMN_MAINBOARD_ID = "Mainboard ID";
        public const string SQL_SERVER_TEST_TYPE_TABLE_COLUMN_API_VERSION_ID = "API version ID";
        public const string SQL_SERVER_TEST_TYPE_TABLE_COLUMN_BUTTON_TEXT = "Button Text";
        public const string SQL_SERVER_TEST_TYPE_TABLE_COLUMN_BUTTON_IMAGE_PATH = "Button Image Path";
        public const string SQL_SERVER_TEST_TYPE_TABLE_COLUMN_SHOW_IN_TESTS = "Show In Tests";
        public const string SQL_SERVER_TEST_TYPE_TABLE_COLUMN_SHOW_IN_CALIBRATIONS = "Show In Calibrations";
        public const string SQL_SERVER_TEST_TYPE_TABLE_COLUMN_SHOW_IN_BIT_TESTS = "Show In Bit Tests";
        public const string SQL_SERVER_TEST_TYPE_TABLE_COLUMN_SHOW_IN_BIT_CALIBRATIONS = "Show In Bit Calibration";
        public const string SQL_SERVER_TEST_TYPE_TABLE_COLUMN_TEST_IMAGE_PATH = "Test Image Path";
        public const string SQL_SERVER_TEST_TYPE_TABLE_COLUMN_TEST_MESSAGE = "Test Message";
        public const string SQL_SERVER_TEST_TYPE_TABLE_COLUMN_SHOW_ON_DEBUG_MODE = "Show On Debug Mode";
        public const string SQL_SERVER_TEST_TYPE_TABLE_COLUMN_REQUIRED_LOOPS = "Required Loops";
        public const string SQL_SERVER_TEST_TYPE_TABLE_COLUMN_REQUIRED_TIME = "Required Time";
        public const string SQL_SERVER_TEST_TYPE_TABLE_COLUMN_SHOW_ON_BETA_VERSION = "Show On Beta Version";
        public const string SQL_SERVER_TEST_TYPE_TABLE_COLUMN_SHOW_ON_RELEASE_VERSION = "Show On Release Version";
        public const string SQL_SERVER_TEST_TYPE_TABLE_COLUMN_SHOW_ON_DEV_VERSION = "Show On Dev Version";

        /* Test Commands table columns */
        public const string SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_TEST_ID = "Test Id";
        /// <summary>
        /// Same unbracketed style as the test types columns. The test id column here is spelled
        /// "Test Id", which differs in letter case from the "Test ID" column of the test types
        /// table.
        /// </summary>
        public const string SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_COMMAND_ID = "Command Id";
        public const string SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_LOOP_ID = "Loop Id";
        public const string SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_COMMAND_FUNCTION_ID = "Command Function Id";
        public const string SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_COMMAND_NAME = "Command Name";
        public const string SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_API_MESSAGE_ID = "API Message ID";
        public const string SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_API_MESSAGE_TYPE = "Api Message Type";
        public const string SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_SUB_API_MESSAGE_TYPE = "Sub Api Message Type";
        public const string SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_WAIT_FOR_RESULT = "Wait For Result";
        public const string SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_PARAMETERS = "Parameters";
        public const string SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_USER_MESSAGE = "User Message";
        public const string SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_IMAGE_PATH = "Image Path";
        public const string SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_PASS_NEXT_COMMAND = "Pass Next Command";
        public const string SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_FAIL_NEXT_COMMAND = "Fail Next Command";
        public const string SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_PASS_USER_MESSAGE = "Pass User Message";
        public const string SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_FAIL_USER_MESSAGE = "Fail User Message";
        public const string SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_PASS_IMAGE_PATH = "Pass Image Path";
        public const string SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_FAIL_IMAGE_PATH = "Fail Image Path";
        public const string SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_OK_BUTTON_TEXT = "Ok Button Text";
        public const string SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_CANCEL_BUTTON_TEXT = "Cancel Button Text";
        public const string SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_INTERNAL_COMMAND_ID = "Internal Command ID";
        public const string SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_INTERNAL_TEST_ID = "Internal Test ID";
        public const string SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_MAX_COMMUNICATION_RETRY = "Max Communication Retry";
        public const string SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_DELAY = "Delay";
        public const string SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_CANCEL_BUTTON_STOP_TEST = "Is Cancel Button Stop Test";
        public const string SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_DEVICE_ID = "Device Id";

        /* Test Results table columns */
        public const string SQL_SERVER_TEST_RESULTS_TABLE_COLUMN_TEST_ID = "[Test Id]";
        /// <summary>
        /// Bracketed names: the square brackets are part of each string, so they go into SQL text
        /// as they are but do not equal the same name written without brackets.
        /// </summary>
        public const string SQL_SERVER_TEST_RESULTS_TABLE_COLUMN_COMMAND_ID = "[Command Id]";
        public const string SQL_SERVER_TEST_RESULTS_TABLE_COLUMN_RESULT_INDEX = "[Result Index]";
        public const string SQL_SERVER_TEST_RESULTS_TABLE_COLUMN_LOOP_ID = "[Loop Id]";
        public const string SQL_SERVER_TEST_RESULTS_TABLE_COLUMN_RESULT_NAME = "[Result Name]";
        public const string SQL_SERVER_TEST_RESULTS_TABLE_COLUMN_MIN_EXPECTED_VALUE = "[Min Expected Value]";
        public const string SQL_SERVER_TEST_RESULTS_TABLE_COLUMN_MAX_EXPECTED_VALUE = "[Max Expected Value]";
        public const string SQL_SERVER_TEST_RESULTS_TABLE_COLUMN_ANALIZE_FUNCTION = "[Analize Function]";
        public const string SQL_SERVER_TEST_RESULTS_TABLE_COLUMN_SAMPLING_TIME = "[Sampling Time]";
        public const string SQL_SERVER_TEST_RESULTS_TABLE_COLUMN_SAMPLING_NUMBER = "[Sampling Number]";
        public const string SQL_SERVER_TEST_RESULTS_TABLE_COLUMN_SAMPLING_DELAY = "[Sampling Delay]";
        public const string SQL_SERVER_TEST_RESULTS_TABLE_COLUMN_SAMPLING_TIMEOUT = "[Sampling Timeout]";
        public const string SQL_SERVER_TEST_RESULTS_TABLE_COLUMN_REQUIRED_VALUE_MIN = "[Required Value Min]";
        public const string SQL_SERVER_TEST_RESULTS_TABLE_COLUMN_REQUIRED_VALUE_MAX = "[Required Value Max]";
        public const string SQL_SERVER_TEST_RESULTS_TABLE_COLUMN_EXPECTED_VALUES = "[Expected Values]";

        /* Test Devices table columns */
        public const string SQL_SERVER_TEST_DEVICES_TABLE_COLUMN_TEST_ID = "[Test Id]";
        /// <summary>
        /// The test id text here is identical to SQL_SERVER_TEST_RESULTS_TABLE_COLUMN_TEST_ID,
        /// brackets included, so either constant yields the same string.
        /// </summary>
        public const string SQL_SERVER_TEST_DEVICES_TABLE_COLUMN_DEVICE_ID = "[Device Id]";
        public const string SQL_SERVER_TEST_DEVICES_TABLE_COLUMN_DEVICE_TYPE = "[Device Type]";
        public const string SQL_SERVER_TEST_DEVICES_TABLE_COLUMN_ROBOT_TYPE = "[Robot Type]";
        public const string SQL_SERVER_TEST_DEVICES_TABLE_COLUMN_DEVICE_NAME = "[Device Name]";
        public const string SQL_SERVER_TEST_DEVICES_TABLE_COLUMN_DEFAULT_COM = "[Default Com]";

        /* Smart Bit Loacl DB */
        public const int SMART_TEST_MAX_INPUT_PARAM = 50;
        /// <summary>
        /// Both limits are 50; the lists declared below are not capped by anything in this file.
        /// </summary>
        public const int SMART_TEST_MAX_OUTPUT_PARAM = 50;

        /// <summary>
        /// None of these tables gets a value here; each stays null until other code assigns it, so
        /// any read that may come before loading has to handle null.
        /// </summary>
        public static List<BitTestInputParam> Bit_input_params_table;
        public static List<BitTestOutputParam> Bit_output_params_table;
        public static List<BitTestErrorMessage> Bit_error_messages_table;
        public static List<int> Bit_test_errors_bit;
        public static List<string> Bit_errors_messages;
        public static List<string> Bit_warnings_messages;
        public static List<RobotModel> Robot_models_table;
        public static List<SoftwareVerions> Software_version_table;
        public static List<TestType> Tests_type_table;

        /* ALL PROJECTS DEFINES */
        public const string HTTP_SERVER_DNS_MAIN = "http://fs-main.example";
        /// <summary>
        /// The server addresses have no trailing slash, while the project paths start and end with
        /// one and the folder names end with one, so a URL is built as server, then project path,
        /// then folder, then file name with nothing added between them.
        /// </summary>
        public const string HTTP_SERVER_DNS_BACKUP1 = "http://fs-backup1.example";
        public const string HTTP_SERVER_DNS_BACKUP2 = "http://fs-backup2.example";
        public const string HTTP_CLIENT_PASSWORD = "<HTTP_PASSWORD>";
        public const string HTTP_CLIENT_USERNAME = "RoboTools";
        public const string HTTP_SERVER_PORT_ROBOTOOLS = "/rt/Files/";
        public const string HTTP_SERVER_PORT_ROBOTESTS = "/rtst/Files/";
        public const string HTTP_SERVER_PORT_RNDTOOLS = "/rndt/Files/";
        public const string HTTP_BUTTONS_ICON_FOLDER_NAME = "Buttons Icon/";
        public const string HTTP_TESTS_IMAGES_FOLDER_NAME = "Test Images/";
        public const string HTTP_LOCAL_DB_FOLDER_NAME = "Local DB/";
        public const string HTTP_SOFTWARE_VERSIONS_FOLDER_NAME = "Software Versions/";
        /// <summary>
        /// File names only, with no folder part; callers combine them with one of the folder
        /// constants.
        /// </summary>
        public const string LOCAL_ZIP_FILE_NAME_LOCAL_DB_TAMPLATE = "Local DB Tamplate.zip";
        public const string LOCAL_ZIP_FILE_NAME_STM_PROGRAMER = "STM Software Programmer.zip";
        /* FTP INFO */
        public const string FTP_SERVER_DNS_MAIN = "ftp://fs-main.example:2120/Files/";
        /// <summary>
        /// The FTP addresses already contain the port and the Files folder and end in a slash, so a
        /// folder name such as FTP_TESTS_IMAGES_FOLDER_NAME is appended directly; FTP_SERVER_PORT
        /// holds the same port number that appears in these addresses.
        /// </summary>
        public const string FTP_SERVER_DNS_BACKUP1 = "ftp://fs-backup1.example:2120/Files/";
        public const string FTP_SERVER_DNS_BACKUP2 = "ftp://fs-backup2.example:2120/Files/";
        /// <summary>
        /// Each of the three projects has its own FTP user name and its own password constant.
        /// </summary>
        public const string FTP_ROBOTOOLS_CLIENT_USERNAME = "RoboTools";
        public const string FTP_ROBOTESTS_CLIENT_USERNAME = "RoboTests";
        public const string FTP_RNDTOOLS_CLIENT_USERNAME = "RndTools";
        public const string FTP_ROBOTOOLS_CLIENT_PASSWORD = "<FTP_PASSWORD>";
        public const string FTP_ROBOTESTS_CLIENT_PASSWORD = "<FTP_PASSWORD>";
        public const string FTP_RNDTOOLS_CLIENT_PASSWORD = "<FTP_PASSWORD>";
        public const int FTP_SERVER_PORT = 2120;

        /* FTP & HTTP foldre */
        public const string FTP_TESTS_IMAGES_FOLDER_NAME = "Test Images/";
        /// <summary>
        /// These FTP folder names equal the HTTP folder names above character for character,
        /// forward slashes included, though they are separate constants and can be changed
        /// independently.
        /// </summary>
        public const string FTP_BUTTONS_ICON_FOLDER_NAME = "Buttons Icon/";
        public const string FTP_LOCAL_DB_FOLDER_NAME = "Local DB/";
        public const string FTP_SOFTWARE_VERSIONS_FOLDER_NAME = "Software Versions/";

        /// <summary>
        /// One remote file's path, timestamp and size, set once by the constructor into public
        /// fields.
        /// </summary>
        public class FtpFileInfoType
        {
            public string Path;
            public DateTime Date_time;
            public long Size;

            public FtpFileInfoType(string path, DateTime date_time, long size)
            {
                Path = path;
                Date_time = date_time;
                Size = size;
            }
        }

        /// <summary>
        /// None is 0, the value a new MailConfigurationType also starts with.
        /// </summary>
        public enum MailFeedbackType
        {
            None,
            Comments,
            Bug_report,
            Questions
        }

        /// <summary>
        /// Settings for sending feedback mail: source account, SMTP server and port, destination
        /// addresses and a size limit held as a double.
        /// </summary>
        public class MailConfigurationType
        {
            /*************[Application Type]****************/
            public string Application_type;

            /*************** [Feedback Type] ****************/
            public MailFeedbackType Feedback_type;

            /***************[Source Mail] ******************/
            public string Source_mail;

            /***************[Source Mail Password] *************/
            public string Password;

            /***************[Source Mail Port] ***************/
            public int Port;

            /******************[Desination Mails]**************/
            public List<string> Mail_adresses;

            /***************[Source Mail Smtp] ***************/
            public string Smtp;

            /***************[Max File Size] ***************/
            public double Max_size;

            /// <summary>
            /// Every field except Smtp gets an empty string, zero, None or an empty list; Smtp is
            /// not set and stays null.
            /// </summary>
            public MailConfigurationType()
            {
                Application_type = string.Empty;
                Feedback_type = MailFeedbackType.None;
                Source_mail = string.Empty;
                Password = string.Empty;
                Port = 0;
                Mail_adresses = new List<string>();
                Max_size = 0.0;
            }
        }

        #endregion

        #region Test_Type_Table

        /* Test type column names */
        public static class SqlServerRobotestTestTypeTableColumnNames
        {
            /* Robotests first table: TEST TYPE */

            public static List<string> Column_names = new List<string>()
            {
                SQL_SERVER_TEST_TYPE_TABLE_COLUMN_TEST_ID,
                SQL_SERVER_TEST_TYPE_TABLE_COLUMN_TEST_NAME,
                SQL_SERVER_TEST_TYPE_TABLE_COLUMN_ROBOT_TYPE,
                SQL_SERVER_TEST_TYPE_TABLE_COLUMN_ROBOT_CONFIGURATION,
                SQL_SERVER_TEST_TYPE_TABLE_COLUMN_REQUIRED_LOOPS,
                SQL_SERVER_TEST_TYPE_TABLE_COLUMN_REQUIRED_TIME,
                SQL_SERVER_TEST_TYPE_TABLE_COLUMN_SOFTWARE_RELEASE_ID,
                SQL_SERVER_TEST_TYPE_TABLE_COLUMN_SOFTWARE_TEST_ID,
                SQL_SERVER_TEST_TYPE_TABLE_COLUMN_MAINBOARD_ID,
                SQL_SERVER_TEST_TYPE_TABLE_COLUMN_API_VERSION_ID
            };
        }

        /// <summary>
        /// This list holds all 26 test commands column constants in their declaration order; the
        /// test types list above, by contrast, holds 10 of the 22 test types column names, in an
        /// order that differs from their declarations.
        /// </summary>
        public static class SqlServerTestCommandsTableColumnNames
        {
            /* Robotests second table: TEST COMMANDS */
            public static List<string> Column_names = new List<string>()
            {
                SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_TEST_ID,
                SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_COMMAND_ID,
                SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_LOOP_ID,
                SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_COMMAND_FUNCTION_ID,
                SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_COMMAND_NAME,
                SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_API_MESSAGE_ID,
                SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_API_MESSAGE_TYPE,
                SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_SUB_API_MESSAGE_TYPE,
                SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_WAIT_FOR_RESULT,
                SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_PARAMETERS,
                SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_USER_MESSAGE,
                SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_IMAGE_PATH,
                SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_PASS_NEXT_COMMAND,
                SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_FAIL_NEXT_COMMAND,
                SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_PASS_USER_MESSAGE,
                SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_FAIL_USER_MESSAGE,
                SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_PASS_IMAGE_PATH,
                SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_FAIL_IMAGE_PATH,
                SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_OK_BUTTON_TEXT,
                SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_CANCEL_BUTTON_TEXT,
                SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_INTERNAL_COMMAND_ID,
                SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_INTERNAL_TEST_ID,
                SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_MAX_COMMUNICATION_RETRY,
                SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_DELAY,
                SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_CANCEL_BUTTON_STOP_TEST,
                SQL_SERVER_TEST_COMMANDS_TABLE_COLUMN_DEVICE_ID,
            };
        }

        /// <summary>
        /// All 15 test results column names, bracketed, in the same order as their declarations.
        /// </summary>
        public static class SqlServerTestResultsTableColumnNames
        {
            /* Robotests third table: TEST RESULTS */
            public static List<string> Column_names = new List<string>()
            {
                SQL_SERVER_TEST_RESULTS_TABLE_COLUMN_TEST_ID,
                SQL_SERVER_TEST_RESULTS_TABLE_COLUMN_COMMAND_ID,
                SQL_SERVER_TEST_RESULTS_TABLE_COLUMN_RESULT_INDEX,
                SQL_SERVER_TEST_RESULTS_TABLE_COLUMN_LOOP_ID,
                SQL_SERVER_TEST_RESULTS_TABLE_COLUMN_RESULT_NAME,
                SQL_SERVER_TEST_RESULTS_TABLE_COLUMN_MIN_EXPECTED_VALUE,
                SQL_SERVER_TEST_RESULTS_TABLE_COLUMN_MAX_EXPECTED_VALUE,
                SQL_SERVER_TEST_RESULTS_TABLE_COLUMN_ANALIZE_FUNCTION,
                SQL_SERVER_TEST_RESULTS_TABLE_COLUMN_SAMPLING_TIME,
                SQL_SERVER_TEST_RESULTS_TABLE_COLUMN_SAMPLING_NUMBER,
                SQL_SERVER_TEST_RESULTS_TABLE_COLUMN_SAMPLING_DELAY,
                SQL_SERVER_TEST_RESULTS_TABLE_COLUMN_SAMPLING_TIMEOUT,
                SQL_SERVER_TEST_RESULTS_TABLE_COLUMN_REQUIRED_VALUE_MIN,
                SQL_SERVER_TEST_RESULTS_TABLE_COLUMN_REQUIRED_VALUE_MAX,
                SQL_SERVER_TEST_RESULTS_TABLE_COLUMN_EXPECTED_VALUES
            };
        }

        /// <summary>
        /// All six test devices column names, also bracketed, in declaration order.
        /// </summary>
        public static class SqlServerTestDevicesTableColumnNames
        {
            /* Robotests fourth table: TEST DEVICES */
            public static List<string> Column_names = new List<string>()
            {
                SQL_SERVER_TEST_DEVICES_TABLE_COLUMN_TEST_ID,
                SQL_SERVER_TEST_DEVICES_TABLE_COLUMN_DEVICE_ID,
                SQL_SERVER_TEST_DEVICES_TABLE_COLUMN_DEVICE_TYPE,
                SQL_SERVER_TEST_DEVICES_TABLE_COLUMN_ROBOT_TYPE,
                SQL_SERVER_TEST_DEVICES_TABLE_COLUMN_DEVICE_NAME,
                SQL_SERVER_TEST_DEVICES_TABLE_COLUMN_DEFAULT_COM
            };
        }

        /// <summary>
        /// Links a database and a table name with a callback that receives a DataTable.
        /// Column_name_for_sorting is optional and stays null when left out, so code using it has
        /// to check for null first.
        /// </summary>
        public class DbTablesType
        {
            public string Db_name;
            public string Table_name;
            public Action<DataTable> Save_table_function;
            public List<string> Column_name_for_sorting;

            public DbTablesType(string db_name, string table_name, Action<DataTable> save_table_function, List<string> column_name_for_sorting = null)
            {
                Db_name = db_name;
                Table_name = table_name;
                Save_table_function = save_table_function;
                Column_name_for_sorting = column_name_for_sorting;
            }
        }

        /// <summary>
        /// One row of the test types table plus the state kept while a test runs, devices included.
        /// Fields are public and have no validation, so a row can hold any values the caller
        /// assigns.
        /// </summary>
        public class TestType
        {
            #region First table
            /*_____________________________*/
            public int Test_id;
            /*_____________________________*/
            public string Test_name;
            /*_____________________________*/
            public int Robot_type;
            /*_____________________________*/
            public List<int> Robot_configuration;
            /*_____________________________*/
            public int Software_release_id;
            /*_____________________________*/
            public int Software_test_id;
            /*_____________________________*/
            public int Mainboard_id;
            /*_____________________________*/
            public int Api_version_id;
            /*_____________________________*/
            public string Button_text;
            /*_____________________________*/
            public string Button_image_path;
            /*_____________________________*/
            public bool Show_in_tests;
            /*_____________________________*/
            public bool Show_in_calibrations;
            /*_____________________________*/
            public bool Show_in_bit_test;
            /*_____________________________*/
            public bool Show_in_bit_calibration;
            /*_____________________________*/
            public string Test_image_path;
            /*_____________________________*/
            public string Test_message;
            /*_____________________________*/
            public bool Show_on_debug_mode;
            /*_____________________________*/
            public bool Show_on_beta_version;
            /*_____________________________*/
            public bool Show_on_release_version;
            /*_____________________________*/
            public bool Show_on_dev_version;
            /*_____________________________*/
            public int Required_loops;
            /*_____________________________*/
            public TimeSpan Required_time;

            /*____  is only use for testing __*/
            public TestState Test_state;
            /// <summary>
            /// Current_command is given its own new TestCommandType by the constructor, so it is
            /// never null on a new TestType, and it is not one of the Test_commands entries.
            /// </summary>
            public TestCommandType Current_command;
            public List<TestCommandType> Test_commands;
            public List<TestTreeType> Test_tree;
            /*_____________________________*/


            #endregion

            #region Fourth table
            public List<TestDeviceType> Devices;
            #endregion

            /// <summary>
            /// Robot_configuration is set to null here, while every list after it gets an empty
            /// list, so code must check Robot_configuration for null before iterating it;
            /// Required_time starts as a zero TimeSpan.
            /// </summary>
            public TestType()
            {
                Current_command = new TestCommandType();
                Test_id = 0;
                Test_name = string.Empty;
                Robot_type = 0;
                Robot_configuration = null;
                Software_release_id = 0;
                Software_test_id = 0;
                Mainboard_id = 0;
                Api_version_id = 0;
                Button_text = string.Empty;
                Button_image_path = string.Empty;
                Show_in_tests = false;
                Show_in_calibrations = false;
                Show_in_bit_test = false;
                Show_in_bit_calibration = false;
                Show_on_debug_mode = false;
                Show_on_beta_version = false;
                Show_on_release_version = false;
                Show_on_dev_version = false;
                Test_image_path = string.Empty;
                Test_message = string.Empty;
                Required_loops = 0;
                Required_time = new TimeSpan();
                /* used only for testing */
                Test_commands = new List<TestCommandType>();
                Test_state = TestState.Unknown;
                Test_tree = new List<TestTreeType>();
                /* devices */
                Devices = new List<TestDeviceType>();

            }
        }



        /// <summary>
        /// One row of the test commands table plus state used while the command runs.
        /// Pass_next_command is an int while Fail_next_command is a string, so the two next-command
        /// columns are read with different types.
        /// </summary>
        public class TestCommandType
        {
            #region Second table
            /*_____________________________*/
            public int Test_id;
            /*_____________________________*/
            public int Command_id;
            /*_____________________________*/
            public int Loop_id;
            /*_____________________________*/
            public CommandFunctions Command_function;
            /*_____________________________*/
            public string Command_name;
            /*_____________________________*/
            public int Device_id;
            /*_____________________________*/
            public int Api_message_id;
            /*_____________________________*/
            public int Api_message_type;
            /*_____________________________*/
            public byte Sub_api_message_type;
            /*_____________________________*/
            public bool Wait_for_result;
            /*_____________________________*/
            public int Internal_test_id;
            /*_____________________________*/
            public int Internal_command_id;
            /*_____________________________*/
            public string Parameters;
            /*_____________________________*/
            public string User_message;
            /*_____________________________*/
            public string Image_path;
            /*_____________________________*/
            public int Pass_next_command;
            /*_____________________________*/
            public string Fail_next_command;
            /*_____________________________*/
            public string Pass_user_message;
            /*_____________________________*/
            public string Pass_Image_Path;
            /*_____________________________*/
            public string Fail_user_message;
            /*_____________________________*/
            public string Fail_Image_Path;
            /*_____________________________*/
            public DialogsUserButton Ok_button_text;
            /*_____________________________*/
            public DialogsUserButton Cancel_button_text;
            /*_____________________________*/
            public int Max_communication_retry;
            /*_____________________________*/
            public int Delay;
            /*_____________________________*/
            public bool Is_cancel_button_stop_test;
            #endregion

            #region Third table
            /// <summary>
            /// The results belonging to this command; the constructor starts it as an empty list.
            /// </summary>
            public List<TestResultType> Test_Results;
            /*_____s_is only use for testing __*/
            public TestState Internal_test_result; // result of internal test, such as term user dialog or user question
            /// <summary>
            /// Command_state and Internal_test_result both begin at TestState.Init; Command_View is
            /// not set by the constructor and stays null.
            /// </summary>
            public TestState Command_state;
            public TestDeviceType Device_type;
            public object Command_View;
            /*_____________________________*/
            #endregion

            public TestCommandType()
            {
                Test_id = 0;
                Command_id = 0;
                // Loop_id and Max_communication_retry start at 1, not 0, unlike the other numeric
                // fields; the Ok and Cancel button fields start at DialogsUserButton.None.
                Loop_id = 1;
                Command_function = CommandFunctions.Sub_test;
                Command_name = string.Empty;
                Device_id = 0;
                Api_message_id = 0;
                Api_message_type = 0;
                Sub_api_message_type = 0;
                Wait_for_result = false;
                Internal_command_id = 0;
                Internal_test_id = 0;
                Parameters = string.Empty;
                User_message = string.Empty;
                Image_path = string.Empty;
                Pass_next_command = 0;
                Fail_next_command = string.Empty;
                Pass_user_message = string.Empty;
                Pass_Image_Path = string.Empty;
                Fail_user_message = string.Empty;
                Fail_Image_Path = string.Empty;
                Ok_button_text = DialogsUserButton.None;
                Cancel_button_text = DialogsUserButton.None;
                Max_communication_retry = 1;
                Delay = 0;
                Is_cancel_button_stop_test = false;
                Test_Results = new List<TestResultType>();
                // Each command gets its own new TestDeviceType, a Robot of RobotType.None, until
                // it is replaced.
                Device_type = new TestDeviceType();
                Internal_test_result = TestState.Init;
                Command_state = TestState.Init;
            }
           
        }


        /// <summary>
        /// One row of the test results table with the current run's outcome. Thresholds, required
        /// values and the sampling timeout are nullable, and null means no value was given, which
        /// is different from 0.
        /// </summary>
        public class TestResultType
        {
            #region Third table
            /*_____________________________*/
            public int Test_id;
            /*_____________________________*/
            public int Command_id;
            /*_____________________________*/
            public string Result_name;
            /*_____________________________*/
            public int Loop_id;
            /*_____________________________*/
            public int Result_index;
            /*_____________________________*/
            public double? Min_expected_value;
            /*_____________________________*/
            public double? Max_expected_value;
            /*_____________________________*/
            public List<int> Expected_values;
            /*_____________________________*/
            public int? Required_value_min;
            /*_____________________________*/
            public int? Required_value_max;
            /*_____________________________*/
            public ResultAnalizeFunction Analize_function;
            /*_____________________________*/
            public int Sampling_time;
            /*_____________________________*/
            public int Sampling_number;
            /*_____________________________*/
            public int Sampling_delay;
            /*_____________________________*/
            public int? Sampling_timeout;
            #endregion

            /// <summary>
            /// Declared as object and null at start, so code reading it has to test its runtime
            /// type before use.
            /// </summary>
            public object Result_values; // result of the current test

            public TestState Result_state;
            
            public TestResultFunctions Result_function; // function that activated the current test

            /// <summary>
            /// Loop_id starts at 1 as in TestCommandType; Expected_values is an empty list,
            /// Result_state is Init and Result_function is Between_Thresholds.
            /// </summary>
            public TestResultType()
            {
                Test_id = 0;
                Command_id = 0;
                Result_name = string.Empty;
                Result_index = 0;
                Loop_id = 1;
                Min_expected_value = default(double?);
                Max_expected_value = default(double?);
                Expected_values = new List<int>();
                Result_values = null;
                Analize_function = ResultAnalizeFunction.Recived_value;
                Sampling_time = 0;
                Sampling_number = 0;
                Sampling_delay = 0;
                Sampling_timeout = default(int?);
                Required_value_min = default(int?);
                Required_value_max = default(int?);
                Result_state = TestState.Init;
                Result_function = TestResultFunctions.Between_Thresholds;
            }

        }

        /// <summary>
        /// One row of the test devices table. Device_type starts at Robot and Robot_type at None,
        /// so a default device is a robot of no known type.
        /// </summary>
        public class TestDeviceType
        {
            /* Test Type */
            /*___________________________*/
            public int Test_id;
            /*___________________________*/
            public int Device_id;
            /*___________________________*/
            public DeviceType Device_type;
            /*___________________________*/
            public RobotType Robot_type;
            /*___________________________*/
            public string Device_name;
            /*___________________________*/
            public string Default_com;

            public TestDeviceType()
            {
                Test_id = 0;
                Device_id = 0;
                Device_type = DeviceType.Robot;
                Robot_type = RobotType.None;
                Device_name = string.Empty;
                Default_com = string.Empty;

            }

        }
        #endregion

        #region From Test Tree Table
        /// <summary>
        /// A flat row joining test, command and result identifiers with display text. Values and
        /// limits are held as strings, numbers included, and the min and max strings stay null when
        /// the caller leaves them out.
        /// </summary>
        public class TestTreeType
        {
            public string Test_Name;
            public string Command_Name;
            public string Result_Name;
            public string Result_value;
            public string Result_min_value;
            public string Result_max_value;
            public int Test_id;
            public int Command_id;
            public int Result_index;
            public TestState Result_status;

            public TestTreeType(int test_id, int command_id, int result_index, TestState result_status, string test_name, string command_name, string result_name, string result_value, string result_min_value = null, string result_max_value = null)
            {
                Test_id = test_id;
                Command_id = command_id;
                Result_index = result_index;
                Result_status = result_status;
                Test_Name = test_name;
                Command_Name = command_name;
                Result_Name = result_name;
                Result_value = result_value;
                Result_min_value = result_min_value;
                Result_max_value = result_max_value;

            }
        }
        #endregion

        #region Two Key Dictionary

        /// <summary>
        /// A dictionary whose key is a pair, stored as Tuple&lt;TKey1, TKey2&gt;, with overloads
        /// that take the two keys separately. The base members that take a Tuple key stay available
        /// as well.
        /// </summary>
        public class TwoKeyDictionary<TKey1, TKey2, TValue> : Dictionary<Tuple<TKey1, TKey2>, TValue>
        {
            /// <summary>
            /// Each access builds a new Tuple; Tuple compares by its items, so a fresh
            /// Tuple.Create(a, b) finds the entry stored under the same pair.
            /// </summary>
            public TValue this[TKey1 key1, TKey2 key2]
            {
                get
                {
                    // Reading a pair that is not present throws KeyNotFoundException, as the base
                    // indexer does.
                    return base[Tuple.Create(key1, key2)];
                }
                set
                {
                    // Assigning adds the pair when missing and overwrites the value when it is
                    // already present.
                    base[Tuple.Create(key1, key2)] = value;
                }
            }

            /// <summary>
            /// Throws ArgumentException when the pair is already present, unlike the indexer
            /// setter, which overwrites.
            /// </summary>
            public void Add(TKey1 key1, TKey2 key2, TValue value)
            {
                base.Add(Tuple.Create(key1, key2), value);
            }

            /// <summary>
            /// For example, after Add(1, "a", v), ContainsKey(1, "a") is true and ContainsKey(1,
            /// "b") is false.
            /// </summary>
            public bool ContainsKey(TKey1 key1, TKey2 key2)
            {
                return base.ContainsKey(Tuple.Create(key1, key2));
            }
        }

        #endregion

        #region Debug

        /// <summary>
        /// One debug record for a robot type: its id and name, a list of named parameters and the
        /// row and count fields. The constructor sets every string to empty, every number to 0 and
        /// Debug_data to an empty list.
        /// </summary>
        public class DebugInfoType
        {
            public RobotType Robot_type;
            public int Debug_id;
            public string Debug_name;
            public List<DebugParametersType> Debug_data;
            public string Row_prefix;
            public int Debug_row_number;
            public int Debug_row_param_count;
            public string Debug_string;
            public string Debug_gruop_name;
            public string Time_stamp;
            public int Debug_row_count;

            public DebugInfoType()
            {
                Robot_type = RobotType.None;
                Debug_id = 0;
                Debug_name = string.Empty;
                Debug_data = new List<DebugParametersType>();
                Row_prefix = string.Empty;
                Debug_row_number = 0;
                Debug_row_param_count = 0;
                Debug_string = string.Empty;
                Debug_gruop_name = string.Empty;
                Time_stamp = string.Empty;
                Debug_row_count = 0;
            }
            /// <summary>
            /// One named debug value held as text; Show_param and Is_duplicated both start false.
            /// </summary>
            public class DebugParametersType
            {
                public bool Show_param;
                public string Name;
                public string Value;
                public bool Is_duplicated;

                public DebugParametersType()
                {
                    Show_param = false;
                    Name = string.Empty;
                    Value = string.Empty;
                    Is_duplicated = false;
                }
            }
        }

        /// <summary>
        /// A parameter name paired with one timestamped numeric sample.
        /// </summary>
        public class DebugGraphParameterType
        {
            public string Parameter_name;
            public GraphValueType Graph_Value;
            public DebugGraphParameterType(string parameter_name, GraphValueType graph_Value)
            {
                Parameter_name = parameter_name;
                Graph_Value = graph_Value;
            }

            public class GraphValueType
            {
                public DateTime Timestamp { get; set; }
                public double Value { get; set; }

                public GraphValueType(DateTime timestamp, double value)
                {
                    Timestamp = timestamp;
                    Value = value;
                }
            }
        }

        /// <summary>
        /// A saved debug record. The constructor keeps the row list it is given, not a copy, so
        /// later changes to that list show through Debug_rows.
        /// </summary>
        public class DebugSaveType
        {
            public int Debug_id;
            public string Debug_name;
            public List<RowType> Debug_rows;

            public DebugSaveType(int debug_id, string debug_name, List<RowType> debug_rows)
            {
                Debug_id = debug_id;
                Debug_name = debug_name;
                Debug_rows = debug_rows;
            }

            /// <summary>
            /// One saved row: a name, its parameters and a timestamp; the parameter list is
            /// likewise stored by reference.
            /// </summary>
            public class RowType
            {
                public string Row_name;
                public List<Parameter> Parameters;
                public DateTime Time_stamp;

                public RowType(string debug_row_name, List<Parameter> parameters, DateTime timestamp)
                {
                    Row_name = debug_row_name;
                    Parameters = parameters;
                    Time_stamp = timestamp;
                }

                public class Parameter
                {
                    public string Name;
                    public string Value;
                    public bool Is_selected;

                    public Parameter(string name, string value, bool is_selected)
                    {
                        Name = name;
                        Value = value;
                        Is_selected = is_selected;
                    }
                }
            }
        }

        #endregion

        #region CSV_Filse_type

        /// <summary>
        /// A DataTable together with the database and table it came from and a modification time.
        /// The table is stored by reference, so changes to it elsewhere show here.
        /// </summary>
        public class LocalDatabaseBackupType
        {
            public string Database_initial_catalog;
            public string Table_name;
            public DataTable Table;
            public DateTime Last_modify;

            public LocalDatabaseBackupType(string database_initial_catalog, string table_name, DataTable table, DateTime last_modify)
            {
                Database_initial_catalog = database_initial_catalog;
                Table_name = table_name;
                Table = table;
                Last_modify = last_modify;
            }
        }

        /*_________________________________*/
        #endregion

        #region ALL APIs

        #region Packet _Guideline_page 27

        public class ResponseInfoType
        {
            /* two bytes give the packet type */
            public byte[] packet_id;
            /* the packet sent back */
            public APIParametersType[] api_parameters;
            /* api message id */
            public int api_message_id;

            /// <summary>
            /// Preallocates 600 parameter slots and fills each with a new APIParametersType, so any
            /// index from 0 to 599 can be written without a null check; packet_id is a two-byte
            /// array.
            /// </summary>
            public ResponseInfoType()
            {
                packet_id = new byte[2];
                api_message_id = 0;
                api_parameters = new APIParametersType[600];
                for (int i = 0; i < api_parameters.Count(); i++)
                    api_parameters[i] = new APIParametersType();

            }

        }

        /// <summary>
        /// One parameter held both as a 64-bit number and as text; they start at 0 and at an empty
        /// string.
        /// </summary>
        public class APIParametersType
        {
            public Int64 parameter;
            public string parameter_string;
            public APIParametersType()
            {
                parameter = 0;
                parameter_string = string.Empty;
            }
        }

        #endregion

        #region API for all devices 

        /// <summary>
        /// String names in three groups. The first two groups are capitalized and the third is all
        /// lower case, and C# string equality is case-sensitive by default, so the exact spelling
        /// matters whenever these are compared.
        /// </summary>
        public static class ApiMessageIdNames
        {
            /* mainboard fixed messages */
            public const string A2D = "A2d";
            public const string TELEMETRY = "Telemetry";
            public const string BIT = "Bit";

            /* mainboard defined messages */
            public const string ACKNOWLEDGE = "Acknowledge";
            public const string DUMMY = "Dummy";
            public const string EEPROM_PARAM_GET = "Eeprom_param_get";
            public const string EEPROM_PARAM_SET = "Eeprom_param_set";
            public const string FACTORY_DEFAULT = "Factory_default";
            public const string EEPROM_STRING_GET = "Eeprom_string_get";
            public const string MENU_PLACE_SET = "Menu_place_set";
            public const string FAKE_BUTTON_PRESS = "Fake_button_press";
            public const string EEPROM_PARAM_GET_DEFAULT = "Eeprom_param_get_default";
            public const string FINAL_TEST_ENABLE = "Final_test_enable";
            public const string RESET = "Reset";
            public const string ROBOT_CONFIGURATION = "Robot_configuration";
            public const string SLEEP = "Sleep";
            public const string CHARGE_PREPARE = "Charge_prepare";
            public const string CHARGE_EXIT = "Charge_exit";
            public const string MOW_MOTOR = "Mow_motor";
            public const string DRIVE_NAVIGATION = "Drive_navigation";
            public const string AUTOMATIC_OPERATION = "Automatic_operation";
            public const string MISCELLANEOUS = "Miscellaneous";

            /* mainboard common messages  */
            public const string EEPROM_STRING_SET = "eeprom_string_set";
            public const string DRIVE_MOTOR = "drive_motor";
            public const string EEPROM_PARAMS_GET = "eeprom_params_get";
            public const string REMOTE_CONTROL = "remote_control";
            public const string USER_MESSAGE = "user_message";
            public const string SPECIAL_INFORMATION = "special_information";
            public const string EXTERNAL_DATA = "external_data";
            public const string EEPROM_DEFAULT_PARAMS_GET = "eeprom_default_params_get";
            public const string EEPROM_PARAMS_SET = "eeprom_params_set";
            public const string EEPROM_PARAMS_GET_1 = "eeprom_params_get_1";
            public const string ROBOT_OPERATION_INFORMATION_GET = "robot_operation_information_get";
            public const string ROM_MEMORY_TEST = "rom_memory_test";
        }


        #endregion

        #region Message types definitions

        /// <summary>
        /// A named API command with its id, result names and parameters. Sub_api_command can hold
        /// more commands of the same type, forming a tree, and is null when the caller leaves it
        /// out.
        /// </summary>
        public class ApiMessageCommandType
        {

            public string Name;
            public int Api_message_id;
            public List<string> Result_Values;
            public List<ApiMessageParameterType> Parameters;
            public List<ApiMessageCommandType> Sub_api_command;

            public ApiMessageCommandType(string name, int api_message_id, List<string> result_Values, List<ApiMessageParameterType> parameters, List<ApiMessageCommandType> sub_api_command = null)
            {
                Name = name;
                Api_message_id = api_message_id;
                Parameters = parameters;
                Result_Values = result_Values;
                Sub_api_command = sub_api_command;
            }
        }

        /// <summary>
        /// Describes one API parameter: its size, how its value is chosen, optional named values
        /// and limits.
        /// </summary>
        public class ApiMessageParameterType
        {
            /// <summary>
            /// Byte is 0, Short 1 and Long 2.
            /// </summary>
            public enum ParameterType
            {
                Byte,
                Short,
                Long
            }

            public enum ParameterOptions
            {
                Value,
                List,
                Bool,
                Bitmap,
                TimeSpan,
                Table
            }

            public string Name;
            public ParameterType Type;
            public ParameterOptions Parameter_value_type;
            public Dictionary<string, int> Values;
            public Int32? Default_value;
            public Int32? Min_value;
            /// <summary>
            /// Max_value is a nullable 64-bit number while Default_value and Min_value are 32-bit,
            /// so only the maximum can hold a value above Int32.MaxValue.
            /// </summary>
            public Int64? Max_value;
            public int Calculated_value;
            public bool Save_only_changes;
            public bool extend_this_values;

            public ApiMessageParameterType(string name, ParameterType type, ParameterOptions parameter_value_type = ParameterOptions.Value, List<string> parameters_name = null, List<int> parameters_value = null, int? default_value = default(int?), int? min_value = default(int?), Int64? max_value = default(Int64?))
            {
                Name = name;
                Type = type;
                Parameter_value_type = parameter_value_type;
                // Values is built only when both lists are given and otherwise stays null. Names
                // are paired with values by position: names ["Off", "On"] and values [0, 1] give
                // {"Off": 0, "On": 1}. A repeated name makes ToDictionary throw, a values list
                // shorter than the names list throws an index error, and extra values are ignored.
                if (parameters_name != null && parameters_value != null)
                    Values = parameters_name.Select((k, i) => new { k, v = parameters_value[i] })
                                          .ToDictionary(x => x.k, x => x.v);
                Default_value = default_value;
                Min_value = min_value;
                Max_value = max_value;
                Calculated_value = 0;
                // Save_only_changes starts true and extend_this_values false; Calculated_value
                // starts at 0.
                Save_only_changes = true;
                extend_this_values = false;
            }
        }

        #endregion

        #region BIT TEST

        /// <summary>
        /// A bit test error text for a robot type, test and error bit number; all fields start at 0
        /// or an empty string.
        /// </summary>
        public class BitTestErrorMessage
        {
            /* robot model */
            public int robot_type;

            public int test_id;

            /* Bit error Number */
            public int error_bit_number;

            /* output message */
            public string message;

            public BitTestErrorMessage()
            {
                /* robot model */
                robot_type = 0;

                test_id = 0;

                /* Bit error Number */
                error_bit_number = 0;

                /* output message */
                message = string.Empty;
            }
        }

        /// <summary>
        /// The output parameter names for one robot type and test; the name list starts empty.
        /// </summary>
        public class BitTestOutputParam
        {
            /* robot model */
            public int robot_type;

            public int test_id;

            public string test_name;

            /* data */
            public List<string> output_param_names;

            public BitTestOutputParam()
            {
                /* robot model */
                robot_type = 0;

                test_id = 0;

                test_name = string.Empty;

                output_param_names = new List<string>();
            }
        }

        /// <summary>
        /// A test's identifiers for robot type, software and mainboard versions, plus its named
        /// input values; every number starts at 0 and input_params starts empty.
        /// </summary>
        public class BitTestInputParam
        {
            /* robot model */
            public int robot_type;
            public int test_id;
            public string test_name;
            public int software_release_id;
            public int software_test_id;
            public int mainboard_id;
            public int api_version_id;

            public List<InputParam> input_params;

            public BitTestInputParam()
            {
                /* robot model */
                robot_type = 0;

                test_id = 0;

                test_name = string.Empty;

                software_release_id = 0;

                software_test_id = 0;

                mainboard_id = 0;

                api_version_id = 0;

                /* data */
                input_params = new List<InputParam>();
            }
            /// <summary>
            /// One input parameter name with its integer value.
            /// </summary>
            public class InputParam
            {
                public string param_name;
                public int param_value;
                public InputParam(string name, int value)
                {
                    param_name = name;
                    param_value = value;

                }
            }
        }
        /// <summary>
        /// Two integer lists, both created empty by the constructor.
        /// </summary>
        public class DBComplexStringParse
        {
            public List<int> range1;

            public List<int> range2;

            public DBComplexStringParse()
            {
                range1 = new List<int>();
                range2 = new List<int>();
            }
        }

        #endregion

        #endregion

        #region Robot

        public const int RS_RED_2_CONFIGURATION = 3;
        public const int RC_RED_2_CONFIGURATION = 4;

        #endregion

        #region Robot info & Version Table

        /// <summary>
        /// One robot message for a robot type, with its kind, id and text; it starts as a
        /// User_message with id 0 and an empty text.
        /// </summary>
        public class RobotUserMessageType
        {
            public RobotType Robot_type;
            public RobotMessageType Message_type;
            public int Message_id;
            public string Message;

            public RobotUserMessageType()
            {
                Robot_type = RobotType.None;
                Message_type = RobotMessageType.User_message;
                Message_id = 0;
                Message = string.Empty;
            }
        }

        /// <summary>
        /// One user setting: an index, a name and a 64-bit value, all set by the constructor.
        /// </summary>
        public class UserSettingType
        {
            public int Param_index;
            public string Param_name;
            public Int64 Param_value;
            public UserSettingType(int param_index, string param_name, Int64 param_value)
            {
                Param_index = param_index;
                Param_name = param_name;
                Param_value = param_value;

            }
        }

        #endregion

        #region Robot model & Software Verions

        /// <summary>
        /// The constructor sets only the two strings; robot_type and model_id keep the language
        /// default of 0.
        /// </summary>
        public class RobotModel
        {
            public int robot_type;
            public int model_id;
            public string model_name;
            public string product_line_name;

            public RobotModel()
            {
                model_name = string.Empty;
                product_line_name = string.Empty;
            }
        }

        /// <summary>
        /// One software version entry for a robot type and configuration. The lists start empty,
        /// and Rom_crc is null until a value is set.
        /// </summary>
        public class SoftwareVerions
        {
            /* model */
            public int Robot_type;
            /* robot configuration */
            public int Configuration;
            /* mainboard version */
            public List<int> Mainboard_versions;
            /* file path */
            public string Software_version_path;
            public int software_version_release_id;
            public int software_version_test_id;
            public List<string> esb;
            public string comments;
            public int? Rom_crc;
            public RobotCpuMemorySize cpu_memory_size;

            public SoftwareVerions()
            {
                Robot_type = 0;
                Configuration = 0;
                Mainboard_versions = new List<int>();
                Software_version_path = string.Empty;
                software_version_release_id = 0;
                software_version_test_id = 0;
                esb = new List<string>();
                comments = string.Empty;
                Rom_crc = null;
                // The default memory size is M512KB, not NONE.
                cpu_memory_size = RobotCpuMemorySize.M512KB;

            }

        }



        #endregion


        /// <summary>
        /// Holds the robot type and its Robot_configuration (not the software configuration).
        /// </summary>
        public class RobotConfigurationInfo
        {
            /* model */
            public RobotType Robot_type;
            public int Software_configuration_id;
            public int Robot_configuration;
            public int Software_release_id;
            public int Software_test_id;
            public int Mainboard_version;
            public string Robot_serial_number;
            public string Mainboard_serial_number;
            public string Mainboard_version_name;
            public bool Is_connected;
            public string Software_update_version_path;
            public int? Api_version;
            public int Model_id;
            public bool Robot_configuration_recived;
            public int? Rom_crc;
            public RobotCpuMemorySize Cpu_memory_size;

            /// <summary>
            /// Starts with RobotType.None and zero ids; Api_version and Rom_crc are null until
            /// known, Is_connected and Robot_configuration_recived are false, and Cpu_memory_size
            /// is M512KB, the same default as SoftwareVerions.
            /// </summary>
            public RobotConfigurationInfo()
            {
                Robot_type = RobotType.None;
                Software_configuration_id = 0;
                Robot_configuration = 0;
                Software_release_id = 0;
                Software_test_id = 0;
                Mainboard_version = 0;
                Robot_serial_number = string.Empty;
                Mainboard_serial_number = string.Empty;
                Mainboard_version_name = string.Empty;
                Is_connected = false;
                Software_update_version_path = string.Empty;
                Api_version = null;
                Model_id = 0;
                Rom_crc = null;
                Robot_configuration_recived = false;
                Cpu_memory_size = RobotCpuMemorySize.M512KB;
            }
        }

        #region Eeprom table

        /* one byte holds the id of an eeprom string */
        public enum EepromStringIdType
        {
            /// <summary>
            /// The two ids are 255 and 254, the top of the byte range, so they are distinct from
            /// any id between 0 and 253.
            /// </summary>
            eeprom_string_index = 255,
            fixed_eeprom_string_id = 254
        }

        /// <summary>
        /// One EEPROM parameter's name and id; its current and default values both start at 0.
        /// </summary>
        public class APIEepromParameterType
        {
            public string Parameter_name;
            public int Parameter_id;
            public Int64 Parameter_value;
            public Int64 Parameter_default_value;

            public APIEepromParameterType(string name, int id)
            {
                Parameter_name = name;
                Parameter_id = id;
                Parameter_value = 0;
                Parameter_default_value = 0;

            }
        }

        #endregion

        #region  Robot States View

        /* movement buttons */
        public enum FakeButtons
        {
            /// <summary>
            /// go is 0 and stop is 4, in listed order.
            /// </summary>
            go,
            cancel,
            up,
            down,
            stop
        }

        /* handle states */
        public const int HANDLE_STATE_CLEAR = 0;
        /// <summary>
        /// Handle states run 0 to 2 and bumper states 0 to 3; both start at a clear state of 0, so
        /// a 0 alone does not tell which sensor it came from.
        /// </summary>
        public const int HANDLE_STATE_LIFT = 1;
        public const int HANDLE_STATE_PRESS = 2;

        public const int BUMPER_STATE_CLEAR = 0;
        public const int BUMPER_STATE_LEFT = 1;
        public const int BUMPER_STATE_RIGHT = 2;
        public const int BUMPER_STATE_FRONT = 3;

        /* charge stages */
        public const int CHARGE_STAGE_INIT = 1;
        /// <summary>
        /// Charge stages are numbered 1 to 44 without gaps, so no stage uses 0.
        /// </summary>
        public const int CHARGE_STAGE_CHARGE_START = 2;
        public const int CHARGE_STAGE_BATTERY_DEAD = 3;
        public const int CHARGE_STAGE_CHARGE_1 = 4;
        public const int CHARGE_STAGE_CHARGE_2 = 5;
        public const int CHARGE_STAGE_CHARGE_3 = 6;
        public const int CHARGE_STAGE_CHARGE_END = 7;
        public const int CHARGE_STAGE_PROBLEM_START = 8;
        public const int CHARGE_STAGE_PROBLEM_CHARGE_VOLT = 9;
        public const int CHARGE_STAGE_PROBLEM_CHARGE_CURRENT = 10;
        public const int CHARGE_STAGE_PROBLEM_END = 11;
        public const int CHARGE_STAGE_CHARGE_PROTOCOL_START = 12;
        public const int CHARGE_STAGE_CHARGE_PROTOCOL_TRIGGER_1 = 13;
        public const int CHARGE_STAGE_CHARGE_PROTOCOL_TRIGGER_2 = 14;
        public const int CHARGE_STAGE_CHARGE_PROTOCOL_CHARGE_SOURCE_1 = 15;
        public const int CHARGE_STAGE_CHARGE_PROTOCOL_CHARGE_SOURCE_2 = 16;
        public const int CHARGE_STAGE_CHARGE_PROTOCOL_CHARGE_VOLT_ON = 17;
        public const int CHARGE_STAGE_CHARGE_PROTOCOL_TELEMETRY_RECEIVE_INIT = 18;
        public const int CHARGE_STAGE_CHARGE_PROTOCOL_TELEMETRY_RECEIVE_1 = 19;
        public const int CHARGE_STAGE_CHARGE_PROTOCOL_TELEMETRY_RECEIVE_2 = 20;
        public const int CHARGE_STAGE_CHARGE_PROTOCOL_TELEMETRY_RECEIVE_3 = 21;
        public const int CHARGE_STAGE_CHARGE_PROTOCOL_TELEMETRY_RECEIVE_4 = 22;
        public const int CHARGE_STAGE_CHARGE_PROTOCOL_TELEMETRY_RECEIVE_5 = 23;
        public const int CHARGE_STAGE_CHARGE_PROTOCOL_TELEMETRY_RECEIVE_6 = 24;
        public const int CHARGE_STAGE_CHARGE_PROTOCOL_TELEMETRY_ANALYZE = 25;
        public const int CHARGE_STAGE_CHARGE_PROTOCOL_SUCCESS = 26;
        public const int CHARGE_STAGE_CHARGE_PROTOCOL_FAILURE = 27;
        public const int CHARGE_STAGE_CHARGE_PROTOCOL_ITERATION_1 = 28;
        public const int CHARGE_STAGE_CHARGE_PROTOCOL_ITERATION_2 = 29;
        public const int CHARGE_STAGE_CHARGE_PROTOCOL_END = 30;
        public const int CHARGE_STAGE_BATTERY_DISCHARGE = 31;
        public const int CHARGE_STAGE_BATTERY_CURRENT_CALIBRATION_START = 32;
        public const int CHARGE_STAGE_BATTERY_CURRENT_CALIBRATION_INIT = 33;
        public const int CHARGE_STAGE_BATTERY_CURRENT_CALIBRATION_WAIT_1 = 34;
        public const int CHARGE_STAGE_BATTERY_CURRENT_CALIBRATION_WAIT_2 = 35;
        public const int CHARGE_STAGE_BATTERY_CURRENT_CALIBRATION_PERFORM = 36;
        public const int CHARGE_STAGE_BATTERY_CURRENT_CALIBRATION_COMPLETE = 37;
        public const int CHARGE_STAGE_BATTERY_CURRENT_CALIBRATION_END = 38;
        public const int CHARGE_STAGE_BATTERY_CAPACITY_CHECK_START = 39;
        public const int CHARGE_STAGE_BATTERY_CAPACITY_CHECK_INIT = 40;
        public const int CHARGE_STAGE_BATTERY_CAPACITY_CHECK_WAIT = 41;
        public const int CHARGE_STAGE_BATTERY_CAPACITY_CHECK_PERFORM = 42;
        public const int CHARGE_STAGE_BATTERY_CAPACITY_CHECK_COMPLETE = 43;
        public const int CHARGE_STAGE_BATTERY_CAPACITY_CHECK_END = 44;

        #endregion

        #region  Robot Zone State View

        public const int ZONE_SEPARATED_ZONE_NUMBER = 3;    // (0-2) ZONE_MAIN, SEPARATED_A, SEPARATED_B
        public const int ZONE_MAIN_SUBZONE_NUMBER = 4;      // (3-6) MAIN_SUB_ZONE_1, MAIN_SUB_ZONE_2, MAIN_SUB_ZONE_3, MAIN_SUB_ZONE_4
        /// <summary>
        /// 3 + 4 = 7, which is also the number of Zones members and the length of Zone_name.
        /// </summary>
        public const int ZONE_ALL_ZONE_NUMBER = 7;          // sepaerted zone+main subzone

        public enum Zones
        {
            ZONE_MAIN,
            SEPARATED_A,
            SEPARATED_B,
            ZONE_MAIN_SUBZONE_1,
            ZONE_MAIN_SUBZONE_2,
            ZONE_MAIN_SUBZONE_3,
            ZONE_MAIN_SUBZONE_4
        };

        // marker
        public const int MARKER_DS_NUMBER = 3; //(0-2) marker ds zone main, ds zone A, ds zone B
        public const int MARKER_MISC_NUMBER = 10; //(3-12) marker misc zone 1-10
        /// <summary>
        /// 3 + 10 = 13; marker_name has one more entry, "None", at index 13.
        /// </summary>
        public const int MARKER_NUMBER = (MARKER_DS_NUMBER + MARKER_MISC_NUMBER); //(0-12) marker ds zone main and ds zone A and ds zone B and misc zone 1-10

        /// <summary>
        /// 24 × 60 = 1440 minutes, held as a long.
        /// </summary>
        public const long TIME_MINUTE_IN_DAY = (24 * 60); // 24 hours * 60 minutes 

        #endregion

        #region IProccessCommand & APICommunicationCommand

        /// <summary>
        /// Next is 0, End 1 and Custom 2. The Description attributes come from
        /// System.ComponentModel and are read through reflection, for example with
        /// GetCustomAttribute, to get display text for each member.
        /// </summary>
        public enum NextCommandType
        {
            [Description("Go To Next Command")]
            Next,

            [Description("Finish Test")]
            End,

            [Description("Select Next Command By Id")]
            Custom,
        }

        #endregion

        #region OutgoingPacketsQueue

        /// <summary>
        /// A priority queue of outgoing packets, kept as a plain list. Enqueue drops duplicates and
        /// signals a waiting thread, Index_get_by_priority picks the highest priority, and Dequeue
        /// removes by index; the lock is not held between those last two calls.
        /// </summary>
        public class OutgoingPacketsQueue
        {
            /// <summary>
            /// m_items and the event are public fields; anything done to them directly does not
            /// take the mutex the methods below use.
            /// </summary>
            public List<OutgoingPacketsQueueItem> m_items = new List<OutgoingPacketsQueueItem>();
            /// <summary>
            /// Starts unsignaled. Each Enqueue that adds a packet sets it, which releases one
            /// waiting thread; several sets before anyone waits leave it signaled only once.
            /// </summary>
            public AutoResetEvent m_outgoing_communication_auto_reset_event = new AutoResetEvent(false);
            /// <summary>
            /// A Mutex is owned by the thread that calls WaitOne and is reentrant, which lets
            /// Enqueue call Packet_exist while already holding it; every WaitOne has to be matched
            /// by one ReleaseMutex on the same thread.
            /// </summary>
            private Mutex mutex = new Mutex();

            /// <summary>
            /// actual size of queue
            /// </summary>
            public int Count // property
            {
                get
                {
                    // Reads the list without taking the mutex and returns 0 when m_items is null.
                    if (m_items == null)
                        return 0;

                    else
                        return m_items.Count;
                }
            }


            public class OutgoingPacketsQueueItem
            {
                /// <summary>
                /// The constructor clamps priorities into 0 to 10: 15 becomes 10 and -3 becomes 0.
                /// </summary>
                private const int PRIORITY_VALUE_MAX = 10;
                private const int PRIORITY_VALUE_MIN = 0;
                public byte[] Values;
                public int Priority;
                public DateTime End_time = new DateTime();
                public object Communication;
                /// <summary>
                /// communication is passed by ref but only read; the item keeps a reference to the
                /// same object.
                /// </summary>
                public OutgoingPacketsQueueItem(byte[] new_value, ref object new_communication, int new_priority, DateTime new_end_time)
                {
                    Values = new_value;
                    Priority = new_priority;
                    Communication = new_communication;
                    End_time = new_end_time;
                    /* check in range */
                    if (Priority > PRIORITY_VALUE_MAX)
                        Priority = PRIORITY_VALUE_MAX;
                    if (Priority < PRIORITY_VALUE_MIN)
                        Priority = PRIORITY_VALUE_MIN;
                }
            }

            /// <summary>
            /// Adds an item to the object at the most end of the queue
            /// </summary>
            /// <param name="new_value">packet to be added to the queue</param>
            /// <param name="communication">communication object in which the packet was sent and should be used for sending the packet.</param>
            /// <param name="new_priority">priority marking of the packet. higher number means higher priority</param>
            /// <param name="new_timeout">time in seconds, the packet will attempt to be sent.</param>
            public void Enqueue(byte[] new_value, ref object communication, int new_priority, int new_timeout = -1)
            {
                // Without a positive timeout, end_time keeps the default DateTime, its earliest
                // value; with new_timeout = 5 it becomes five seconds after the current local
                // time.
                DateTime end_time = new DateTime();
                if (new_timeout > 0)
                {
                    end_time = DateTime.Now.AddSeconds(new_timeout);
                }

                // Duplicate suppression. A packet whose bytes equal a queued packet's bytes is
                // dropped silently, even if its priority, timeout or communication object differ.
                // The check and the Add run under one hold of the lock, so two threads cannot
                // both add the same packet.
                mutex.WaitOne();
                if (Packet_exist(new_value))
                {
                    // The early return has to release the mutex itself, or the next caller's
                    // WaitOne would block.
                    mutex.ReleaseMutex();
                    return;
                }
                else
                {
                    OutgoingPacketsQueueItem item = new OutgoingPacketsQueueItem(new_value, ref communication, new_priority, end_time);


                    {
                        m_items.Add(item);
                        // Set is called after the item is in the list, so a woken consumer finds
                        // it there.
                        m_outgoing_communication_auto_reset_event.Set();
                    }
                    mutex.ReleaseMutex();
                }
            }


            /// <summary>
            /// Returns the index of the highest priority, or -1 when the list is empty or null.
            /// Ties go to the earliest item because the comparison is strict: priorities [3, 7, 7]
            /// give index 1.
            /// </summary>
            public int Index_get_by_priority()
            {
                int max_priority_index = -1;
                int max_priority = 0;
                mutex.WaitOne();
                try
                {

                    if (m_items != null)
                    {
                        if (Count > 0)
                        {
                            // The first item's priority replaces the starting 0, so the loop below
                            // compares against a real item.
                            max_priority = m_items[0].Priority;
                            max_priority_index = 0;
                        }

                        /* m_items[0] is the first to compare and thus this loop is one iteration shorter. */
                        for (int i = 1; i < Count; i++
                            )
                        {
                            int temp_priority = m_items[i].Priority;
                            if (max_priority < temp_priority)
                            {
                                max_priority = temp_priority;
                                max_priority_index = i;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // After an exception the method still releases the mutex and returns the best
                    // index found so far.
                    Manager.Catch_exception(ex);
                }
                // Released after the try and catch, so it runs whether or not an exception was
                // caught.
                mutex.ReleaseMutex();
                return max_priority_index;


            }



            /// <summary>
            /// removes an item at the specified index from the queue
            /// the packet is returned too.
            /// </summary>
            public OutgoingPacketsQueueItem Dequeue(int index)
            {
                // Returns null and removes nothing for an index out of range, including the -1
                // that Index_get_by_priority gives for an empty queue, so that result can be
                // passed straight in.
                OutgoingPacketsQueueItem return_object = null;
                mutex.WaitOne();
                try
                {

                    if (Count > index && index >= 0)
                    {
                        // The item is taken before RemoveAt, and later items shift down by one, so
                        // indexes obtained earlier no longer point to the same packets.
                        return_object = m_items[index];
                        m_items.RemoveAt(index);
                    }
                }
                catch (Exception ex)
                {
                    Manager.Catch_exception(ex);
                }
                mutex.ReleaseMutex();
                return return_object;
            }

            /// <summary>
            /// Compares contents with SequenceEqual, so two different arrays holding the same bytes
            /// count as the same packet. Called from Enqueue while the mutex is already held; the
            /// nested WaitOne succeeds because the mutex is reentrant, and each exit path releases
            /// exactly once.
            /// </summary>
            private bool Packet_exist(byte[] new_value)
            {
                mutex.WaitOne();
                try
                {
                    foreach (OutgoingPacketsQueueItem item in m_items)
                    {
                        if (item.Values.SequenceEqual(new_value))
                        {
                            mutex.ReleaseMutex();
                            return true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Manager.Catch_exception(ex);
                }
                mutex.ReleaseMutex();
                return false;
            }

            /// <summary>
            /// Returns false for an index outside the list; otherwise compares End_time with
            /// DateTime.Now, both local time. It reads the list without taking the mutex.
            /// </summary>
            public bool Item_is_timeout(int index)
            {
                bool is_timeout = false;
                if (Count > index && index >= 0)
                {
                    OutgoingPacketsQueueItem item = m_items[index];
                    if (item.End_time < DateTime.Now)
                    {
                        is_timeout = true;
                    }
                }
                return is_timeout;
            }


        }

        #endregion

        #region debug graph

        /// <summary>
        /// A flat record of one operation's values. It has no constructor, so every field takes the
        /// language default: null strings, zero numbers, false booleans and DateTime.MinValue for
        /// dates.
        /// </summary>
        public class HistoryDataType
        {
            #region generated stuff
            public Int64 Operation_Id;
            public string OperationID;
            public DateTime Operation_Date;
            public string Robot_Serial_Number;
            public Int16 product_family_id;
            public Int32 model_id;
            public string Software_Version;
            public Int16 mainboard_version_id;
            public string Near_Wire_Enable_Zone_Main;
            public string Near_Wire_Enable_Zone_A;
            public string Near_Wire_Enable_Zone_B;
            public string Operation_Start_Automatic;
            public string Scan_In_Motion_Enable;
            public bool Subzone_Passage_Enter_Detect_Enable;
            public int Operation_Halt_Reason_ID;
            public DateTime Charge_Stage_1_Start_Time;
            public DateTime Charge_Stage_2_Start_Time;
            public DateTime Charge_Stage_3_Start_Time;
            public decimal Charge_Battery_Volt_Max;
            public DateTime Operation_Start_Time;
            public DateTime Base_Search_Start_Time;
            public Int32 Battery_Cell_Volt_Imbalance;
            public DateTime Operation_Stop_Time;
            public Int16 Operation_Eco_Mode_Stop_Time;
            public int Operation_GoTo_Base_Reason_ID;
            public int Operation_Stop_Reason_ID;
            public Int16 Base_Depart_Disable_Reason_ID;
            public int Email_ID;
            public Int16 Email_Retry_Number;
            public Int16 Operation_Cycle_Index;
            public string Time;
            public Int16 Operation_Zone_ID;
            public decimal Charge_Stage_1_Battery_Capacity_End;
            public decimal Charge_Stage_2_Battery_Capacity_End;
            public Int16 Charge_Ambience_Temperature;
            public decimal Base_Signal_Detect_Time;
            public string Base_Signal_Detect_Type;
            public Int32 Battery_Capacity_Reset_Charge_Cycle;
            public decimal Battery_Cell_1_Volt_Operation_GoTo_Base;
            public decimal Battery_Cell_1_2_Volt_Operation_GoTo_Base;
            public decimal Battery_Cell_1_3_Volt_Operation_GoTo_Base;
            public decimal Battery_Cell_1_4_Volt_Operation_GoTo_Base;
            public decimal Battery_Cell_1_5_Volt_Operation_GoTo_Base;
            public decimal Battery_Cell_1_6_Volt_Operation_GoTo_Base;
            public decimal Battery_Cell_1_7_Volt_Operation_GoTo_Base;
            public decimal Battery_Cell_1_8_Volt_Operation_GoTo_Base;
            public int Battery_Cell_Volt_Operation_GoTo_Base_Flag;
            public Int16 Scan_Fwd_Time;
            public decimal Scan_Fwd_Time_Format;
            public decimal Scan_Bwd_Time;
            public decimal Scan_Turn_Time;
            public Int32 Scan_Fwd_Movement_Count;
            public Int32 Scan_Bwd_Movement_Count;
            public Int32 Scan_Turn_Movement_Count;
            public Int16 GoTo_Base_Follow_Wire_Time;
            public decimal GoTo_Base_Follow_Wire_Time_Format;
            public Int16 Scan_Time;
            public decimal Scan_Time_Format;
            public Int16 Drive_Overcurrent_Events;
            public Int16 Drive_Overheat_Events;
            public Int16 Mow_Overcurrent_Events;
            public Int16 Mow_Overheat_Events;
            public Int16 Front_Wheel_Dropoff_Events;
            public Int16 Front_Wheel_Slippage_Events;
            public Int16 No_Wire_Signal_Events;
            public Int16 Battery_Temperature;
            public Int16 Mow_Left_Temperature;
            public Int16 Mow_Right_Temperature;
            public int Mow_Left_Current;
            public int Mow_Right_Current;
            public int Mow_Left_Speed;
            public int Mow_Right_Speed;
            public Int16 Drive_Left_Current;
            public Int16 Drive_Right_Current;
            public Int32 Bumper_Front_Events;
            public Int16 Bumper_Left;
            public Int16 Bumper_Right;
            public Int16 Front_Wheel_Dropoff;
            public Int16 Handle_Average;
            public Int16 Tilt_Vertical_Angle;
            public Int16 Tilt_Horizontal_Angle;
            public Int32 Wire_Left_In;
            public Int32 Wire_Right_In;
            public Int32 Wire_Left_Out;
            public Int32 Wire_Right_Out;
            public Int32 Edge_Distance;
            public decimal Operation_Battery_Capacity_Drawn;
            public Int64 Battery_Capacity_Reset_Reason_ID;
            public decimal Operation_Battery_Capacity_Start;
            public decimal Operation_Battery_Capacity_Stop;
            public Int16 Active_Zone_ID;
            public Int16 Area_Zone_Main_ID;
            public Int16 Area_Zone_A_ID;
            public Int16 Area_Zone_B_ID;
            public Int16 Area_Subzone_1_ID;
            public Int16 Area_Subzone_2_ID;
            public Int16 Area_Subzone_3_ID;
            public Int16 Area_Subzone_4_ID;
            public string Program_Disable_Reason_Binary;
            public string Program_During_Inactive_Time;
            public Int16 Mow_Cycle_Time_Interval_Zone_Main_ID;
            public Int16 Mow_Cycle_Time_Interval_Zone_A_ID;
            public Int16 Mow_Cycle_Time_Interval_Zone_B_ID;
            public decimal Mow_Time_Zone_Main;
            public decimal Mow_Time_Zone_A;
            public decimal Mow_Time_Zone_B;
            public decimal Mow_Time_Subzone_1;
            public decimal Mow_Time_Subzone_2;
            public decimal Mow_Time_Subzone_3;
            public decimal Mow_Time_Subzone_4;
            public decimal Mow_Cycle_Time_Zone_Main;
            public decimal Mow_Cycle_Time_Zone_A;
            public decimal Mow_Cycle_Time_Zone_B;
            public string Mow_Time_Complete_Zone_Main_And_Subzones;
            public string Mow_Time_Complete_Zone_Main;
            public string Mow_Time_Complete_Zone_A;
            public string Mow_Time_Complete_Zone_B;
            public string Mow_Time_Complete_Subzone_1;
            public string Mow_Time_Complete_Subzone_2;
            public string Mow_Time_Complete_Subzone_3;
            public string Mow_Time_Complete_Subzone_4;
            public string Mow_Cycle_Time_Complete_Zone_Main;
            public string Mow_Cycle_Time_Complete_Zone_A;
            public string Mow_Cycle_Time_Complete_Zone_B;
            public string Mow_Cycle_Complete_Zone_Main;
            public string Mow_Cycle_Complete_Zone_A;
            public string Mow_Cycle_Complete_Zone_B;
            public string Base_Enable_Zone_Active;
            public string Base_Enable_Zone_Main;
            public string Base_Enable_Zone_A;
            public string Base_Enable_Zone_B;
            public string Edge_Enable_Zone_Main;
            public string Edge_Enable_Zone_A;
            public string Edge_Enable_Zone_B;
            public string Program_Inactive_Days_Binary;
            public string Program_Inactive_Hours_1_Enable;
            public DateTime Program_Inactive_Hours_1_From;
            public DateTime Program_Inactive_Hours_1_To;
            public string Program_Inactive_Hours_2_Enable;
            public DateTime Program_Inactive_Hours_2_From;
            public DateTime Program_Inactive_Hours_2_To;
            public Int16 Program_Intensity_Zone_Main;
            public Int16 Program_Intensity_Zone_A;
            public Int16 Program_Intensity_Zone_B;
            public Int16 Program_Intensity_Subzone_1;
            public Int16 Program_Intensity_Subzone_2;
            public Int16 Program_Intensity_Subzone_3;
            public Int16 Program_Intensity_Subzone_4;
            public string Child_Lock_Enable;
            public string Anti_Theft_Enable;
            public string Eco_Mode_Enable;
            public int Mow_RPM_Normal_Mode;
            public int Mow_RPM_Eco_Mode;
            public Int16 Humidity_Operation_Stop;
            public Int16 Humidity_Base_Depart_Disable;
            public Int16 Humidity;
            public Int16 Edge_Near_Wire_Track_Max;
            public int Edge_Near_Wire_Track;
            public Int16 Edge_Follow_Near_Wire_Amplitude;
            public decimal Robot_Work_Time_Total;
            public decimal Entry_Point_Distance_Subzone_1;
            public decimal Entry_Point_Distance_Subzone_2;
            public decimal Entry_Point_Distance_Subzone_3;
            public decimal Entry_Point_Distance_Subzone_4;
            public decimal Charge_Stage_1_Cell_Volt_Min;
            public decimal Charge_Stage_3_Cell_Volt_Min;
            public Int16 Charge_Cell_Number_Volt_Min;
            public string Operation_Start_From_Base;
            public Int32 Miscellaneous_1;
            public Int32 Miscellaneous_2;
            public int Operation_Status_Id;
            public string Robot_Operation_Data_Analyzer_Version;
            public string Comments;
            public int Qc_Defect_Number;
            public int Battery_Low_Current_Calibration;
            public int Battery_High_Current_Calibration;
            public int Scan_Leg_Total;
            public int Scan_In_Motion_Leg;
            public int Scan_In_Motion_Leg_Fail;
            public string Turn_In_Motion_Enable;
            public int Wire_Linear_Amplitude_Max_Learn;
            public int Scan_In_Motion_Tangent_Distance;
            public int Wire_Linear_Amplitude_Max_User;
            public decimal Battery_Cell_1_Volt_Operation_Stop;
            public decimal Battery_Cell_2_Volt_Operation_Stop;
            public decimal Battery_Cell_3_Volt_Operation_Stop;
            public decimal Battery_Cell_4_Volt_Operation_Stop;
            public decimal Battery_Cell_5_Volt_Operation_Stop;
            public decimal Battery_Cell_6_Volt_Operation_Stop;
            public decimal Battery_Cell_7_Volt_Operation_Stop;
            public decimal Battery_Cell_8_Volt_Operation_Stop;
            public decimal Battery_Cell_1_Volt_Operation_Start;
            public decimal Battery_Cell_2_Volt_Operation_Start;
            public decimal Battery_Cell_3_Volt_Operation_Start;
            public decimal Battery_Cell_4_Volt_Operation_Start;
            public decimal Battery_Cell_5_Volt_Operation_Start;
            public decimal Battery_Cell_6_Volt_Operation_Start;
            public decimal Battery_Cell_7_Volt_Operation_Start;
            public decimal Battery_Cell_8_Volt_Operation_Start;
            public Int64 Battery_Cycle_Number;
            public int Charge_Problem_Reason_ID;
            public DateTime Charge_Battery_Cell_Volt_Balance_Time;
            public string GSM_Sim_Card_ID;
            public string Sim_Type;
            public int Drive_Overcurrent_Motor_Speed_Events;
            public Int16 Edge_Quarter;
            public string Base_Depart_Disable_Reasons_Binary;
            public Int16 Charge_Force_Battery_Full_Reason_ID;
            public int Scan_In_Motion_Leg_Wire_Out;
            public decimal Edge_Time;
            public Int64 Edge_Mow_Time;
            public decimal Program_Mow_Time_Required;
            public decimal Program_Mow_Time_Required_Zone_Main;
            public decimal Program_Mow_Time_Required_Zone_A;
            public decimal Program_Mow_Time_Required_Zone_B;
            public decimal Program_Mow_Time_Required_Sub_Zone_1;
            public decimal Program_Mow_Time_Required_Sub_Zone_2;
            public decimal Program_Mow_Time_Required_Sub_Zone_3;
            public decimal Program_Mow_Time_Required_Sub_Zone_4;
            public string Perimeter_Island_Enable;
            public string Humidity_Enable;
            public string Humidity_Sensitivity;
            public string Humidity_Sensitivity_Desc;
            public int Anti_Theft_Password;
            public Int16 Perimeter_Board_Version;
            public Int16 Edge_Near_Wire_Track_Max_Zone_Main;
            public Int16 Edge_Near_Wire_Track_Max_Zone_A;
            public Int16 Edge_Near_Wire_Track_Max_Zone_B;
            public Int16 Edge_Near_Wire_Track_Max_Sub_Zone_1;
            public Int16 Edge_Near_Wire_Track_Max_Sub_Zone_2;
            public Int16 Edge_Near_Wire_Track_Max_Sub_Zone_3;
            public Int16 Edge_Near_Wire_Track_Max_Sub_Zone_4;
            public string Mobile_Device_App_In_Use;
            public decimal Edge_GoTo_Entry_Point_Time;
            public DateTime Operation_Mow_Start_Time;
            public decimal Operation_Halt_Time;
            public string Operation_Stop_State_Binary;
            public decimal Charge_Stage_1_Battery_Capacity_Start;
            public DateTime Battery_Base_Depart_Enable_Time;
            public Int32 Edge_Distance_Accumulate;
            public Int16 Base_Signal_Valid;
            public Int16 Edge_Follow_Near_Wire_Base_Signal_Detect_Count;
            public string Edge_Follow_Near_Wire_End_Reason_Binary;
            public string Edge_End_Reason_Binary;
            public string Program_Turbo_Mow_Enable;
            public Boolean Wire_Out_Event;
            /// <summary>
            /// Stop events occupy ten numbered slots per attribute (ID, count, date, time, type,
            /// zone) instead of arrays, so code handling them has to address each name from 1 to 10
            /// separately.
            /// </summary>
            public int Operation_Stop_Event_Number_1_ID;
            public int Operation_Stop_Event_Number_2_ID;
            public int Operation_Stop_Event_Number_3_ID;
            public int Operation_Stop_Event_Number_4_ID;
            public int Operation_Stop_Event_Number_5_ID;
            public int Operation_Stop_Event_Number_6_ID;
            public int Operation_Stop_Event_Number_7_ID;
            public int Operation_Stop_Event_Number_8_ID;
            public int Operation_Stop_Event_Number_9_ID;
            public int Operation_Stop_Event_Number_10_ID;
            public Int16 Operation_Stop_Event_Count_1;
            public Int16 Operation_Stop_Event_Count_2;
            public Int16 Operation_Stop_Event_Count_3;
            public Int16 Operation_Stop_Event_Count_4;
            public Int16 Operation_Stop_Event_Count_5;
            public Int16 Operation_Stop_Event_Count_6;
            public Int16 Operation_Stop_Event_Count_7;
            public Int16 Operation_Stop_Event_Count_8;
            public Int16 Operation_Stop_Event_Count_9;
            public Int16 Operation_Stop_Event_Count_10;
            public DateTime Operation_Stop_Event_Date_1;
            public DateTime Operation_Stop_Event_Date_2;
            public DateTime Operation_Stop_Event_Date_3;
            public DateTime Operation_Stop_Event_Date_4;
            public DateTime Operation_Stop_Event_Date_5;
            public DateTime Operation_Stop_Event_Date_6;
            public DateTime Operation_Stop_Event_Date_7;
            public DateTime Operation_Stop_Event_Date_8;
            public DateTime Operation_Stop_Event_Date_9;
            public DateTime Operation_Stop_Event_Date_10;
            public DateTime Operation_Stop_Event_Time_1;
            public DateTime Operation_Stop_Event_Time_2;
            public DateTime Operation_Stop_Event_Time_3;
            public DateTime Operation_Stop_Event_Time_4;
            public DateTime Operation_Stop_Event_Time_5;
            public DateTime Operation_Stop_Event_Time_6;
            public DateTime Operation_Stop_Event_Time_7;
            public DateTime Operation_Stop_Event_Time_8;
            public DateTime Operation_Stop_Event_Time_9;
            public DateTime Operation_Stop_Event_Time_10;
            public Int16 Operation_Stop_Event_Type_1_ID;
            public Int16 Operation_Stop_Event_Type_2_ID;
            public Int16 Operation_Stop_Event_Type_3_ID;
            public Int16 Operation_Stop_Event_Type_4_ID;
            public Int16 Operation_Stop_Event_Type_5_ID;
            public Int16 Operation_Stop_Event_Type_6_ID;
            public Int16 Operation_Stop_Event_Type_7_ID;
            public Int16 Operation_Stop_Event_Type_8_ID;
            public Int16 Operation_Stop_Event_Type_9_ID;
            public Int16 Operation_Stop_Event_Type_10_ID;
            public Int16 Operation_Stop_Event_Zone_1_ID;
            public Int16 Operation_Stop_Event_Zone_2_ID;
            public Int16 Operation_Stop_Event_Zone_3_ID;
            public Int16 Operation_Stop_Event_Zone_4_ID;
            public Int16 Operation_Stop_Event_Zone_5_ID;
            public Int16 Operation_Stop_Event_Zone_6_ID;
            public Int16 Operation_Stop_Event_Zone_7_ID;
            public Int16 Operation_Stop_Event_Zone_8_ID;
            public Int16 Operation_Stop_Event_Zone_9_ID;
            public Int16 Operation_Stop_Event_Zone_10_ID;
            public Int64 Operation_Cycle_ID;
            public Int16 Caller_ID;
            public DateTime Email_Receive_Date;
            public int Operation_duration;
            public int Operation_duration_without_conditions;
            public string B2B_Operation;
            public string B2B_Auto_Operation;
            public string Clean_Operation;
            public Int64 Mowing_duration;
            public Int64 Mowing_duration_without_Conditions;
            public decimal Fast_charging_average_current;
            public decimal Fast_charging_average_current_without_conditions;
            public int Total_Lawn_Area;
            public string Base_to_Stop_Operation;
            public decimal Charged_capacity;
            public decimal Charging_duration;
            public decimal Charging_duration_without_conditions;
            public decimal Fast_charging_capacity;
            public decimal Fast_charging_capacity_without_conditions;
            public int Fast_charging_duration;
            public int Fast_charging_duration_without_conds;
            public int Balancing_duration;
            public int Balancing_duration_without_conditions;
            /// <summary>
            /// Seven entries, the number of adjacent pairs among eight cells, matching the eight
            /// cell voltage fields above.
            /// </summary>
            public int Adjacent_Cells_diff_1;
            public int Adjacent_Cells_diff_2;
            public int Adjacent_Cells_diff_3;
            public int Adjacent_Cells_diff_4;
            public int Adjacent_Cells_diff_5;
            public int Adjacent_Cells_diff_6;
            public int Adjacent_Cells_diff_7;
            public DateTime Mow_Stop_time;
            public int Mowing_duration_Temp;
            public string AreaZoneTypeID;
            public int ContinueStage;
            public int Charge_Stage_2_1_Start_Time;
            public decimal Charge_Stage_2_1_Start_Time_Format;
            public int Charge_Stage_3_2_Start_Time;
            public decimal Charge_Stage_3_2_Start_Time_Format;
            public int DiffSearchingTime;
            public int Searching_base_to_wire_duration;
            public int OperationDurationWithoutCond;
            public int Power_Supply_Voltage;
            public int Power_Supply_Voltage_Max;
            public DateTime Charge_Stage_1_Start_Date;
            public string Operation_Stop_Reason;
            public int Operation_Stop_Reason_Status;
            public string Operation_Stop_Reason_Short_Msg;
            public Int16 Stop_Alert;
            public int Area_Zone_Main_meter_max;
            public int Area_Zone_A_meter_max;
            public int Area_Zone_B_meter_max;
            public int Area_Zone_1_meter_max;
            public int Area_Zone_2_meter_max;
            public int Area_Zone_3_meter_max;
            public int Area_Zone_4_meter_max;
            public string Mow_Cycle_Time_Interval_Zone_Main;
            public string Mow_Cycle_Time_Interval_Zone_A;
            public string Mow_Cycle_Time_Interval_Zone_B;
            public Double Required_Mowing_duration_Min;
            public Double Required_Mowing_duration_Max;
            public Double Fast_Charging_Average_Current_Min;
            public Double Fast_Charging_Average_Current_Max;
            public Double Average_operation_current_Min;
            public Double Average_operation_current_Max;
            public Double Required_max_Batetry_Capacity_Start_Min;
            public Double Required_max_Batetry_Capacity_Start_Max;
            public string Base_Search_Stop_Reason;
            public int High_RPM_duration;
            public int Maintenance_ratio;
            public int Operation_duration_with_Conds;
            public decimal Charging_duration_with_Conds;
            public int Balancing_duration_with_Conds;
            public decimal Mowing_duration_without_Conditions_Format;
            public decimal Average_operation_current;
            public decimal Average_operation_current_without_conditions;
            public Double Mowing_duration_ratio;
            public decimal Balancing_duration_Format;
            public decimal Searching_base_laps;
            public decimal Searching_base_laps_without_conditions;
            public int Searching_base_duration;
            public decimal Searching_base_duration_Format;
            public int Smart_Mow_ratio;
            public int Smart_Mow_1_sensor_ratio;
            public int Smart_Mow_2_sensor_ratio;
            public int Mowing_Efficiency;
            public string Operation_Starting_Mode;
            public int Max_cells_difference;
            public decimal T_PART;
            public string OperationMode;
            public int OperationModeID;
            public bool Edge_Near_Wire_Enable;
            public bool Shelter_Enable;
            public bool Edge_On_Off;
            public int Mow_Left_Overcurrent_Events;
            public int Mow_Right_Overcurrent_Events;
            public int Drive_Left_Overcurrent_Events;
            public int Drive_Right_Overcurrent_Events;
            public int Mow_Left_Overheat_Events;
            public int Mow_Right_Overheat_Events;
            public bool Bumper_Rear_Enable;
            public Int16 Wire_Active_Signal_Type_ID;
            public Int16 GSM_Module_Type;
            public Int16 GSM_RSSI_Level;
            public int Tilt_Vertical_Angle_Absolute;
            public int Tilt_Horizontal_Angle_Absolute;
            public int MaxCellsColorFlag;
            public int Balancing_duration_Old;
            public decimal Robot_Work_Time_Total_Old;
            public long Operation_Id_Old;
            public DateTime Operation_Start_Time_Old;
            public int Holeflag;
            public long SortID;
            public long ChargeTimeSortID;
            public string Scan_In_Motion_Enable_On_Count;
            public string Robot_Serial_Number_last;
            public string Last_SW_Ver_OperationID;
            #endregion
        }

        #endregion

        #region Robot Alert Table

        /// <summary>
        /// Schedule options with two inactive time windows. The arrays are created with the object,
        /// so they are never null on a new instance; their elements start false.
        /// </summary>
        public class LawnOptionsInfo
        {
            public bool program_enable;
            public bool show_program_enable;
            public bool incative_time1_enable;
            public bool incative_time2_enable;
            public TimeSpan inactive_hour_from_1;
            public TimeSpan inactive_hour_to_1;
            public TimeSpan inactive_hour_from_2;
            public TimeSpan inactive_hour_to_2;
            /// <summary>
            /// inactive_days has 7 entries, the same count as the Days members, and
            /// program_zones_enabled has 8, one more than ZONE_ALL_ZONE_NUMBER.
            /// </summary>
            public bool[] inactive_days = new bool[7];
            public bool[] program_zones_enabled = new bool[8];
        }

        /// <summary>
        /// All five arrays have 7 entries; mow_time_required elements start null, active_zones
        /// elements 0, active_days false and departure_time zero TimeSpans.
        /// </summary>
        public class LawnOptionsAlternativeInfo
        {
            public bool program_schedule_on_off;
            public bool[] active_days = new bool[7];
            public TimeSpan[] departure_time = new TimeSpan[7];
            public String[] mow_time_required = new string[7];
            public int[] active_zones = new int[7];
        }

        #endregion

        #region Server table

        /// <summary>
        /// No constructor: the strings and Last_used_com_ports start null and the two flags false.
        /// </summary>
        public class ServerSettingsInfo
        {
            public string update_version_baud_rate;
            public List<string> Last_used_com_ports;
            public bool distance_format_feet;
            public bool time_format_twelve_hours;
            public string Dealer_logo_image_path;
        }

        /// <summary>
        /// The constructor sets all three strings to empty, so none of them is null on a new
        /// instance.
        /// </summary>
        public class DealerInfoType
        {
            public string Logo_image_path;
            public string Company_name;
            public string State;

            public DealerInfoType()
            {
                Logo_image_path = string.Empty;
                Company_name = string.Empty;
                State = string.Empty;
            }
        }

        /// <summary>
        /// A single member, logo_path, with the value 0.
        /// </summary>
        public enum DealerDetails
        {
            logo_path
        }

        /// <summary>
        /// init is 0 and finish is 4, in listed order.
        /// </summary>
        public enum ProccesState
        {
            init,
            in_proccess,
            file_download,
            burn,
            finish
        }

        /// <summary>
        /// Robotools is 0, Robotest 1 and Devtools 2.
        /// </summary>
        public enum ProjectType
        {
            Robotools,
            Robotest,
            Devtools
        }

        #endregion



    }
}
