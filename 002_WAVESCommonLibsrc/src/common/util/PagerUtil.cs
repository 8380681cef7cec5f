/*
 * Splits a list into one page of records and builds up to five page numbers around the current
 * page for a pager. It computes the page count, widens the number list alternately backward and
 * forward, then copies that page's items into a PageControlDto.
 */
using System;
using System.Collections.Generic;
using WAVESCommonLib.src.dto.page;

namespace WAVESCommonLib.src.common.util
{
    public class PagerUtil
    {
        public static PageControlDto getPageList(int page, int perPage, List<Object> dataList)
        {
            // 一覧総件数
            int count = dataList.Count;

            // ページカウント(最大値)
            int maxPageCount = count / perPage;
            // Rounds up: 23 items at 10 per page gives 2 + 1 = 3 pages; perPage 0 throws
            // DivideByZeroException.
            maxPageCount += (count % perPage != 0) ? 1 : 0;

            // 画面用ページリスト作成
            List<int> pageList = new List<int>();
            pageList.Add(page);

            // Numbers are added alternately before and after the page. For page 1 of 3: 0 is
            // skipped, 2 is added, then 3, and the list [1,2,3] reaches maxPageCount and stops.
            if (maxPageCount > 1)
            {
                int prevPage = page;
                int nextPage = page;

                while (true)
                {
                    // 前のページを追加
                    prevPage--;
                    if (prevPage > 0) pageList.Insert(0, prevPage);
                    if (pageList.Count >= 5 || pageList.Count == maxPageCount) break;

                    // 次のページを追加
                    nextPage++;
                    if (nextPage <= maxPageCount) pageList.Add(nextPage);
                    if (pageList.Count >= 5 || pageList.Count == maxPageCount) break;
                }
            }
            // 表示開始レコード
            var fromListCount = (page - 1) * perPage + 1;
            // 表示終了レコード
            var toListCount = page * perPage;
            // Clamps the last page: page 3, 10 per page, 23 items gives records 21 to 23, not 21
            // to 30.
            if (toListCount > count) toListCount = count;

            // 画面用データリスト作成
            List<Object> pageDataList = new List<Object>();
            // The record numbers are 1-based, so the loop starts one lower; e.g. 21–23 copies
            // indices 20, 21 and 22.
            for (int i = fromListCount - 1; i < toListCount; i++) pageDataList.Add(dataList[i]);

            PageControlDto dto = new PageControlDto();
            dto.page = page;
            dto.totalCount = count;
            dto.maxPageCount = maxPageCount;
            dto.pageList = pageList;
            dto.fromListCount = fromListCount;
            dto.toListCount = toListCount;
            dto.pageDataList = pageDataList;

            return dto;
        }
    }
}
