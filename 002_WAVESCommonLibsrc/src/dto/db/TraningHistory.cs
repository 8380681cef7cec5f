/*
 * An internal serializable object holds a list of TraningSaveData, created empty so callers can
 * add to it without a null check.
 */
using WAVESCommonLib.src.common.constants;
using System.Collections.Generic;
using System;

namespace WAVESCommonLib.src.dto.db
{
    [System.Serializable]
    class TraningHistory : CommonDBDto
    {
        public List<TraningSaveData> traningHistory { get; set; } = new List<TraningSaveData>();
    }
}
