/*
 * Manages the local SQLite database file waves.db in the save-data folder. It builds the
 * connection string, creates the file when it is missing, creates every table and seeds version
 * data, and empties the stored tables. createDbAndTables is the setup entry point: it creates an
 * empty file if needed and then calls createTables, whose statements all use IF NOT EXISTS, so
 * repeated calls leave existing tables and rows in place. All methods are static and share no
 * state; each schema or delete operation opens its own connection from getConnection and runs all
 * of its statements in one transaction. deleteTranTables assumes createTables has already run.
 */
using System.Data.SQLite;
using System.IO;
using WAVESCommonLib.Properties;
using WAVESCommonLib.src.common.util;

namespace WAVESCommonLib.src.dto.db {
    /// <summary>
    /// Sealed class with static methods only and no fields, so each call works only through the
    /// file system and a connection it creates itself.
    /// </summary>
    public sealed class Dao {


        /// <summary>
        /// コネクション取得
        /// </summary>
        public static SQLiteConnection getConnection() {
            // The connection is returned unopened; the caller must open and dispose it, as
            // createTables and deleteTranTables do with using blocks. Each call builds a new
            // connection object.
            var conn = new SQLiteConnection(getDbPath());
            return conn;
        }

        /// <summary>
        /// テーブルの作成
        /// </summary>
        public static void createDbAndTables() {
            // getDbFile also calls createCommonDirectry on the save-data path, so the folder step
            // runs before the existence check and CreateFile.
            string databaseFile = getDbFile();

            // CreateFile makes a zero-length file, so skipping it when the file already exists is
            // what keeps stored rows intact.
            if (FileUtil.existsFile(databaseFile) == false) {
                // A zero-length file is an empty SQLite database; the schema is added afterwards
                // by createTables.
                SQLiteConnection.CreateFile(databaseFile);
            }

            // Runs on every call, whether the file is new or not, and relies on IF NOT EXISTS for
            // repeat runs; a table that already exists keeps its old columns, since nothing here
            // alters an existing table.
            createTables();

        }
        /// <summary>
        /// データベースファイル名を保持する
        /// </summary>
        public static string getDbPath() {
            // Builds a connection string, not a file path; getDbFile builds the file path from the
            // same folder.
            string exePath = FileUtil.getSaveDataPath();
            // Path.Combine with a single argument returns it unchanged, so this is plain
            // concatenation with no separator added. The string names the same file as getDbFile
            // only when the save-data path ends with a separator, e.g. "C:\Save\" gives "Data
            // Source=C:\Save\waves.db".
            return Path.Combine("Data Source=" + exePath + "waves.db");
        }


        /// <summary>
        /// Returns the database file path used for the existence check and CreateFile, as opposed
        /// to the connection string from getDbPath.
        /// </summary>
        public static string getDbFile() {

            string dataPath = FileUtil.getSaveDataPath();
            // Called every time a path is requested, before it is returned, so callers such as
            // createDbAndTables can create the file inside that folder.
            FileUtil.createCommonDirectry(dataPath);
            // Unlike the concatenation in getDbPath, Path.Combine inserts a separator when
            // dataPath does not end with one.
            return Path.Combine(dataPath, "waves.db");

        }

        /// <summary>
        /// Same folder step as getDbFile, but for a second file name, waves_bk.db, placed next to
        /// waves.db.
        /// </summary>
        public static string getDbFile2() {

            string dataPath = FileUtil.getSaveDataPath();
            FileUtil.createCommonDirectry(dataPath);
            return Path.Combine(dataPath, "waves_bk.db");

        }
        /// <summary>
        /// トランザクションを使用し、テーブルを作成、初期データのインサートを行います。
        /// </summary>
        public static void createTables() {

            // One connection, one transaction and one command carry every statement below; the
            // nested using blocks dispose them in reverse order even when a statement throws.
            using (SQLiteConnection conn = Dao.getConnection()) {

                // 接続
                conn.Open();

                // If any statement throws, Commit is never reached and disposing the transaction
                // rolls everything back. In SQLite, CREATE TABLE is transactional too, so the
                // tables and the seed row are created together or not at all.
                using (SQLiteTransaction transaction = conn.BeginTransaction()) {


                    // The single command is reused by replacing CommandText; its Parameters
                    // collection persists across texts, which is why it is cleared after the seed
                    // insert.
                    using (SQLiteCommand cmd = conn.CreateCommand()) {
                        // Unlike most tables below, trn_profile declares no primary key, so the
                        // schema accepts repeated profile_id or s_profile_id values.
                        cmd.CommandText = @"CREATE TABLE IF NOT EXISTS `trn_profile` ( 
                        `s_profile_id` INTEGER
                        , `profile_id` INTEGER
                        , `student_id` TEXT
                        , `student_nick_name` TEXT
                        , `student_birthday_year` TEXT
                        , `student_birthday_month` TEXT
                        , `student_birthday_day` TEXT
                        , `student_sex` INTEGER
                        , `student_grade` INTEGER
                        , `student_class` TEXT
                        , `student_attendance_number` INTEGER
                        , `add_date` TEXT
                        , `del_flg` INTEGER
                        , `demo_flg` INTEGER
                        )";
                        cmd.ExecuteNonQuery();
                        // trn_app_data has no key; it holds the version row that is seeded just
                        // below only when the table is empty.
                        cmd.CommandText = @"CREATE TABLE IF NOT EXISTS `trn_app_data` (
                            `assessment_app_version` TEXT
                            , `training_app_version` TEXT
                        )";
                        cmd.ExecuteNonQuery();

                        // Counts existing rows by reading them all, to decide whether the seed row
                        // is needed.
                        cmd.CommandText = "SELECT * FROM trn_app_data";
                        // The reader must be closed before this command runs another statement on
                        // the connection, which is what sdr.Close below does.
                        SQLiteDataReader sdr = cmd.ExecuteReader();
                        int i = 0;
                        // i ends as the number of rows; only whether it is zero matters.
                        while (sdr.Read()) {
                            i++;
                        }
                        sdr.Close();

                        // Inserting only into an empty table means repeat calls add no extra rows.
                        // After deleteTranTables empties the table, the next createTables call
                        // inserts the row again.
                        if (i == 0) {
                            cmd.CommandText = "INSERT INTO trn_app_data VALUES(@assessmentAppVersion, @trainingAppVersion);";
                            // The values come from the library's resources at the time the row is
                            // first written; an existing row is never updated here, so stored
                            // versions can differ from the current resources.
                            cmd.Parameters.AddWithValue("@assessmentAppVersion", Resources.TEST_APP_VERSION);
                            cmd.Parameters.AddWithValue("@trainingAppVersion", Resources.TRAINING_APP_VERSION);
                            cmd.ExecuteNonQuery();
                            // Removes both parameters so the CREATE statements that follow on the
                            // same command do not carry them.
                            cmd.Parameters.Clear();
                        }

                        // One row per profile per assessment_count; inserting the same pair again
                        // fails with a constraint error. The student columns mirror those of
                        // trn_profile.
                        cmd.CommandText = @"CREATE TABLE IF NOT EXISTS `trn_progress` ( 
                            `profile_id` INTEGER NOT NULL
                            , `assessment_count` INTEGER NOT NULL
                            , `start_date` TEXT
                            , `student_id` TEXT
                            , `student_nick_name` TEXT
                            , `student_birthday_year` TEXT
                            , `student_birthday_month` TEXT
                            , `student_birthday_day` TEXT
                            , `student_sex` INTEGER
                            , `student_grade` INTEGER
                            , `student_class` TEXT
                            , `student_attendance_number` INTEGER,
                            PRIMARY KEY(`profile_id`,`assessment_count`)
                        ) ";
                        cmd.ExecuteNonQuery();

                        // One row per assessment type within a profile and assessment count. It
                        // shares its first two key columns with trn_progress, but no FOREIGN KEY
                        // clause is declared, so the link is not enforced.
                        cmd.CommandText = @"CREATE TABLE IF NOT EXISTS `trn_progress_detail` ( 
                            `profile_id` INTEGER NOT NULL
                            , `assessment_count` INTEGER NOT NULL
                            , `assessment_type` TEXT NOT NULL
                            , `comp_date` TEXT
                            , `progress` INTEGER
                            , `app_version` TEXT,
                            PRIMARY KEY(`profile_id`,`assessment_count`,`assessment_type`)
                        ) ";
                        cmd.ExecuteNonQuery();

                        // The key pairs s_set_id with set_id, so the same set_id may appear under
                        // different s_set_id values.
                        cmd.CommandText = @"CREATE TABLE IF NOT EXISTS `trn_assessment_set` ( 
                            `s_set_id` INTEGER
                            , `set_id` INTEGER
                            , `name` TEXT
                            , `add_date` TEXT
                            , `del_flg` INTEGER,
                            PRIMARY KEY(`s_set_id`,`set_id`)
                        ) ";
                        cmd.ExecuteNonQuery();

                        // select is quoted with backticks because SELECT is an SQL keyword; the
                        // key allows each selection value once per set.
                        cmd.CommandText = @"CREATE TABLE IF NOT EXISTS `trn_assessment_set_select` ( 
                            `assessment_set_id` INTEGER NOT NULL
                            , `select` TEXT NOT NULL,
                            PRIMARY KEY(`assessment_set_id`,`select`)
                        ) ";
                        cmd.ExecuteNonQuery();

                        // One point value per question within a profile, assessment count and
                        // type.
                        cmd.CommandText = @"CREATE TABLE IF NOT EXISTS `trn_assessment_a_result` ( 
                            `profile_id` INTEGER NOT NULL
                            , `assessment_count` INTEGER NOT NULL
                            , `type` TEXT NOT NULL
                            , `question_no` INTEGER NOT NULL
                            , `point` INTEGER,
                            PRIMARY KEY(`profile_id`,`assessment_count`,`type`,`question_no`)
                        ) ";
                        cmd.ExecuteNonQuery();

                        // The b, c and f result tables share this six-column key, so a question
                        // can hold several rows that differ by answer_type or answer_no.
                        cmd.CommandText = @"CREATE TABLE IF NOT EXISTS `trn_assessment_b_result` ( 
                            `profile_id` INTEGER NOT NULL
                            , `assessment_count` INTEGER NOT NULL
                            , `type` TEXT NOT NULL
                            , `answer_type` INTEGER NOT NULL
                            , `question_no` INTEGER NOT NULL
                            , `answer_no` INTEGER NOT NULL
                            , `currect_result` INTEGER
                            , `answer_result` INTEGER
                            , `passed_time` TEXT,
                            PRIMARY KEY(`profile_id`,`assessment_count`,`type`,`answer_type`,`question_no`,`answer_no`)
                        ) ";
                        cmd.ExecuteNonQuery();

                        // SQLite gives DOUBLE columns REAL affinity, so ability, discernment,
                        // difficulty, likelihood and estimated_ability are stored as
                        // floating-point values.
                        cmd.CommandText = @"CREATE TABLE IF NOT EXISTS `trn_assessment_c_result` ( 
                            `profile_id` INTEGER NOT NULL
                            , `assessment_count` INTEGER NOT NULL
                            , `type` TEXT NOT NULL
                            , `answer_type` INTEGER NOT NULL
                            , `question_no` INTEGER NOT NULL
                            , `answer_no` INTEGER NOT NULL
                            , `currect_result` INTEGER
                            , `answer_result` INTEGER
                            , `passed_time` TEXT
                            , `ability` DOUBLE
                            , `discernment` DOUBLE
                            , `difficulty` DOUBLE
                            , `likelihood` DOUBLE
                            , `task_id` TEXT
                            , `estimated_ability` DOUBLE,
                            PRIMARY KEY(`profile_id`,`assessment_count`,`type`,`answer_type`,`question_no`,`answer_no`)
                        ) ";
                        cmd.ExecuteNonQuery();

                        // Same columns as the c table except that it has no type column, so its
                        // key is one column shorter.
                        cmd.CommandText = @"CREATE TABLE IF NOT EXISTS `trn_assessment_d1_result` ( 
                            `profile_id` INTEGER NOT NULL
                            , `assessment_count` INTEGER NOT NULL
                            , `answer_type` INTEGER NOT NULL
                            , `question_no` INTEGER NOT NULL
                            , `answer_no` INTEGER NOT NULL
                            , `currect_result` INTEGER
                            , `answer_result` INTEGER
                            , `passed_time` TEXT
                            , `ability` DOUBLE
                            , `discernment` DOUBLE
                            , `difficulty` DOUBLE
                            , `likelihood` DOUBLE
                            , `task_id` TEXT
                            , `estimated_ability` DOUBLE,
                            PRIMARY KEY(`profile_id`,`assessment_count`,`answer_type`,`question_no`,`answer_no`)
                        ) ";
                        cmd.ExecuteNonQuery();

                        // Keyed like d1 but stores only the correctness flag and time per answer.
                        cmd.CommandText = @"CREATE TABLE IF NOT EXISTS `trn_assessment_d2_result` ( 
                             `profile_id` INTEGER NOT NULL
                            , `assessment_count` INTEGER NOT NULL
                            , `answer_type` INTEGER NOT NULL
                            , `question_no` INTEGER NOT NULL
                            , `answer_no` INTEGER NOT NULL
                            , `currect_result` INTEGER
                            , `passed_time` TEXT,
                            PRIMARY KEY(`profile_id`,`assessment_count`,`answer_type`,`question_no`,`answer_no`)
                        ) ";
                        cmd.ExecuteNonQuery();

                        // ser extends the d2 key, so one answer can have many history rows, one
                        // per value of ser.
                        cmd.CommandText = @"CREATE TABLE IF NOT EXISTS `trn_assessment_d2_result_history` ( 
                            `profile_id` INTEGER NOT NULL
                            , `assessment_count` INTEGER NOT NULL
                            , `answer_type` INTEGER NOT NULL
                            , `question_no` INTEGER NOT NULL
                            , `answer_no` INTEGER NOT NULL
                            , `ser` INTEGER NOT NULL
                            , `button_no` INTEGER
                            , `selected` INTEGER
                            , `passed_time` TEXT,
                            PRIMARY KEY(`profile_id`,`assessment_count`,`answer_type`,`question_no`,`answer_no`,`ser`)
                        ) ";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = @"CREATE TABLE IF NOT EXISTS `trn_assessment_e_result` ( 
                            `profile_id` INTEGER NOT NULL
                            , `assessment_count` INTEGER NOT NULL
                            , `answer_type` INTEGER NOT NULL
                            , `question_no` INTEGER NOT NULL
                            , `answer_no` INTEGER NOT NULL
                            , `currect_result` INTEGER
                            , `passed_time` TEXT,
                            PRIMARY KEY(`profile_id`,`assessment_count`,`answer_type`,`question_no`,`answer_no`)
                        ) ";
                        cmd.ExecuteNonQuery();

                        // The key lists ser before answer_no; the order of columns in a key does
                        // not change which rows count as duplicates.
                        cmd.CommandText = @"CREATE TABLE IF NOT EXISTS `trn_assessment_e_answer` ( 
                            `profile_id` INTEGER NOT NULL
                            , `assessment_count` INTEGER NOT NULL
                            , `answer_type` INTEGER NOT NULL
                            , `question_no` INTEGER NOT NULL
                            , `answer_no` INTEGER NOT NULL
                            , `ser` INTEGER NOT NULL
                            , `answer_result_from` INTEGER
                            , `answer_result_to` INTEGER
                            , line_or_eraser_flg INTEGER,
                            PRIMARY KEY(`profile_id`,`assessment_count`,`answer_type`,`question_no`,`ser`,`answer_no`)
                        ) ";
                        cmd.ExecuteNonQuery();

                        // Same shape as trn_assessment_b_result, including the type column in the
                        // key.
                        cmd.CommandText = @"CREATE TABLE IF NOT EXISTS `trn_assessment_f_result` ( 
                            `profile_id` INTEGER NOT NULL
                            , `assessment_count` INTEGER NOT NULL
                            , `type` TEXT NOT NULL
                            , `answer_type` INTEGER NOT NULL
                            , `question_no` INTEGER NOT NULL
                            , `answer_no` INTEGER NOT NULL
                            , `currect_result` INTEGER
                            , `answer_result` INTEGER
                            , `passed_time` TEXT,
                            PRIMARY KEY(`profile_id`,`assessment_count`,`type`,`answer_type`,`question_no`,`answer_no`)
                        ) ";
                        cmd.ExecuteNonQuery();
                        // trainning_no is part of the key but not NOT NULL; SQLite treats NULLs in
                        // a key column as distinct, so rows with a NULL trainning_no are not
                        // rejected as duplicates.
                        cmd.CommandText = @"CREATE TABLE IF NOT EXISTS trn_training_reward ( 
                          `profile_id` INTEGER NOT NULL
                          , `reward_definition_id` TEXT NOT NULL
                          , `trainning_no` INTEGER
                          , `isNew` INTEGER
                          , PRIMARY KEY(`profile_id`,`trainning_no`, `reward_definition_id`)
                        )";
                        cmd.ExecuteNonQuery();

                        // Training result tables share the key (profile_id, add_date, ser);
                        // add_date is TEXT, so it is compared as a string, and ser separates
                        // several results for one profile and add_date.
                        cmd.CommandText = @"CREATE TABLE IF NOT EXISTS `trn_training_mikurabe_result` ( 
                          `profile_id` INTEGER NOT NULL
                        , `add_date` TEXT NOT NULL
                        , `ser` INTEGER NOT NULL
                        , `level` INTEGER
                        , `passed_time` TEXT
                        , `mistake_num` INTEGER
                        , `un_answered_num` INTEGER
                        , `result` INTEGER
                        , `app_version` TEXT
                        ,  PRIMARY KEY(`profile_id`,`add_date`,`ser`)
                        ) ";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = @"CREATE TABLE IF NOT EXISTS `trn_training_poipoi_result` ( 
                          `profile_id` INTEGER
                          , `add_date` TEXT
                          , `ser` INTEGER
                          , `level` INTEGER DEFAULT NULL
                          , `mistake_num` INTEGER DEFAULT NULL
                          , passed_time text
                          , `result` INTEGER DEFAULT NULL
                          , `app_version` TEXT,
                        	PRIMARY KEY(`profile_id`,`add_date`,`ser`)
                        ) ";
                        cmd.ExecuteNonQuery();

                        // Answer tables add no to their result table's key, so one result can own
                        // many answer rows that share profile_id, add_date and ser.
                        cmd.CommandText = @"CREATE TABLE IF NOT EXISTS `trn_training_poipoi_answer` ( 
                          `profile_id` INTEGER NOT NULL
                          , `add_date` TEXT NOT NULL
                          , `ser` INTEGER NOT NULL
                          , `no` INTEGER NOT NULL
                          , `result` INTEGER DEFAULT NULL,
                            PRIMARY KEY(`profile_id`,`add_date`,`ser`,`no`)
                        ) ";
                        cmd.ExecuteNonQuery();

                        // SQLite accepts declared types such as bigint(20), int (11) and
                        // tinyint(1) and gives them INTEGER affinity, so these columns store
                        // values the same way as the INTEGER columns elsewhere.
                        cmd.CommandText = @"CREATE TABLE IF NOT EXISTS `trn_training_katachi_result` ( 
                          `profile_id` bigint(20) NOT NULL
                          , `add_date` text NOT NULL
                          , `ser` int (11) NOT NULL
                          , `level` int (11) DEFAULT NULL
                          , `type` int (11) DEFAULT NULL
                          , `passed_time` text
                          , `result` tinyint(1) DEFAULT NULL
                          , `app_version` text,
                            PRIMARY KEY(`profile_id`,`add_date`,`ser`)
                        ) ";
                        cmd.ExecuteNonQuery();

                        // Unlike the other answer tables, this one has no no column in its key, so
                        // one result row has at most one katachi answer row.
                        cmd.CommandText = @"CREATE TABLE IF NOT EXISTS `trn_training_katachi_answer` ( 
                          `profile_id` INTEGER NOT NULL
                          , `add_date` TEXT NOT NULL
                          , `ser` INTEGER NOT NULL
                          , `type` INTEGER DEFAULT NULL
                          , `question1` TEXT
                          , `question2` TEXT
                          , `answer1` TEXT
                          , `answer2` TEXT,
                            PRIMARY KEY(`profile_id`,`add_date`,`ser`)
                        ) ";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = @"CREATE TABLE IF NOT EXISTS `trn_training_masucopy_result` ( 
                          `profile_id` bigint(20) NOT NULL
                          , `add_date` text NOT NULL
                          , `ser` int (11) NOT NULL
                          , `level` int (11) DEFAULT NULL
                          , `result` tinyint(1) DEFAULT NULL
                          , `passed_time` text
                          , `app_version` text,
                            PRIMARY KEY(`profile_id`,`add_date`,`ser`)
                        ) ";
                        cmd.ExecuteNonQuery();

                        // Declared with the same MySQL-style types as its result table; the
                        // affinity rule above applies.
                        cmd.CommandText = @"CREATE TABLE IF NOT EXISTS `trn_training_masucopy_answer` ( 
                          `profile_id` bigint(20) NOT NULL
                          , `add_date` text NOT NULL
                          , `ser` int (11) NOT NULL
                          , `no` int (11) NOT NULL
                          , `question` int (11) DEFAULT NULL
                          , `answer` text,
                            PRIMARY KEY(`profile_id`,`add_date`,`ser`,`no`)
                        ) ";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = @"CREATE TABLE IF NOT EXISTS `trn_training_iraira_result` ( 
                          `profile_id` INTEGER NOT NULL
                          , `add_date` TEXT NOT NULL
                          , `ser` INTEGER NOT NULL
                          , `level` INTEGER DEFAULT NULL
                          , `passed_time` TEXT
                          , `ng_count` INTEGER DEFAULT NULL
                          , `is_Chase` INTEGER DEFAULT NULL
                          , `block_ng_count` INTEGER DEFAULT NULL
                          , `result` INTEGER DEFAULT NULL
                          , `app_version` TEXT,
                            PRIMARY KEY(`profile_id`,`add_date`,`ser`)
                        ) ";
                        cmd.ExecuteNonQuery();

                        // Keyed by no under each result, with one palette_no and time per row.
                        cmd.CommandText = @"CREATE TABLE IF NOT EXISTS `trn_training_iraira_history` ( 
                          `profile_id` INTEGER NOT NULL
                          , `add_date` TEXT NOT NULL
                          , `ser` INTEGER NOT NULL
                          , `no` INTEGER NOT NULL
                          , `palette_no` INTEGER DEFAULT NULL
                          , `passed_time` TEXT,
                            PRIMARY KEY(`profile_id`,`add_date`,`ser`,`no`)
                        ) ";
                        cmd.ExecuteNonQuery();

                        // passed_time is declared INTEGER here, while other tables use TEXT; with
                        // INTEGER affinity, text that looks like a number is stored as a number.
                        cmd.CommandText = @"CREATE TABLE IF NOT EXISTS `trn_training_pencil_result` ( 
                          `profile_id` INTEGER NOT NULL
                          , `add_date` TEXT NOT NULL
                          , `ser` INTEGER NOT NULL
                          , `level` INTEGER DEFAULT NULL
                          , `result` INTEGER DEFAULT NULL
                          , `passed_time` INTEGER DEFAULT NULL
                          , `time_out` INTEGER DEFAULT NULL
                          , `app_version` TEXT,
                            PRIMARY KEY(`profile_id`,`add_date`,`ser`)
                        ) ";
                        cmd.ExecuteNonQuery();

                        // The nuri, kakomi and oufuku tables share one layout: one result per no
                        // under a pencil result key.
                        cmd.CommandText = @"CREATE TABLE IF NOT EXISTS `trn_training_pencil_nuri_result` ( 
                          `profile_id` INTEGER NOT NULL
                          , `add_date` TEXT NOT NULL
                          , `ser` INTEGER NOT NULL
                          , `no` INTEGER NOT NULL
                          , `result` INTEGER DEFAULT NULL,
                            PRIMARY KEY(`profile_id`,`add_date`,`ser`,`no`)
                        ) ";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = @"CREATE TABLE IF NOT EXISTS `trn_training_pencil_kakomi_result` ( 
                          `profile_id` INTEGER NOT NULL
                          , `add_date` TEXT NOT NULL
                          , `ser` INTEGER NOT NULL
                          , `no` INTEGER NOT NULL
                          , `result` INTEGER DEFAULT NULL,
                            PRIMARY KEY(`profile_id`,`add_date`,`ser`,`no`)
                        ) ";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = @"CREATE TABLE IF NOT EXISTS `trn_training_pencil_oufuku_result` ( 
                          `profile_id` INTEGER NOT NULL
                          , `add_date` TEXT NOT NULL
                          , `ser` INTEGER NOT NULL
                          , `no` INTEGER NOT NULL
                          , `result` INTEGER DEFAULT NULL,
                            PRIMARY KEY(`profile_id`,`add_date`,`ser`,`no`)
                        ) ";
                        cmd.ExecuteNonQuery();

                        // One note per profile, assessment count and type; biko is NOT NULL, so
                        // inserting a null note fails. deleteTranTables does not clear this table.
                        cmd.CommandText = @"CREATE TABLE IF NOT EXISTS `trn_biko` ( 
                          `profile_id` INTEGER NOT NULL
                          , `assessment_count` INTEGER NOT NULL
                          , `type` TEXT NOT NULL
                          , `biko` TEXT NOT NULL
                          , `add_date` TEXT
                          , PRIMARY KEY ( 
                            `profile_id`
                            , `assessment_count`
                            , `type`
                          )
                        )";
                        // Last statement in the batch; Commit follows only if every statement
                        // above has succeeded.
                        cmd.ExecuteNonQuery();
                    }
                    // コミット
                    transaction.Commit();
                }

                // クローズ
                conn.Close();
            }
        }

        /// <summary>
        /// Removes all rows from 29 of the 30 tables that createTables creates, leaving trn_biko
        /// and all table definitions in place. Every listed table must exist, so createTables has
        /// to run first.
        /// </summary>
        public static void deleteTranTables() {

            using (SQLiteConnection conn = Dao.getConnection()) {

                // 接続
                conn.Open();

                // All or nothing: if any DELETE throws, for example on a missing table, Commit is
                // skipped and disposal rolls back the DELETEs that had already run, so no table
                // ends up emptied.
                using (SQLiteTransaction transaction = conn.BeginTransaction()) {

                    // No foreign keys are declared, so the order of these DELETE statements does
                    // not affect whether they succeed.
                    using (SQLiteCommand cmd = conn.CreateCommand()) {

                        // DELETE without WHERE removes every row but keeps the table and its key
                        // definition.
                        cmd.CommandText = "DELETE FROM trn_profile";
                        cmd.ExecuteNonQuery();

                        // Emptying trn_app_data means the next createTables call seeds it again
                        // with the current resource versions.
                        cmd.CommandText = "DELETE FROM trn_app_data";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "DELETE FROM trn_progress";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "DELETE FROM trn_progress_detail";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "DELETE FROM trn_assessment_set";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "DELETE FROM trn_assessment_set_select";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "DELETE FROM trn_assessment_a_result";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "DELETE FROM trn_assessment_b_result";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "DELETE FROM trn_assessment_c_result";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "DELETE FROM trn_assessment_d1_result";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "DELETE FROM trn_assessment_d2_result";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "DELETE FROM trn_assessment_d2_result_history";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "DELETE FROM trn_assessment_e_result";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "DELETE FROM trn_assessment_e_answer";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "DELETE FROM trn_assessment_f_result";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "DELETE FROM trn_training_reward";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "DELETE FROM trn_training_mikurabe_result";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "DELETE FROM trn_training_poipoi_result";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "DELETE FROM trn_training_poipoi_answer";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "DELETE FROM trn_training_katachi_result";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "DELETE FROM trn_training_katachi_answer";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "DELETE FROM trn_training_masucopy_result";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "DELETE FROM trn_training_masucopy_answer";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "DELETE FROM trn_training_iraira_result";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "DELETE FROM trn_training_iraira_history";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "DELETE FROM trn_training_pencil_result";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "DELETE FROM trn_training_pencil_nuri_result";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "DELETE FROM trn_training_pencil_kakomi_result";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "DELETE FROM trn_training_pencil_oufuku_result";
                        // Last of the 29 deletes; the transaction commits after this statement.
                        cmd.ExecuteNonQuery();
                    }
                    // コミット
                    transaction.Commit();
                }

                // クローズ
                conn.Close();
            }
        }
    }
}
