/*
 * Abstract base for per-question assessment records. It holds the profile, count and type, which
 * carry no DataMember attributes, and a helper that turns a millisecond time string into seconds.
 */
using System;
using System.Text;

using System.Runtime.Serialization;

namespace opinion.Lib.dto
{
    [System.Serializable()]
    [global::System.Runtime.Serialization.DataContract()]
    public abstract class AssessmentBaseDto : BaseDto
    {
        public int profile_id { get; set; } = 0;
        public int assessment_count = 0;
        public string assessment_type { get; set; } = "";

        //"0.1"のようにミリ秒を秒に変換した文字列を返す
        protected string converPassedTimeToSecond(string passedTime)
        {
            // Example: "1234" becomes 1.234 seconds, which is formatted as "1.2". A non-numeric
            // input makes float.Parse throw.
            StringBuilder builder = new StringBuilder();
            //秒に変換
            float timeSec = float.Parse(passedTime) / 1000f;
            //小数点1桁までにする
            string timeSecStr = timeSec.ToString("0.0");
            builder.Append(timeSecStr);
            return builder.ToString();
        }
    }
}
