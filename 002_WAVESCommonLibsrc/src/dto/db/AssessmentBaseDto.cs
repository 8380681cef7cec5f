/*
 * Abstract base shared by every assessment result type. It holds the profile id, assessment count
 * and assessment type keys, and declares the JSON, insert and display operations each subtype
 * implements. It also provides two helpers: one turns millisecond text into seconds, and the other
 * logs a command and then executes it.
 */
using log4net;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace WAVESCommonLib.src.dto.db
{
    [Serializable]
    [DataContract]
    public abstract class AssessmentBaseDto : BaseDto
    {
        public int profile_id { get; set; } = 0;
        /// <summary>
        /// A public field rather than a property, unlike its two siblings.
        /// </summary>
        public int assessment_count = 0;
        public string assessment_type { get; set; } = "";

        public abstract void setJsonValue(int profile_id, int assessment_count, string assessment_type, JObject res);
        public abstract void insert(SQLiteConnection conn);
        public abstract void insert(SQLiteConnection conn, TestRunData testRunData);
        public abstract List<string> getPracticeToList(SQLiteConnection conn, int profile_id, int assessment_count, string type, int index);
        public abstract List<AssessmentBaseDto> getResultData(SQLiteConnection conn, int profile_id, int assessment_count, string type);
        public abstract List<string> toList(SQLiteConnection conn, bool empty = false);

        /// <summary>
        /// Parses millisecond text with the current culture, divides it by 1000 and formats the
        /// result with one decimal, so "2340" gives "2.3". Non-numeric text throws.
        /// </summary>
        protected string converPassedTimeToSecond(string passedTime)
        {
            StringBuilder builder = new StringBuilder();
            float answer_time_millisecond = float.Parse(passedTime);
            answer_time_millisecond = answer_time_millisecond / 1000;
            string dstr = answer_time_millisecond.ToString("0.0");
            builder.Append(dstr);
            return builder.ToString();
        }

        /// <summary>
        /// Logs the SQL and its comma-separated parameter values at Info level, then executes the
        /// command without returning a row count. A parameter with a null Value throws before the
        /// statement runs.
        /// </summary>
        protected void execDb(SQLiteCommand cmd)
        {
            string msg = "sql=" + cmd.CommandText;
            string value = "";
            foreach (SQLiteParameter param in cmd.Parameters)
            {
                value += param.Value.ToString() + ", ";
            }
            // GetCurrentMethod refers to this method, so the logger is always named for
            // AssessmentBaseDto, whichever subclass calls it.
            ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
            logger.Info(msg);
            logger.Info(value);
            cmd.ExecuteNonQuery();
        }
    }
}
