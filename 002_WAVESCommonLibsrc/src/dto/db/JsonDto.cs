/*
 * Builds and applies a JSON payload that holds a profile's assessment sets, progress and per-type
 * result lists. setJsonData reads the database and fills each progress detail's result map through
 * reflection on the classes in Constants.ASSESSMENT_TYPE_CLASS_LIST, each found by name:
 * getJsonKey, select, delete. When s_profile_id is non-zero it first compares against a
 * JsonProgressIndexDto index for that s_profile_id and skips result lists that are not newer.
 * insert goes the other way: for each progress and detail it deletes the stored rows and writes
 * the payload's rows, so applying the same payload again replaces rather than duplicates.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.Runtime.Serialization;
using WAVESCommonLib.src.common.constants;

namespace WAVESCommonLib.src.dto.db
{
    [DataContract]
    public class JsonDto : BaseDto
    {
        [DataMember(Name = "user_id")]
        public string user_id { get; set; }

        [DataMember(Name = "password")]
        public string password { get; set; }

        /// <summary>
        /// Zero marks the registration case in both setJsonData and insert.
        /// </summary>
        [DataMember(Name = "s_profile_id")]
        public int s_profile_id { get; set; }

        /// <summary>
        /// Has no DataMember attribute, so DataContract serialization neither writes nor reads it.
        /// After deserialization it holds whatever default value was set.
        /// </summary>
        public int profile_id { get; set; }

        [DataMember(Name = "change")]
        public List<ChangeDto> change { get; set; } = new List<ChangeDto>();

        [DataMember(Name = "assessment_set")]
        public List<TestSet> assessment_set { get; set; } = new List<TestSet>();

        [DataMember(Name = "profile")]
        public List<Profile> profile { get; set; } = new List<Profile>();

        [DataMember(Name = "progress")]
        public List<Progress> progress { get; set; } = new List<Progress>();

        [DataMember(Name = "assessment_biko")]
        public List<AssessmentBiko> assessment_biko { get; set; } = new List<AssessmentBiko>();

        /// <summary>
        /// Only profileList[0] drives the lookups, and an empty list throws. In the else branch
        /// jsonProgressIndexDtoList must contain an entry for that profile's s_profile_id, or the
        /// indexer throws.
        /// </summary>
        public static JsonDto setJsonData(SQLiteConnection conn, List<Profile> profileList, Dictionary<int, JsonProgressIndexDto> jsonProgressIndexDtoList)
        {
            var dto = new JsonDto();
            var profile = profileList[0];
            var testSets = TestSet.selectJson(conn);
            //试験セット
            dto.assessment_set = testSets;
            //登録時の場合
            if (profile.s_profile_id == 0)
            {
                dto.s_profile_id = profile.s_profile_id;
                dto.profile_id = profile.profile_id;
                dto.profile = profileList;
                dto.progress = Progress.selectByProfileId(conn, profile.getProfileId());
                foreach (var progress in dto.progress)
                {
                    foreach (var progressDetail in progress.progressDetail)
                    {
                        // Each assessment type maps to one or more result classes. Each class
                        // gives the key its list is stored under and loads that list for this
                        // profile, assessment_count and type.
                        var dtoList = Constants.ASSESSMENT_TYPE_CLASS_LIST[progressDetail.assessment_type];
                        foreach (var classDto in dtoList)
                        {
                            dynamic assessmentBaseDto = Activator.CreateInstance(classDto);
                            var jsonKey = (String)classDto.GetMethod("getJsonKey").Invoke(assessmentBaseDto, new object[] { progressDetail.assessment_type });
                            // 項目別の試験結果情報取得
                            progressDetail.result[jsonKey] = (ArrayList)classDto.GetMethod("select").Invoke(assessmentBaseDto, new object[] { conn, profile.profile_id, progress.assessment_count, progressDetail.assessment_type });
                        }
                    }
                }
            }
            else //データを下ろす場合
            {
                dto.s_profile_id = profile.s_profile_id;
                dto.profile_id = profile.profile_id;
                // The profile is sent only when its add_date differs from the index copy;
                // otherwise dto.profile stays the empty default list.
                if (!profile.add_date.Equals(jsonProgressIndexDtoList[profile.s_profile_id].profile.add_date))
                {
                    dto.profile = new List<Profile> { profile };
                }

                dto.progress = Progress.selectByProfileId(conn, profile.getProfileId());
                foreach (var progress in dto.progress)
                {
                    foreach (var progressDetail in progress.progressDetail)
                    {
                        var updFlg = false;
                        // A detail matches an index entry on assessment_count, start_date and
                        // assessment_type together. updFlg records that any match was found, even
                        // when the data turns out not to be newer.
                        foreach (var progressIndex in jsonProgressIndexDtoList[profile.s_profile_id].progress)
                        {
                            if (progressDetail.assessment_count == progressIndex.assessment_count
                                && progress.start_date.Equals(progressIndex.start_date)
                                && progressDetail.assessment_type.Equals(progressIndex.assessment_type))
                            {
                                updFlg = true;
                                // A detail with a comp_date is sent when the index has none or has
                                // an older one, so equal dates are skipped. Both dates must parse
                                // as yyyyMMddHHmmss or ParseExact throws.
                                if (!progressDetail.comp_date.Equals(""))
                                {
                                    //末受験日比較
                                    if (progressIndex.comp_date.Equals("") || DateTime.ParseExact(progressDetail.comp_date, "yyyyMMddHHmmss", CultureInfo.InvariantCulture) > DateTime.ParseExact(progressIndex.comp_date, "yyyyMMddHHmmss", CultureInfo.InvariantCulture))
                                    {
                                        var dtoList = Constants.ASSESSMENT_TYPE_CLASS_LIST[progressDetail.assessment_type];
                                        foreach (var classDto in dtoList)
                                        {
                                            dynamic assessmentBaseDto = Activator.CreateInstance(classDto);
                                            var jsonKey = (String)classDto.GetMethod("getJsonKey").Invoke(assessmentBaseDto, new object[] { progressDetail.assessment_type });
                                            // 項目別の試験結果情報取得
                                            progressDetail.result[jsonKey] = (ArrayList)classDto.GetMethod("select").Invoke(assessmentBaseDto, new object[] { conn, profile.profile_id, progress.assessment_count, progressDetail.assessment_type });
                                        }
                                    }
                                }
                                else
                                {
                                    //進捗度比較
                                    if (progressDetail.progress > progressIndex.progress)
                                    {
                                        var dtoList = Constants.ASSESSMENT_TYPE_CLASS_LIST[progressDetail.assessment_type];
                                        foreach (var classDto in dtoList)
                                        {
                                            dynamic assessmentBaseDto = Activator.CreateInstance(classDto);
                                            var jsonKey = (String)classDto.GetMethod("getJsonKey").Invoke(assessmentBaseDto, new object[] { progressDetail.assessment_type });
                                            // 項目別の試験結果情報取得
                                            progressDetail.result[jsonKey] = (ArrayList)classDto.GetMethod("select").Invoke(assessmentBaseDto, new object[] { conn, profile.profile_id, progress.assessment_count, progressDetail.assessment_type });
                                        }
                                    }
                                }
                            }
                        }
                        // A detail absent from the index is always sent with all its result lists.
                        if (!updFlg)
                        {
                            var dtoList = Constants.ASSESSMENT_TYPE_CLASS_LIST[progressDetail.assessment_type];
                            foreach (var classDto in dtoList)
                            {
                                dynamic assessmentBaseDto = Activator.CreateInstance(classDto);
                                var jsonKey = (String)classDto.GetMethod("getJsonKey").Invoke(assessmentBaseDto, new object[] { progressDetail.assessment_type });
                                // 項目別の試験結果情報取得
                                progressDetail.result[jsonKey] = (ArrayList)classDto.GetMethod("select").Invoke(assessmentBaseDto, new object[] { conn, profile.profile_id, progress.assessment_count, progressDetail.assessment_type });
                            }
                        }
                    }
                }
            }
            return dto;
        }

        /// <summary>
        /// Applies a deserialized payload. It returns true whenever it finishes, and any failure
        /// comes out as an exception from the data calls.
        /// </summary>
        public bool insert(SQLiteConnection conn)
        {
            //進捗度の登録、更新
            var assessmentTypeList = Constants.ASSESSMENT_TYPE_LIST;
            var progressList = this.progress;
            foreach (var progress in progressList)
            {
                //登録時のprofile_id：　s_profile_id = 0
                //更新時のprofile_id：　profile_id = 0
                if (this.s_profile_id == 0)
                {
                    progress.profile_id = this.profile_id;
                }
                else
                {
                    progress.profile_id = this.s_profile_id;
                }
                //既存データの削除
                Progress.delete(conn, progress.profile_id, progress.assessment_count);
                //データ挿入
                progress.insert(conn);
                //試験結果情報の登録
                foreach (var progressDetail in progress.progressDetail)
                {
                    // The chosen id is copied onto each detail so that its delete, insert and
                    // every result-class call use the same profile.
                    progressDetail.profile_id = progress.profile_id;
                    //データ削除
                    progressDetail.delete(conn);
                    //データ挿入
                    progressDetail.insert(conn);
                    //試験結果情報の挿入
                    foreach (var assessmentType in assessmentTypeList)
                    {
                        // Every known assessment type is tried for each detail. Keys absent from
                        // this detail's result are skipped, so only lists present in the payload
                        // replace stored rows.
                        var dtoList = Constants.ASSESSMENT_TYPE_CLASS_LIST[assessmentType];
                        foreach (var classDto in dtoList)
                        {
                            dynamic assessmentBaseDto = Activator.CreateInstance(classDto);
                            var jsonKey = (String)classDto.GetMethod("getJsonKey").Invoke(assessmentBaseDto, new object[] { assessmentType });
                            if (!progressDetail.result.ContainsKey(jsonKey))
                            {
                                continue;
                            }
                            //该当する確定回数・項目別のデータ情報削除
                            classDto.GetMethod("delete").Invoke(assessmentBaseDto, new object[] { conn, progress.profile_id, progress.assessment_count, progressDetail.assessment_type });
                            // One instance is reused for all rows of a list: setJsonValue loads
                            // one JSON object into it and insert writes it at once, before the
                            // next object overwrites the values.
                            AssessmentBaseDto dto = assessmentBaseDto;
                            ArrayList resultList = progressDetail.result[jsonKey];
                            // Each element is cast to JObject, so the list must hold JSON objects,
                            // as it does after deserialization.
                            foreach (JObject result in resultList)
                            {
                                dto.setJsonValue(progress.profile_id, progress.assessment_count, progressDetail.assessment_type, result);
                                dto.insert(conn);
                            }
                        }
                    }
                }
            }
            return true;
        }
    }

    /// <summary>
    /// One entry of the payload's change list, pairing an old assessment_count with a new one.
    /// </summary>
    [DataContract]
    public class ChangeDto
    {
        [DataMember(Name = "old_assessment_count")]
        public int old_assessment_count { get; set; }

        [DataMember(Name = "new_assessment_count")]
        public int new_assessment_count { get; set; }
    }
}
