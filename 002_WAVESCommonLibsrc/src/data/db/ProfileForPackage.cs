namespace WAVESCommonLib.src.data.db
{
    /// <summary>
    /// 
    /// CSV端末の移行、プロフィールインポート機能用のプロフィールデータ格納用クラス
    /// 画面[コピー用パッケージ管理（PackageMng）]、[ワークスペース移行管理（WorkSpaceMng）]に使う
    /// 
    /// </summary>
    public class ProfileForPackage
    {
        // CSVのＮＯ
        public string csvNo { get; set; } = "";
        // CSVの学籍番号
        public string csvStudentId { get; set; } = "";
        // CSVの名前（ニックネーム）
        public string csvStudentNickName { get; set; } = "";
        // CSVの誕生年
        public string csvStudentBirthdayYear { get; set; } = "";
        // CSVの誕生月
        public string csvStudentBirthdayMonth { get; set; } = "";
        // CSVの誕生日
        public string csvStudentBirthdayDay { get; set; } = "";
        // CSVの誕生日（表示用）
        public string csvDispStudentBirthday { get; set; } = "";
        // CSVの性別
        public string csvStudentSex { get; set; } = "";
        // CSVの性別（表示用）
        public string csvDispStudentSex { get; set; } = "";
        // CSVの学年
        public string csvStudentGrade { get; set; } = "";
        // CSVの組
        public string csvStudentScoolClass { get; set; } = "";
        // CSVの出席番号
        public string csvStudentAttendanceNumber { get; set; } = "";
        // CSVのクラス（表示用）
        public string csvDispStudentClass { get; set; } = "";

        // 学籍番号エラー(true:エラー)
        public bool IsCsvStudentIdError { get; set; } = true;
        // 名前エラー(true:エラー)
        public bool IsCsvStudentNickNameError { get; set; } = true;
        // 誕生日エラー(true:エラー)
        public bool IsCsvStudentBirthdayError { get; set; } = true;
        // 性別エラー(true:エラー)
        public bool IsCsvStudentSexError { get; set; } = true;
        // 学年、組、出席番号エラー(true:エラー)
        public bool IsCsvStudentGradeClassNumberError { get; set; } = true;
    }
}
