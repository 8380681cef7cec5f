namespace WAVESCommonLib.src.dto.page
{
    using System.Collections.Generic;
    using WAVESCommonLib.src.common.util;

    /// <summary>
    /// 共通　ページング制御のデータクラス
    /// </summary>
    public class PageControlDto
    {
        /// <summary>
        /// Public fields with no initializers. The integers start at 0, and both lists stay null
        /// until the caller assigns them.
        /// </summary>
        public int page;                // 現在の表示ページ
        public int totalCount;          // データ件数
        public int maxPageCount;        // 1ページに最大の表示件数
        public List<int> pageList;      // ページ番号
        public int fromListCount;       // 指定ページの、始まりデータ件数
        public int toListCount;         // 指定ページの、終わりデータ件数
        public List<object> pageDataList;   // 指定ページの、DBデータ情報 object型
    }
}
