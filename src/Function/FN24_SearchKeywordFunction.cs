/*
 * Finds the next grid cell whose text contains every search keyword, moving cell by cell forward
 * or backward from the current cell through the columns the main form's search target selects.
 * Execute runs a loop: MoveCellPosition steps one cell, moving to the next row at a row's end and,
 * at the grid's end, asking the user whether to continue from the other end. SearchKeyword then
 * tests that cell. The first match becomes the only selected cell and is scrolled into view. A
 * full circuit back to the start without a match shows a search-complete message, and an exception
 * shows an unknown-error message and returns Fail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.View;
using LansaNo.AldaVik.Forms;

namespace LansaNo.AldaVik.Function
{
    /// <summary>
    /// キーワード検索機能
    /// </summary>
    public class FN24_SearchKeywordFunction : FN00_FunctionBase
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FN24_SearchKeywordFunction()
        {
        }

        #endregion

        #region 実行

        /// <summary>
        /// 機能を実行する
        /// </summary>
        /// <param name="mainForm">呼出もとフォーム</param>
        /// <param name="args">引数
        /// [0]：検索方向</param>
        /// <returns>実行結果</returns>
        public override FunctionResult Execute(UI01_MainForm mainForm, params object[] args)
        {
            // Exactly one SearchDirection argument is required; otherwise ArgumentException is
            // thrown before the try block, so no error popup appears for it.
            if ((args.Length != 1) || !(args[0] is SearchDirection)) { throw new ArgumentException(); }

            SearchTarget searchTarget = mainForm.SearchTarget;
            SearchDirection searchDirection = (SearchDirection)args[0];
            DataManager dataManager = DataManager.Instance;

            try
            {
                //検索文字列のチェック
                List<string> keywordList = dataManager.SearchConditionData.List;
                // With no keywords there is nothing to find, so the search ends quietly and still
                // reports Success.
                if (keywordList.Count == 0) { return FunctionResult.Success; }

                DataGridView listDataGridView = mainForm.ListDataGridView;
                DataGridViewCell currentCell = listDataGridView.CurrentCell;
                // The search is measured from the current cell, so it needs one that exists and is
                // visible; otherwise it returns without searching.
                if ((currentCell == null) || (currentCell.Visible == false)) { return FunctionResult.Success; }
                int currentColumnIndex = currentCell.ColumnIndex;
                int currentRowIndex = currentCell.RowIndex;

                //検索対象の列のインデックスの取得
                List<int> targetColumnIndex = this.GetTargetsColumnIndex(mainForm, searchTarget);

                // The loop moves before it tests, so the starting cell is tested last, only after
                // a full circuit brings the position back to it.
                int nextColumnIndex = currentColumnIndex;
                int nextRowIndex = currentRowIndex;
				bool isFound = false;
                // The loop ends once the position is back at the starting cell, which can only
                // happen after the user agreed to continue at the grid's end; declining returns
                // from inside the loop.
                do
                {
                    //セル移動先の座標を算出
                    if (this.MoveCellPosition(mainForm, listDataGridView, searchDirection, ref nextColumnIndex, ref nextRowIndex) == FunctionResult.Cancel) { return FunctionResult.Success; }

                    //キーワード検索
                    isFound = this.SearchKeyword(listDataGridView, targetColumnIndex, nextColumnIndex, nextRowIndex, keywordList);

                    if (isFound)
                    {
                        //選択変更
                        listDataGridView.ClearSelection();
                        // Selection is cleared first so the match ends up as the only selected
                        // cell.
                        listDataGridView.CurrentCell = listDataGridView[nextColumnIndex, nextRowIndex];
                        listDataGridView.CurrentCell.Selected = true;
                        // Scrolls only when the match is off screen and at least one row is fully
                        // shown; setting FirstDisplayedCell brings the match to the start of the
                        // view.
                        if ((listDataGridView.CurrentCell.Displayed == false) && (listDataGridView.DisplayedRowCount(false) > 0)) { listDataGridView.FirstDisplayedCell = listDataGridView.CurrentCell; }
                        break;
                    }

                } while ((nextColumnIndex != currentColumnIndex) || (nextRowIndex != currentRowIndex));

				//検索してもなかった場合
				if (isFound == false)
				{
					// Shown only after a full circuit with no match; declining the continue prompt
					// returns earlier without this message.
					UI02_MessagePopup.ShowMI04_SearchComplete(mainForm);
				}

			}
            catch (Exception)
            {
                // Any failure while searching, for example an index outside the grid, is reported
                // to the user and turned into Fail.
                UI02_MessagePopup.ShowMEXX_UnknownError(mainForm);
                return FunctionResult.Fail;
            }

            return FunctionResult.Success;
        }

        /// <summary>
        /// 検索対象の列のインデックスを取得する
        /// </summary>
        private List<int> GetTargetsColumnIndex(UI01_MainForm mainForm, SearchTarget searchTarget)
        {
            // The indexes come from the main form, so the search follows wherever the form has
            // placed these columns.
            List<int> targetColumnIndex = new List<int>();

            // A SearchTarget value not listed here leaves the list empty, so no cell matches and
            // the search runs on to the continue prompt or a full circuit.
            switch (searchTarget)
            {
                case SearchTarget.All:
                    targetColumnIndex.Add(mainForm.CompanyNameColumnIndex);
                    targetColumnIndex.Add(mainForm.CompanyNameKanaColumnIndex);
                    targetColumnIndex.Add(mainForm.NameColumnIndex);
                    targetColumnIndex.Add(mainForm.NameKanaColumnIndex);
                    targetColumnIndex.Add(mainForm.MemoColumnIndex);
                    break;
                case SearchTarget.Company:
                    targetColumnIndex.Add(mainForm.CompanyNameColumnIndex);
                    targetColumnIndex.Add(mainForm.CompanyNameKanaColumnIndex);
                    break;
                case SearchTarget.Name:
                    targetColumnIndex.Add(mainForm.NameColumnIndex);
                    targetColumnIndex.Add(mainForm.NameKanaColumnIndex);
                    break;
                case SearchTarget.Memo:
                    targetColumnIndex.Add(mainForm.MemoColumnIndex);
                    break;
            }

            return targetColumnIndex;
        }

        /// <summary>
        /// 次にセルのカーソルを移動する座標を算出する
        /// </summary>
        private FunctionResult MoveCellPosition(UI01_MainForm mainForm, DataGridView listDataGridView, SearchDirection searchDirection, ref int columnIndex, ref int rowIndex)
        {
            FunctionResult result = FunctionResult.Success;

            int columnStep;
            int rowStep;
            int restartRowIndex;
            int endRowIndex;
            int startColumnIndex;
            int endColumnIndex;
            // Searching down moves right along the row and then to the next row. Any other
            // direction moves left and then to the previous row, starting again from the last
            // column.
            if (searchDirection == SearchDirection.Down)
            {
                columnStep = 1;
                rowStep = 1;
                restartRowIndex = 0;
                // Row and column limits include hidden rows and columns; SearchKeyword skips cells
                // that are not visible.
                endRowIndex = listDataGridView.Rows.Count - 1;
                startColumnIndex = 0;
                endColumnIndex = listDataGridView.Columns.Count - 1;
            }
            else
            {
                columnStep = -1;
                rowStep = -1;
                restartRowIndex = listDataGridView.Rows.Count - 1;
                endRowIndex = 0;
                startColumnIndex = listDataGridView.Columns.Count - 1;
                endColumnIndex = 0;
            }

            // The row changes only at the last column in the search direction. For example,
            // searching down in a 5-column grid, (4, 2) moves to (0, 3), and (4, last row) asks
            // whether to continue from the top.
            if (columnIndex == endColumnIndex)
            {
                if (rowIndex == endRowIndex)
                {
                    DialogResult selected;
                    if (searchDirection == SearchDirection.Down)
                    {
                        selected = UI02_MessagePopup.ShowMQ06_ContinueSearchByTop(mainForm);
                    }
                    else
                    {
                        selected = UI02_MessagePopup.ShowMQ07_ContinueSearchByBottom(mainForm);
                    }
                    // Declining returns Cancel, which Execute turns into a quiet Success. Agreeing
                    // jumps to the first row in the search direction, and the column then resets
                    // below.
                    if (selected != DialogResult.Yes) { result = FunctionResult.Cancel; }
                    else { rowIndex = restartRowIndex; }
                }
                else
                {
                    rowIndex += rowStep;
                }
                columnIndex = startColumnIndex;
            }
            else
            {
                // Within a row the step is simply one column, +1 or -1.
                columnIndex += columnStep;
            }

            return result;
        }

        /// <summary>
        /// 指定セルで、キーワード検索を行なう
        /// </summary>
        private bool SearchKeyword(DataGridView listDataGridView, List<int> targetColumnIndex, int columnIndex, int rowIndex, List<string> keywordList)
        {
            // Hidden cells, columns outside the search target and null values never match.
            if (listDataGridView[columnIndex, rowIndex].Visible == false) { return false; }
            if (targetColumnIndex.Contains(columnIndex) == false) { return false; }
            if (listDataGridView[columnIndex, rowIndex].Value == null) { return false; }

            // Any value type is compared through its ToString text.
            string value = listDataGridView[columnIndex, rowIndex].Value.ToString();
            foreach (string keyword in keywordList)
            {
                // Every keyword must appear as a substring, ignoring case under the current
                // culture. For example, keywords "abc" and "co" match "ABC Corp" but not "ABC
                // Ltd".
                if (value.IndexOf(keyword, StringComparison.CurrentCultureIgnoreCase) < 0) { return false; }
            }

            return true;
        }
        #endregion
    }
}
