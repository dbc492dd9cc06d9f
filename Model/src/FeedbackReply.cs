/*
 * Mutable record of twelve auto-properties (six ints, four strings and two DateTime values) that
 * neither validates nor derives any value.
 */
using System;

namespace Model
{
    public class FeedbackReply
    {
        public int c_id { get; set; }

        public int c_qid { get; set; }

        public int c_errortype { get; set; }

        public string c_describe { get; set; }

        public DateTime c_date { get; set; }

        public string c_submiter { get; set; }

        public int c_status { get; set; }

        public int c_system { get; set; }

        /// <summary>
        /// This DateTime is not nullable, so a reply never handled still reads as DateTime.MinValue
        /// instead of null.
        /// </summary>
        public DateTime c_handletime { get; set; }

        public string c_handleName { get; set; }

        public string c_handleRemark { get; set; }

        public int c_isLook { get; set; }
    }
}
