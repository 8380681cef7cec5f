/*
 * Holds the other side's view of one profile: its profile record and a list of progress entries.
 * JsonDto.setJsonData looks this up by s_profile_id to decide what to send. diffProgressIndex
 * returns true at the first entry for which ProgressIndexDto.checkCompDate returns true, and false
 * when none does or the list is empty.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Runtime.Serialization;

namespace WAVESCommonLib.src.dto.db
{
    [DataContract]
    public class JsonProgressIndexDto : BaseDto
    {
        [DataMember(Name = "s_profile_id")]
        public int s_profile_id { get; set; }

        [DataMember(Name = "profile")]
        public Profile profile { get; set; } = new Profile();

        [DataMember(Name = "progress_index")]
        public List<ProgressIndexDto> progress { get; set; } = new List<ProgressIndexDto>();

        public static bool diffProgressIndex(SQLiteConnection conn, int s_profile_id, List<ProgressIndexDto> progressIndexList)
        {
            foreach (var progressIndexDto in progressIndexList)
            {
                if (ProgressIndexDto.checkCompDate(conn, s_profile_id, progressIndexDto.assessment_count, progressIndexDto.assessment_type, progressIndexDto.comp_date))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
