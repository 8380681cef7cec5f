/*
 * A serializable object holds a tester's nickname and organisation, both starting as empty
 * strings.
 */
using Newtonsoft.Json;
using System;

namespace WAVESCommonLib.src.dto.db
{
    [System.Serializable]
    public class Tester : CommonDBDto
    {
        public string testerNickName { get; set; } = "";
        public string testerOrg { get; set; } = "";

        public Tester()
        {
        }

    }
}
