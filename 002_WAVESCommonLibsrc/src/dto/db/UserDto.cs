/*
 * A data contract holding a user ID and password, which data contract serializers such as the JSON
 * one write under the names user_id and password.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace WAVESCommonLib.src.dto.db
{
    [Serializable]
    [DataContract]
    public class UserDto : BaseDto
    {
        /// <summary>
        /// ユーザID
        /// </summary>
        [DataMember(Name = "user_id")]
        public string user_id { get; set; }

        /// <summary>
        /// パスワード
        /// </summary>
        [DataMember(Name = "password")]
        public string password { get; set; }

    }
}
