/*
 * A serializable object carries what a screen needs to run a test: the profile, the list of screen
 * contents ids and the run count. getAssessmentType reads the type from the first id only.
 */
using System;
using System.Collections.Generic;
using WAVESCommonLib.src.common.constants;

namespace WAVESCommonLib.src.dto.db
{
    /// <summary>
    /// スクリーンで検査実行するときの情報
    /// </summary>
    [System.Serializable]
    public class TestRunData : CommonDBDto
    {
        /// <summary>
        /// 実行中の検査種類を返す
        /// </summary>
        /// <returns>A1,A2・・・</returns>
        public string getAssessmentType()
        {
            // Only the first id is read, so every id in the list is expected to share one
            // assessment type. A null or empty list, or an id missing from the dictionary, throws
            // an exception.
            return Constants.ASSESSMENT_TYPE_DIC[this.screenContentsIdList[0]];
        }

        /// <summary>
        /// プロフィール情報
        /// </summary>
        public Profile profile { get; set; } = null;

        /// <summary>
        /// 実行検査のScreenContentsIdのリスト
        /// </summary>
        public List<string> screenContentsIdList { get; set; } = null;

        /// <summary>
        /// 実行する検査の回数
        /// </summary>
        public int runCnt { get; set; } = 0;

    }
}
