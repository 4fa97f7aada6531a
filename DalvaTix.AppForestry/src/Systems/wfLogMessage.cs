/*
 * Carries one log entry as four plain string fields, with no parsing or checks on what is stored.
 */

namespace DalvaTix.AppForestry.Systems
{
    public class wfLogMessage
    {
        private string _id;
        /// <summary>
        /// Kept as text, so its format is whatever the caller supplied.
        /// </summary>
        private string _date;
        private string _message;
        private string _stack_trace;

        public string id { get => _id; set => _id = value; }
        public string date { get => _date; set => _date = value; }
        public string message { get => _message; set => _message = value; }
        public string stack_trace { get => _stack_trace; set => _stack_trace = value; }

    }
}
