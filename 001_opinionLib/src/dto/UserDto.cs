/*
 * Holds user_id and password strings on BaseDto, both serialized under those same key names.
 */
using System.Runtime.Serialization;

namespace opinion.Lib.dto {
    [DataContract]
    public class UserDto :BaseDto {
        [DataMember(Name = "user_id")]
        public string user_id { get; set; }
        [DataMember(Name = "password")]
        public string password { get; set; }
    }
}
