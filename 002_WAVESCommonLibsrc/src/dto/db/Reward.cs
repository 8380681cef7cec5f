/*
 * Reads and writes rows of trn_training_reward. Each row is keyed by profile_id, trainning_no and
 * reward_definition_id, where the last holds the level milestone (5, 10, 15 and so on) that the
 * reward belongs to. compReword and changeReword first delete one training's rows for a profile
 * and then insert one row per reached milestone, each with isNew set to 1; update later rewrites
 * only isNew. selectRewardData lays the stored rows over the fixed catalog from getRewordDataList,
 * so callers always get every catalog reward with its earned and new flags. Every method takes an
 * open SQLiteConnection and leaves it open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Runtime.Serialization;
using WAVESCommonLib.src.common.constants;

namespace WAVESCommonLib.src.dto.db
{
    /// <summary>
    /// Data contract serialization includes only members marked DataMember. The three declared in
    /// this class use their own names as their serialized names.
    /// </summary>
    [DataContract]
    public class Reward : Base
    {
        /// <summary>
        /// Returns every stored reward of one profile, in whatever order SQLite yields them,
        /// because the query has no ORDER BY. Returns an empty list when the profile has none. The
        /// profile_id, trainning_no and reward_definition_id columns are read without a null check,
        /// so a NULL in any of them makes Convert.ToInt32 throw InvalidCastException.
        /// </summary>
        public static List<Reward> select(
            SQLiteConnection conn,
            int profile_id)
        {
            List<Reward> rewardList = new List<Reward>();

            using (SQLiteCommand cmd2 = conn.CreateCommand())
            {
                cmd2.CommandText = "SELECT * FROM trn_training_reward WHERE profile_id = @profile_id";
                // The parameter is added without the @ prefix; System.Data.SQLite binds it by name
                // to @profile_id in the query text.
                cmd2.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd2.Parameters["profile_id"].Value = profile_id;

                cmd2.Prepare();

                using (SQLiteDataReader dataReader = cmd2.ExecuteReader())
                while (dataReader.Read())
                {
                    Reward db = new Reward();
                    db.profile_id = Convert.ToInt32(dataReader["profile_id"]);
                    db.trainning_no = Convert.ToInt32(dataReader["trainning_no"]);
                    // isNew is the only column read with a NULL check. When it is NULL, the object
                    // keeps its default of 0, which selectRewardData reads as not new.
                    if (!dataReader.IsDBNull(dataReader.GetOrdinal("isNew")))
                    {
                        db.isNew = Convert.ToInt32(dataReader["isNew"]);

                    }
                    db.reward_definition_id = Convert.ToInt32(dataReader["reward_definition_id"]);
                    rewardList.Add(db);
                }
            }

            return rewardList;
        }

        /// <summary>
        /// Looks up one reward by its full key. The Reward is created before the query and returned
        /// even when no row matches, so a miss comes back as an object with profile_id 0,
        /// trainning_no 0, isNew 0 and reward_definition_id 0 rather than as null. The loop
        /// overwrites the same object, so if several rows matched, the last one read would win.
        /// </summary>
        public static Reward selectRewardByKey(
            SQLiteConnection conn,
            int profile_id,
            int trainning_no,
            int reward_definition_id)
        {
            Reward db = new Reward();
            using (SQLiteCommand cmd2 = conn.CreateCommand())
            {
                cmd2.CommandText = "SELECT * FROM trn_training_reward WHERE profile_id = @profile_id AND trainning_no = @trainning_no AND reward_definition_id = @reward_definition_id";
                cmd2.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd2.Parameters.Add(new SQLiteParameter("trainning_no", DbType.Int32));
                cmd2.Parameters.Add(new SQLiteParameter("reward_definition_id", DbType.Int32));
                cmd2.Parameters["profile_id"].Value = profile_id;
                cmd2.Parameters["trainning_no"].Value = trainning_no;
                cmd2.Parameters["reward_definition_id"].Value = reward_definition_id;

                cmd2.Prepare();

                using (SQLiteDataReader dataReader = cmd2.ExecuteReader())
                while (dataReader.Read())
                {
                    db.profile_id = Convert.ToInt32(dataReader["profile_id"]);
                    db.trainning_no = Convert.ToInt32(dataReader["trainning_no"]);
                    if (!dataReader.IsDBNull(dataReader.GetOrdinal("isNew")))
                    {
                        db.isNew = Convert.ToInt32(dataReader["isNew"]);

                    }
                    db.reward_definition_id = Convert.ToInt32(dataReader["reward_definition_id"]);
                }
            }

            return db;
        }

        /// <summary>
        /// Builds the catalog view for one profile by comparing each catalog entry with each stored
        /// row. A match needs the same training number and the entry's level equal to
        /// reward_definition_id. Example: a row with trainning_no 2, reward_definition_id 15 and
        /// isNew 1 turns catalog entry (2, 15) into isGet true and isNew true. A stored row whose
        /// pair is not in the catalog, such as any row for training 3, is simply dropped.
        /// </summary>
        public static List<RewardData> selectRewardData(SQLiteConnection conn, int profile_id)
        {
            var rewordListDb = select(conn, profile_id);

            // getRewordDataList builds a new list on every call, so setting the flags here never
            // changes the list another caller received.
            var rewordList = getRewordDataList();

            foreach (var d in rewordList)
            {
                foreach (var db in rewordListDb)
                {
                    if (d.trainningNo == db.trainning_no && d.level == db.reward_definition_id)
                    {
                        d.isGet = true;
                        d.isNew = db.isNew == 1;
                    }
                }
            }

            return rewordList;
        }

        /// <summary>
        /// Marks every milestone up to a training's level cap as earned and new. Deleting first
        /// keeps each key from being inserted twice, and it also resets isNew to 1 on rewards the
        /// profile already had. The delete and the inserts are separate statements, so if an insert
        /// throws, the delete and any earlier inserts remain in effect.
        /// </summary>
        public static void compReword(SQLiteConnection conn, int profile_id, int trainning_no)
        {
            //削除処理

            deleteByTrainningNo(conn, profile_id, trainning_no);

            // The cap is MAX_LEVEL unless the training is one of the line-connect trainings
            // checked below, which use their own caps. G3 and T1 share one cap.
            var level = TraningConstants.MAX_LEVEL;
            //難易度上限設定

            if (trainning_no == TraningConstants.TRANING_LINECONNECT_G1_NO)
            {
                level = TraningConstants.MAX_LEVEL_LINE_CONNECT1;
            }
            else if (trainning_no == TraningConstants.TRANING_LINECONNECT_G2_NO)
            {
                level = TraningConstants.MAX_LEVEL_LINE_CONNECT2;
            }
            else if (trainning_no == TraningConstants.TRANING_LINECONNECT_G3_NO || trainning_no == TraningConstants.TRANING_LINECONNECT_T1_NO)
            {
                level = TraningConstants.MAX_LEVEL_LINE_CONNECT3;
            }


            //画像を払底する
            var db = new Reward();
            // The loop steps through milestones 5, 10, 15 up to the cap. For example, a cap of 50
            // inserts ten rows (5 through 50), a cap of 12 inserts only 5 and 10, and a cap below
            // 5 inserts nothing, so the training ends with no rows. One Reward object is reused
            // for every insert; this works because insert reads the fields at the moment it is
            // called.
            for (int i = 5; i <= level; i += 5)
            {
                db.profile_id = profile_id;
                db.reward_definition_id = i;
                db.trainning_no = trainning_no;
                db.isNew = 1;
                db.insert(conn);
            }
        }

        /// <summary>
        /// Rewrites one training's rewards so they match a given level, using MAX_LEVEL as the
        /// upper bound no matter which training it is. Example: level 12 deletes the old rows,
        /// inserts milestones 5 and 10, and returns when i reaches 15. Level 4 deletes the old rows
        /// and inserts nothing.
        /// </summary>
        public static void changeReword(SQLiteConnection conn, int profile_id, int trainning_no, int level)
        {
            //削除処理
            deleteByTrainningNo(conn, profile_id, trainning_no);

            var db = new Reward();

            for (int i = 5; i <= TraningConstants.MAX_LEVEL; i += 5)
            {
                if (level < i)
                {
                    // Nothing follows the loop, so returning here has the same effect as breaking
                    // out of it: every milestone above level is skipped.
                    return;
                }

                db.profile_id = profile_id;
                db.reward_definition_id = i;
                db.trainning_no = trainning_no;
                db.isNew = 1;
                db.insert(conn);
            }
        }

        /// <summary>
        /// Removes every reward row of the profile, across all trainings.
        /// </summary>
        public static void deleteByProfileId(SQLiteConnection conn, int profile_id)
        {
            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = "DELETE FROM trn_training_reward WHERE profile_id = @profile_id";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters["profile_id"].Value = profile_id;

                cmd.Prepare();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Removes one training's reward rows for a profile. compReword and changeReword call it
        /// before re-inserting that training's milestones.
        /// </summary>
        public static void deleteByTrainningNo(SQLiteConnection conn, int profile_id, int trainning_no)
        {
            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = "DELETE FROM trn_training_reward WHERE profile_id = @profile_id AND trainning_no = @trainning_no";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("trainning_no", DbType.String));
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["trainning_no"].Value = trainning_no;

                cmd.Prepare();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes the current values of the four fields as a new row. It does not look for an
        /// existing row with the same key; the callers in this class delete first.
        /// </summary>
        public void insert(SQLiteConnection conn)
        {
            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = @"insert into trn_training_reward 
                ( profile_id,trainning_no,isNew,reward_definition_id) values 
                (@profile_id,@trainning_no,@isNew,@reward_definition_id)";

                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("trainning_no", DbType.String));
                cmd.Parameters.Add(new SQLiteParameter("isNew", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("reward_definition_id", DbType.Int32));

                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["trainning_no"].Value = trainning_no;
                cmd.Parameters["isNew"].Value = isNew;
                cmd.Parameters["reward_definition_id"].Value = reward_definition_id;
                cmd.Prepare();
                cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Moves every reward row from profile_id to new_profile_id in a single UPDATE. Rows of
        /// other profiles are untouched.
        /// </summary>
        public static void changeProfileId(SQLiteConnection conn, int profile_id, int new_profile_id)
        {
            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = @"UPDATE trn_training_reward 
                SET 
                    profile_id = @new_profile_id
                WHERE 
                    profile_id = @profile_id";

                cmd.Parameters.Add(new SQLiteParameter("new_profile_id", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters["new_profile_id"].Value = new_profile_id;
                cmd.Parameters["profile_id"].Value = profile_id;

                cmd.Prepare();
                cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// 広場で払底したもののリストを返却する
        /// </summary>
        /// <returns></returns>
        public static List<RewardData> getRewordDataList()
        {

            // The fixed catalog, with 108 entries. Trainings 1, 2, 4, 5, 6 and 11 to 14 each list
            // milestones 5 to 50. Training 7 lists only 5 and 10, training 8 goes up to 20, and
            // trainings 9 and 10 go up to 30. Training 3 has no entries. Every entry starts with
            // isGet and isNew false. A stored reward for a pair that is not listed here never
            // appears in selectRewardData.
            var rewordList = new List<RewardData>() {
                new RewardData(1,  5,  false,false),
                new RewardData(1 , 10,  false,false),
                new RewardData(1 , 15,  false,false),
                new RewardData(1 , 20,  false,false),
                new RewardData(1 , 25,  false,false),
                new RewardData(1 , 30,  false,false),
                new RewardData(1 , 35, false,false),
                new RewardData(1 , 40,  false,false),
                new RewardData(1 , 45,  false,false),
                new RewardData(1 , 50,  false,false),
                new  RewardData(2,  5,  false,false),
                new RewardData(2 , 10,  false,false),
                new RewardData(2 , 15,  false,false),
                new RewardData(2 , 20,  false,false),
                new RewardData(2 , 25,  false,false),
                new RewardData(2 , 30,  false,false),
                new RewardData(2 , 35, false,false),
                new RewardData(2 , 40,  false,false),
                new RewardData(2 , 45,  false,false),
                new RewardData(2 , 50,  false,false),
                new RewardData(4 , 5,  false,false),
                new RewardData(4 , 10,  false,false),
                new RewardData(4 , 15,  false,false),
                new RewardData(4 , 20,  false,false),
                new RewardData(4 , 25,  false,false),
                new RewardData(4 , 30,  false,false),
                new RewardData(4 , 35, false,false),
                new RewardData(4 , 40,  false,false),
                new RewardData(4 , 45,  false,false),
                new RewardData(4 , 50,  false,false),
                new RewardData(5 , 5,  false,false),
                new RewardData(5 , 10,  false,false),
                new RewardData(5 , 15,  false,false),
                new RewardData(5 , 20,  false,false),
                new RewardData(5 , 25,  false,false),
                new RewardData(5 , 30,  false,false),
                new RewardData(5 , 35, false,false),
                new RewardData(5 , 40,  false,false),
                new RewardData(5 , 45,  false,false),
                new RewardData(5 , 50,  false,false),
                new  RewardData(6,  5,  false,false),
                new RewardData(6 , 10,  false,false),
                new RewardData(6 , 15,  false,false),
                new RewardData(6 , 20,  false,false),
                new RewardData(6 , 25,  false,false),
                new RewardData(6 , 30,  false,false),
                new RewardData(6 , 35, false,false),
                new RewardData(6 , 40,  false,false),
                new RewardData(6 , 45,  false,false),
                new RewardData(6 , 50,  false,false),
                new  RewardData(7,  5,  false,false),
                new RewardData(7 , 10,  false,false),
                new  RewardData(8 , 5,  false,false),
                new RewardData(8 , 10,  false,false),
                new RewardData(8 , 15,  false,false),
                new RewardData(8 , 20,  false,false),
                new  RewardData(9 , 5,  false,false),
                new RewardData(9 , 10,  false,false),
                new RewardData(9 , 15,  false,false),
                new RewardData(9 , 20,  false,false),
                new RewardData(9 , 25,  false,false),
                new RewardData(9 , 30,  false,false),
                new  RewardData(10,  5,  false,false),
                new RewardData(10 , 10,  false,false),
                new RewardData(10 , 15,  false,false),
                new RewardData(10 , 20,  false,false),
                new RewardData(10, 25,  false,false),
                new RewardData(10, 30,  false,false),
                new  RewardData(11,  5,  false,false),
                new RewardData(11 , 10,  false,false),
                new RewardData(11 , 15,  false,false),
                new RewardData(11 , 20,  false,false),
                new RewardData(11 , 25,  false,false),
                new RewardData(11 , 30,  false,false),
                new RewardData(11 , 35, false,false),
                new RewardData(11 , 40,  false,false),
                new RewardData(11 , 45,  false,false),
                new RewardData(11 , 50,  false,false),
                new  RewardData(12,  5,  false,false),
                new RewardData(12 , 10,  false,false),
                new RewardData(12 , 15,  false,false),
                new RewardData(12 , 20,  false,false),
                new RewardData(12 , 25,  false,false),
                new RewardData(12 , 30,  false,false),
                new RewardData(12 , 35, false,false),
                new RewardData(12 , 40,  false,false),
                new RewardData(12 , 45,  false,false),
                new RewardData(12 , 50,  false,false),
                new  RewardData(13,  5,  false,false),
                new RewardData(13 , 10,  false,false),
                new RewardData(13 , 15,  false,false),
                new RewardData(13 , 20,  false,false),
                new RewardData(13 , 25,  false,false),
                new RewardData(13 , 30,  false,false),
                new RewardData(13 , 35, false,false),
                new RewardData(13 , 40,  false,false),
                new RewardData(13 , 45,  false,false),
                new RewardData(13 , 50,  false,false),
                new  RewardData(14,  5,  false,false),
                new RewardData(14 , 10,  false,false),
                new RewardData(14 , 15,  false,false),
                new RewardData(14 , 20,  false,false),
                new RewardData(14 , 25,  false,false),
                new RewardData(14 , 30,  false,false),
                new RewardData(14 , 35, false,false),
                new RewardData(14 , 40,  false,false),
                new RewardData(14 , 45,  false,false),
                new RewardData(14 , 50,  false,false)
            };
            // A new list is built on each call, so callers can set the flags on their copy freely.
            return rewordList;
        }

        [DataMember(Name = "trainning_no")]
        public int trainning_no { get; set; } = 0;
        /// <summary>
        /// 1 marks a reward the profile has not yet seen; selectRewardData turns exactly 1 into
        /// true and every other value into false.
        /// </summary>
        [DataMember(Name = "isNew")]
        public int isNew { get; set; } = 0;
        /// <summary>
        /// Holds the level milestone (a multiple of 5) that this reward is for. It is matched
        /// against RewardData.level in selectRewardData.
        /// </summary>
        [DataMember(Name = "reward_definition_id")]
        public int reward_definition_id = 0;

        /// <summary>
        /// Rewrites only isNew on the row that matches all three key fields. When no row matches,
        /// nothing changes and no error is raised.
        /// </summary>
        public void update(SQLiteConnection conn)
        {
            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = "UPDATE trn_training_reward SET isNew=@isNew WHERE profile_id = @profile_id AND trainning_no = @trainning_no AND reward_definition_id = @reward_definition_id";
                cmd.Parameters.Add(new SQLiteParameter("profile_id", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("trainning_no", DbType.String));
                cmd.Parameters.Add(new SQLiteParameter("isNew", DbType.Int32));
                cmd.Parameters.Add(new SQLiteParameter("reward_definition_id", DbType.Int32));
                cmd.Parameters["profile_id"].Value = profile_id;
                cmd.Parameters["trainning_no"].Value = trainning_no;
                cmd.Parameters["isNew"].Value = isNew;
                cmd.Parameters["reward_definition_id"].Value = reward_definition_id;

                cmd.Prepare();
                cmd.ExecuteNonQuery();
            }
        }



    }
}
