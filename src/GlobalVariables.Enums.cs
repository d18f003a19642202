/*
 * Enumerations shared across the server for robot and device kinds, dialog buttons, how test
 * commands run and how their results are judged, and the states a test passes through. Several of
 * them depend on the numbers their members get, so inserting or reordering members changes values
 * that other code stores or compares.
 */
using System;

namespace Server
{
    public static partial class GlobalVariables
    {
        public enum Days
        {
            /// <summary>
            /// Sunday is 0 and the others count up to Saturday at 6, the same numbering as
            /// System.DayOfWeek, so casting between the two enums keeps the day.
            /// </summary>
            Sunday = 0,
            Monday,
            Tuesday,
            Wednesday,
            Thursday,
            Friday,
            Saturday
        }

        public enum RobotType
        {
            None,
            RS_robot,
            RC_robot,
            RX_robot,
            RK_robot
        };

        public enum DialogsUserButton
        {
            None,
            Ok,
            Cancel,
            Yes,
            No,
            Skip,
            Retry,
            Continue,
            Reselect
        };

        public enum DeviceType
        {
            Robot,
            Ate,
            Docking_station,
            Mulitimeter,
            Gsm
        };

        public enum TestRestAnalizeFunctions
        {
            Get_value,
            Get_Min_value,
            Get_Max_value
        };

        public enum TestResultFunctions
        {
            Between_Thresholds,
            Wait_for_value,
            Equal_to_value
        };

        public enum RobotMessageType
        {
            User_message,
            System_failure,
            Stop_reason
        };

        public enum SearchRobotComPortMode { none, singel_port, all_ports };

        public enum RobotCpuMemorySize
        {
            /// <summary>
            /// M384KB is 0, M512KB is 1 and NONE is 2, so a field of this type that was never
            /// assigned reads as M384KB and not as NONE.
            /// </summary>
            M384KB,
            M512KB,
            NONE
        };

        /// <summary>
        /// must be distinct values
        /// </summary>
        public enum CommandFunctions
        {
            /// <summary>
            /// Sub_test is 0 and the rest take 1 through 5 in declaration order, so
            /// Read_configuration_parameter is 5.
            /// </summary>
            Sub_test = 0,
            User_message,
            User_question,
            Api,
            Save_configuration_parameter,
            Read_configuration_parameter,
        };

        public enum ResultAnalizeFunction
        {
            Recived_value,
            Min_value,
            Max_value,
            Avg_value,
            Delta,
            Added_value
        }

        /// <summary>
        /// For now IComparable is used for sorting.
        /// must be INCREMENTING values by 1 (exept for zero)
        /// I Comparable finds the minimum/maximum values by the sorting order defines in this Enum.
        /// </summary>
        public enum TestState
        {
            /// <summary>
            /// Enum values compare by their underlying numbers, Unknown 0 up to TimeOut 8, so a
            /// minimum over a set of states picks the member listed earliest, and moving a member
            /// changes which state wins.
            /// </summary>
            Unknown,
            Init,
            InProgress,
            Pass,
            Fail,
            Finish_Success,
            Finish_Fail,
            Canceled,
            TimeOut
        }

        public enum ResultType
        {
            Numeric,
            String,
            Object,
            Test_result,
            Selected_button
        }
    }
}
