/*
 * The code stores and loads assessment sets, the rows of trn_assessment_set, through SQLite. A
 * set's chosen tests live in AssessmentSetSelect rows keyed by the id from getSetId. select and
 * selectByNotDel turn those rows into testList for the screens, while selectJson attaches the raw
 * rows as a serialized member. insert writes the set row, then replaces the set's selections with
 * the selected Tests in testList. getNextId gives the next local set_id as the largest existing
 * set_id plus one.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using WAVESCommonLib.src.common.aop;
using WAVESCommonLib.src.common.constants;
using WAVESCommonLib.src.common.util;

namespace WAVESCommonLib.src.dto.db
{
    /// <summary>
    /// 検査実施セットのDTO
    /// </summary>
    [DataContract]
    public class TestSet : CommonDBDto
    {

        /// <summary>
        /// MAX over an empty table returns NULL, which the IsDBNull check leaves as 0, so the first
        /// id is 1. Example: existing set_ids 1, 2 and 5 give 6. s_set_id plays no part here.
        /// </summary>
        public static int getNextId(SQLiteConnection conn)
        {

            int ret = 0;
            using (var command = conn.CreateCommand())
            {
                command.CommandText = "SELECT max(set_id) AS max FROM trn_assessment_set";
                command.Prepare();
                using (SQLiteDataReader reader = command.ExecuteReader())
                while (reader.Read())
                {
                    if (!reader.IsDBNull(reader.GetOrdinal("max"))) ret = Convert.ToInt32(reader["max"]);
                }
            }
            return ret + 1;
        }

        /// <summary>
        /// The method returns every set row, deleted ones included, ordered by s_set_id and then
        /// set_id. For each row it runs one more query through AssessmentSetSelect while the reader
        /// is still open, and converts the result into testList.
        /// </summary>
        public static List<TestSet> select(SQLiteConnection conn)
        {
            List<TestSet> list = new List<TestSet>();
            using (var command = conn.CreateCommand())
            {
                command.CommandText = "SELECT * FROM trn_assessment_set order by s_set_id, set_id";
                command.Prepare();
                using (SQLiteDataReader reader = command.ExecuteReader())
                while (reader.Read())
                {
                    TestSet data = new TestSet
                    {
                        s_set_id = Convert.ToInt32(reader["s_set_id"]),
                        set_id = Convert.ToInt32(reader["set_id"]),
                        name = Convert.ToString(reader["name"]),
                        add_date = Convert.ToString(reader["add_date"]),
                        del_flg = Convert.ToInt32(reader["del_flg"]),
                    };
                    var selectList = AssessmentSetSelect.selectById(conn, data.s_set_id, data.set_id);
                    data.testList = AssessmentSetSelect.convertTest(selectList);
                    list.Add(data);
                }
            }
            return list;
        }
        /// <summary>
        /// The method works the same way as select but returns only rows with del_flg = 0.
        /// </summary>
        public static List<TestSet> selectByNotDel(SQLiteConnection conn)
        {
            List<TestSet> list = new List<TestSet>();
            using (var command = conn.CreateCommand())
            {
                command.CommandText = "SELECT * FROM trn_assessment_set WHERE del_flg = 0 ORDER BY s_set_id, set_id";
                command.Prepare();
                using (SQLiteDataReader reader = command.ExecuteReader())
                while (reader.Read())
                {
                    TestSet data = new TestSet
                    {
                        s_set_id = Convert.ToInt32(reader["s_set_id"]),
                        set_id = Convert.ToInt32(reader["set_id"]),
                        name = Convert.ToString(reader["name"]),
                        add_date = Convert.ToString(reader["add_date"]),
                        del_flg = Convert.ToInt32(reader["del_flg"]),
                    };
                    var selectList = AssessmentSetSelect.selectById(conn, data.s_set_id, data.set_id);
                    data.testList = AssessmentSetSelect.convertTest(selectList);
                    list.Add(data);
                }
            }
            return list;
        }
        /// <summary>
        /// Like select, this returns every row. It stores the raw AssessmentSetSelect rows in
        /// trn_assessment_set_select, a DataMember, instead of building testList, which is not
        /// serialized.
        /// </summary>
        public static List<TestSet> selectJson(SQLiteConnection conn)
        {
            List<TestSet> list = new List<TestSet>();
            using (var command = conn.CreateCommand())
            {
                command.CommandText = "SELECT * FROM trn_assessment_set order by s_set_id, set_id";
                command.Prepare();
                using (SQLiteDataReader reader = command.ExecuteReader())
                while (reader.Read())
                {
                    TestSet data = new TestSet
                    {
                        s_set_id = Convert.ToInt32(reader["s_set_id"]),
                        set_id = Convert.ToInt32(reader["set_id"]),
                        name = Convert.ToString(reader["name"]),
                        add_date = Convert.ToString(reader["add_date"]),
                        del_flg = Convert.ToInt32(reader["del_flg"]),
                    };
                    var selectList = AssessmentSetSelect.selectById(conn, data.s_set_id, data.set_id);
                    data.trn_assessment_set_select = selectList;
                    list.Add(data);
                }
            }
            return list;
        }

        /// <summary>
        /// The method inserts the set row first, then rebuilds the set's selections under
        /// getSetId(). If the INSERT throws, the selection rows are not reached.
        /// </summary>
        public void insert(SQLiteConnection conn)
        {
            using (var command = conn.CreateCommand())
            {
                command.CommandText = @"INSERT INTO trn_assessment_set (s_set_id, set_id, name, add_date, del_flg) VALUES (@s_set_id, @set_id, @name, @add_date, @del_flg)";
                command.Parameters.Add(new SQLiteParameter("s_set_id", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("set_id", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("name", DbType.String));
                command.Parameters.Add(new SQLiteParameter("add_date", DbType.String));
                command.Parameters.Add(new SQLiteParameter("del_flg", DbType.Int32));

                command.Parameters["s_set_id"].Value = this.s_set_id;
                command.Parameters["set_id"].Value = this.set_id;
                command.Parameters["name"].Value = this.name;
                command.Parameters["add_date"].Value = this.add_date;
                command.Parameters["del_flg"].Value = this.del_flg;

                command.Prepare();
                command.ExecuteNonQuery();
            }

            // Deleting first means a repeated insert replaces the selections instead of
            // duplicating them. Only Tests with isSelect set become rows.
            AssessmentSetSelect.delete(conn, getSetId());
            foreach (var test in this.testList)
            {
                if (test.isSelect)
                {
                    AssessmentSetSelect.insert(conn, getSetId(), test.contentsId);
                }
            }

        }

        /// <summary>
        /// The method removes only the trn_assessment_set row that matches both ids; no selection
        /// rows are deleted here.
        /// </summary>
        public static void delete(SQLiteConnection conn, int s_set_id, int set_id)
        {
            using (var command = conn.CreateCommand())
            {
                command.CommandText = @"DELETE FROM trn_assessment_set WHERE s_set_id = @s_set_id AND set_id = @set_id";
                command.Parameters.Add(new SQLiteParameter("s_set_id", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("set_id", DbType.Int32));
                command.Parameters["s_set_id"].Value = s_set_id;
                command.Parameters["set_id"].Value = set_id;
                command.Prepare();
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// The method removes every row in trn_assessment_set.
        /// </summary>
        public static void deleteAll(SQLiteConnection conn)
        {
            using (var command = conn.CreateCommand())
            {
                command.CommandText = @"DELETE FROM trn_assessment_set";
                command.Prepare();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The method updates name, add_date and del_flg on the row matching both ids. The ids and
        /// the selection rows stay as they are.
        /// </summary>
        public void update(SQLiteConnection conn)
        {
            using (var command = conn.CreateCommand())
            {
                command.CommandText = @"UPDATE trn_assessment_set SET name=@name, add_date=@add_date, del_flg=@del_flg WHERE s_set_id = @s_set_id AND set_id = @set_id";
                command.Parameters.Add(new SQLiteParameter("s_set_id", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("set_id", DbType.Int32));
                command.Parameters.Add(new SQLiteParameter("name", DbType.String));
                command.Parameters.Add(new SQLiteParameter("add_date", DbType.String));
                command.Parameters.Add(new SQLiteParameter("del_flg", DbType.Int32));

                command.Parameters["s_set_id"].Value = this.s_set_id;
                command.Parameters["set_id"].Value = this.set_id;
                command.Parameters["name"].Value = this.name;
                command.Parameters["add_date"].Value = this.add_date;
                command.Parameters["del_flg"].Value = this.del_flg;
                command.Prepare();
                command.ExecuteNonQuery();
            }
        }



        /// <summary>
        /// Only members marked DataMember are serialized, so set_id and testList are left out of
        /// the data contract.
        /// </summary>
        [DataMember(Name = "s_set_id")]
        public int s_set_id { get; set; } = 0;
        /// <summary>
        /// This is the local id, usually taken from getNextId.
        /// </summary>
        public int set_id { get; set; } = 0;
        [DataMember(Name = "name")]
        public string name { get; set; } = "";
        [DataMember(Name = "add_date")]
        public string add_date { get; set; } = "";
        [DataMember(Name = "del_flg")]
        public int del_flg { get; set; } = 0;
        [DataMember(Name = "trn_assessment_set_select")]
        public List<AssessmentSetSelect> trn_assessment_set_select { get; set; } = new List<AssessmentSetSelect>();
        /// <summary>
        /// insert reads this list to write selection rows; it is not serialized.
        /// </summary>
        public List<Test> testList { get; set; } = new List<Test>();

        /// <summary>
        /// 使用するセットIDを返す
        /// </summary>
        /// <returns></returns>
        public int getSetId()
        {
            // setIdが登録されていたらそちらを正としてつかう
            if (s_set_id == 0){
                // Example: s_set_id 0 with set_id 3 gives 3, while s_set_id 7 with set_id 3 gives
                // 7.
                return set_id;
            } else return s_set_id;
        }

    }

}
