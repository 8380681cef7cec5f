/*
 * Carries a profile id serialized as profile_id, defaulting to 0.
 */
using System.Runtime.Serialization;

namespace opinion.Lib.dto
{
    [DataContract]
    public class Base
    {
        [DataMember(Name = "profile_id")]
        public int profile_id { get; set; } = 0;
    }
}
