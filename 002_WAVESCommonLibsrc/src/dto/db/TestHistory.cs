/*
 * The code builds test-history rows for the screens. convertTestHistory turns each Progress record
 * into a TestHistory with a copied profile and one Test per matching progress detail, and sets the
 * completion and scoring flags along the way. createDispTestHistory then rebuilds testList so it
 * has exactly one Test per id in Constants.TEST_CONTETNS_ID_LIST, in that order, fills gaps with
 * blank Tests, and formats the run date for display. toList flattens the profile, run count and
 * date into strings, with a labelled printout only in DEBUG builds.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WAVESCommonLib.src.common.aop;
using WAVESCommonLib.src.common.constants;
using WAVESCommonLib.src.common.util;

namespace WAVESCommonLib.src.dto.db
{
    /// <summary>
    /// 検査履歴のDTO
    /// </summary>
    [System.Serializable]
    public class TestHistory : CommonDBDto
    {
        /// <summary>
        /// This runCnt value marks the placeholder row that createDispTestHistory makes when it is
        /// given no history.
        /// </summary>
        public const int RUN_CNT_DUMMY_ROW = -1;

        /// <summary>
        /// プロフィールのDTO
        /// </summary>
        public Profile profile;

        /// <summary>
        /// For each Progress, the method copies the run count, start date and profile fields, then
        /// walks the ids of TEST_CONTETNS_ID_LIST in order. Every detail whose assessment_type
        /// equals the type of that id becomes a Test. The result has one TestHistory per Progress,
        /// in input order.
        /// </summary>
        public static List<TestHistory> convertTestHistory(List<Progress> progressList)
        {
            List<TestHistory> convList = new List<TestHistory>();

            foreach (var progress in progressList)
            {
                var tmp = new TestHistory();
                tmp.runCnt = progress.assessment_count;
                tmp.runDate = progress.start_date;
                // Only the fields below are copied. Other Profile fields, such as s_profile_id,
                // add_date and del_flg, keep their defaults.
                Profile p = new Profile();
                p.profile_id = progress.profile_id;
                p.student_attendance_number = progress.student_attendance_number;
                p.student_birthday_day = progress.student_birthday_day;
                p.student_birthday_month = progress.student_birthday_month;
                p.student_birthday_year = progress.student_birthday_year;
                p.student_class = progress.student_class;
                p.student_grade = progress.student_grade;
                p.student_id = progress.student_id;
                p.student_nick_name = progress.student_nick_name;
                p.student_sex = progress.student_sex;
                tmp.profile = p;

                var compList = new List<string>();
                // 検査毎ループ
                foreach (var contentsId in Constants.TEST_CONTETNS_ID_LIST)
                {
                    var aestType = Constants.ASSESSMENT_TYPE_DIC[contentsId];
                    // 検査毎に、対スクリーン表示リストに追加する
                    foreach (var pd in progress.progressDetail)
                    {
                        // Details of other types are skipped here; they are picked up when the
                        // loop reaches their own contentsId.
                        if (!pd.assessment_type.Equals(aestType))
                        {
                            continue;
                        }

                        var d = new Test(contentsId);
                        d.runDate = pd.comp_date;
                        // The progress code sets the flags. NONE leaves the test unselected.
                        // SELECTED marks it selected and clears endSaiten only for types A1 and
                        // A2. MARK marks it run but not marked and clears endSaiten. COMPLETE sets
                        // all three flags and counts the test toward endFlg. Any other code adds a
                        // Test with default flags.
                        if (pd.progress == CodeConstants.PROGRESS_NONE)
                        {
                            d.isSelect = false;
                        }
                        else if (pd.progress == CodeConstants.PROGRESS_SELECTED)
                        {
                            d.isSelect = true;
                            // 1検査でも未実施があればfalseに
                            if ("A1".Equals(aestType) || "A2".Equals(aestType))
                            {
                                // endSaiten starts true and is only ever cleared, so one pending
                                // detail clears it for the whole history.
                                tmp.endSaiten = false;
                            }
                        }
                        else if (pd.progress == CodeConstants.PROGRESS_MARK)
                        {
                            d.isRun = true;
                            d.isSelect = true;
                            d.isMarked = false;
                            tmp.endSaiten = false;
                        }
                        else if (pd.progress == CodeConstants.PROGRESS_COMPLETE)
                        {
                            d.isMarked = true;
                            d.isSelect = true;
                            d.isRun = true;
                            // Each COMPLETE detail adds one entry, so compList counts completed
                            // details, not distinct ids.
                            compList.Add(contentsId);
                        }
                        tmp.testList.Add(d);
                    }
                }

                // The check compares counts only. Example: with 6 ids in the list, 6 COMPLETE
                // details set endFlg to true, and 5 leave it false.
                if (compList.Count == Constants.TEST_CONTETNS_ID_LIST.Count)
                {
                    tmp.endFlg = true;
                }
                else
                {
                    tmp.endFlg = false;
                }

                // 登録
                convList.Add(tmp);
            }
            return convList;
        }


        /// <summary>
        /// 表示用に検査履歴情報のDTOを作り込む
        /// </summary>
        /// <param name="history"></param>
        /// <returns></returns>
        [AutoLogging]
        public static TestHistory createDispTestHistory(TestHistory history = null)
        {
            TestHistory ret;
            if (history == null)
            {
                ret = new TestHistory();
                ret.runCnt = RUN_CNT_DUMMY_ROW;
            }
            else
            {
                ret = history;
            }

            // The run date is read as yyyyMMddHHmmss and rewritten as year, month and day for
            // display.
            ret.runDateDisp = StringUtil.convertTextDateFormat(ret.runDate, "yyyyMMddHHmmss", "yyyy年MM月dd日");
            // TestContentsIdList.Countの検査が全部そろっているか
            // 検査が一つでも欠けていたらリストにブランクのTestを追加する
            var newTestList = new List<Test>();
            // The outer loop sets the order of the new list. Tests whose id is not in
            // TEST_CONTETNS_ID_LIST are dropped. When several tests share an id, the last one
            // wins, because d is overwritten on each match.
            foreach (var contentsId in Constants.TEST_CONTETNS_ID_LIST)
            {
                // 含まれる検査履歴のリストをcontentsIdで突合をしに行く
                Test d = null;
                foreach (var test in ret.testList)
                {
                    if (contentsId.Equals(test.contentsId)) d = test;
                    // reqSaiten becomes true when either of these two ids is selected. It is never
                    // set back to false here, so a reused object keeps an earlier true.
                    if("WVP11101UC".Equals(test.contentsId) ||
                        "WVP12501UC".Equals(test.contentsId))
                    {
                        if (test.isSelect)
                        {
                            ret.reqSaiten = true;
                        }
                    }
                }
                // 合致が見つからないということは該当のcontentsIdの検査は不足しているということ。
                if (d == null) d = new Test(contentsId);
                newTestList.Add(d);
            }
            ret.testList = newTestList;


            return ret;
        }

        /// <summary>
        /// The row is the profile cells, then runCnt, then runDate, in the order the DEBUG labels
        /// expect. profile must not be null, or the AddRange call throws NullReferenceException.
        /// </summary>
        public override List<string> toList(bool isOutput = false)
        {
            var ret = new List<string>();
            
            // プロフィール情報を抜く
            ret.AddRange(this.profile.toList());
            
            // 検査実施回数
            ret.Add(this.runCnt.ToString());

            ret.Add(this.runDate);


            // With the Conditional attribute, this call happens only in builds that define the
            // DEBUG symbol.
            if (isOutput) outputData(ret);
            return ret;
        }

        /// <summary>
        /// デバッグ用に検査履歴の情報をすべて出力する
        /// </summary>
        /// <param name="list"></param>
        [Conditional("DEBUG")]
        private static void outputData(List<string> list)
        {
            // Labels are paired with list entries by index, so the list must have no more entries
            // than the 12 names.
            var names = new string[] { "プロフィールID", "児童ID", "児童名", "生年月日・年", "生年月日・月", "生年月日・日", "性別", "学年", "組", "出席番号", "検査回数", "検査日"};
            for(int i = 0; i < list.Count; i++)
                Console.WriteLine(names[i] + ":" + list[i]);
        }


        /// <summary>
        /// Copied from assessment_count; RUN_CNT_DUMMY_ROW (-1) marks a placeholder row.
        /// </summary>
        public int runCnt { get; set; } = 0;
        /// <summary>
        /// Expected in yyyyMMddHHmmss form, the format createDispTestHistory parses.
        /// </summary>
        public string runDate { get; set; } = "";

        /// <summary>
        /// 整形したRunDate
        /// </summary>
        public string runDateDisp { get; set; } = "";
        /// <summary>
        /// After createDispTestHistory, this holds exactly one Test per id in
        /// TEST_CONTETNS_ID_LIST, in list order.
        /// </summary>
        public List<Test> testList { get; set; } = new List<Test>();

        /// <summary>
        /// すべての検査が終わっていたか
        /// </summary>
        public bool endFlg { get; set; } = false;

        /// <summary>
        /// すべての採点が終わっていたか
        /// </summary>
        public bool endSaiten { get; set; } = true;

        /// <summary>
        /// 採点要求しているものがあるか
        /// </summary>
        public bool reqSaiten { get; set; } = false;

        /// <summary>
        /// 結果確定しているか（所見有無フラグ)
        /// </summary>
        public int opinionFlg { get; set; } = 0;

        /// <summary>
        /// 採点結果表示中のものがあるか
        /// </summary>
        public bool dispSaiten { get; set; } = false;
    }
}
