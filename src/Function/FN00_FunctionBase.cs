/*
 * Base class for the application's function objects, each run through Execute with the main form
 * and loose arguments. It provides shared helpers that subclasses call. One groups business-card
 * records whose company, name and registration-date fields all match, lets the user confirm, then
 * marks every later duplicate deleted, records the change as one history entry and drops those
 * records from the caller's list. The others find which of the main form's two grids has focus and
 * turn its selected cells into row-grouped positions on the list grid, mapping
 * personal-information cells back to list rows.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Comparer;
using LansaNo.AldaVik.Forms;

namespace LansaNo.AldaVik.Function
{
    /// <summary>
    /// 機能クラスの基底クラスを表します。
    /// </summary>
    public abstract class FN00_FunctionBase
    {
        #region コンストラクタ

        /// <summary>
        /// クラスの新しいインスタンスを初期化します。
        /// </summary>
        public FN00_FunctionBase()
        {
        }

        #endregion

        #region 抽象メソッド

        /// <summary>
        /// 処理を実行します。
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <param name="args">引数</param>
        /// <returns>処理結果を返却します。</returns>
        public abstract FunctionResult Execute(UI01_MainForm mainForm, params object[] args);

        #endregion

        #region 共通処理

        /// <summary>
        /// 登録情報（会社名・会社名読み・氏名・氏名読み・登録日）が同一の名刺データを確認し、
        /// 統合が選択された場合は先頭以外の名刺データを削除します。
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <param name="nameCardList">確認対象の名刺データリスト（統合で削除された名刺データは取り除かれます）</param>
        /// <param name="isBackup">バックアップ操作の場合は true</param>
        /// <returns>続行する場合は Success、中断する場合は Cancel を返却します。</returns>
        protected FunctionResult ConfirmSameNameCardData(UI01_MainForm mainForm, List<NameCardData> nameCardList, bool isBackup)
        {
            // 登録情報ごとに名刺データをまとめる
            Dictionary<string, List<NameCardData>> sameNameCardTable = new Dictionary<string, List<NameCardData>>();
            // Holds only groups with duplicates; each group is added once, when it reaches two
            // members, and later members extend the same list object.
            List<List<NameCardData>> sameNameCardGroupList = new List<List<NameCardData>>();
            foreach (NameCardData nameCardData in nameCardList)
            {
                // A newline joins the five fields into one key, so ("A","B",…) and ("A\nB",…) stay
                // distinct unless the fields themselves contain newlines; string.Join writes null
                // as empty, so null and "" fields match.
                string key = string.Join("\n", new string[] {
                    nameCardData.CompanyName, nameCardData.CompanyNameKana,
                    nameCardData.Name, nameCardData.NameKana, nameCardData.BookingDateString });
                List<NameCardData> group;
                if (!sameNameCardTable.TryGetValue(key, out group))
                {
                    group = new List<NameCardData>();
                    sameNameCardTable.Add(key, group);
                }
                group.Add(nameCardData);
                if (group.Count == 2)
                {
                    sameNameCardGroupList.Add(group);
                }
            }

            // 同一の名刺データが無い場合
            if (sameNameCardGroupList.Count == 0)
            {
                return FunctionResult.Success;
            }

            // 同一名刺番号の一覧を表示する
            List<int[]> sameNameCardNumbersList = new List<int[]>();
            foreach (List<NameCardData> group in sameNameCardGroupList)
            {
                sameNameCardNumbersList.Add(group.ConvertAll(delegate(NameCardData data) { return data.Number; }).ToArray());
            }
            using (UI04_ConfirmSameNameCardPopup popup = new UI04_ConfirmSameNameCardPopup())
            {
                popup.IsBackup = isBackup;
                popup.SameNameCardNumbersList = sameNameCardNumbersList;
                // Any result other than OK stops here, before any record is changed.
                if (popup.ShowDialog(mainForm) != DialogResult.OK)
                {
                    return FunctionResult.Cancel;
                }
            }

            // 先頭の名刺データを残して統合する
            OperationsHistoryData operationsHistoryData = new OperationsHistoryData();
            foreach (List<NameCardData> group in sameNameCardGroupList)
            {
                // Index 0, the first record in the caller's list order, is kept; the rest are
                // deleted.
                for (int i = 1; i < group.Count; i++)
                {
                    // Clones taken before and after setting IsDeleted give the history entry the
                    // record's old and new state.
                    operationsHistoryData.BeforeList.Add(group[i].Clone() as EditDataBase);
                    group[i].IsDeleted = true;
                    operationsHistoryData.AfterList.Add(group[i].Clone() as EditDataBase);
                    // The deleted records are also removed from the caller's list, which is how
                    // the caller sees the merge.
                    nameCardList.Remove(group[i]);
                }
            }
            // All deletions from every group go into one history entry.
            DataManager.Instance.OperationsHistoryTable.Add(operationsHistoryData);

            // 処理を続行するかどうかを確認する
            DialogResult result = isBackup
                ? UI02_MessagePopup.ShowMQ03_ContinueDataBackup(mainForm)
                : UI02_MessagePopup.ShowMQ02_ContinueDataSave(mainForm);
            // Declining here returns Cancel, but the merge above has already been applied and
            // recorded.
            if (result != DialogResult.Yes)
            {
                return FunctionResult.Cancel;
            }

            return FunctionResult.Success;
        }

        /// <summary>
        /// フォーカスのある名刺一覧または個人情報のデータグリッドビューを取得します。
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <returns>フォーカスのあるデータグリッドビュー、どちらにもフォーカスが無い場合は null を返却します。</returns>
        protected DataGridView GetFocusedDataGridView(UI01_MainForm mainForm)
        {
            Control activeControl = UI01_MainForm.GetActiveControl(mainForm);

            // The list grid is checked first, so it wins if both grids somehow qualify.
            foreach (DataGridView dataGridView in new DataGridView[] { mainForm.ListDataGridView, mainForm.PersonalDataGridView })
            {
                // Focus on the grid itself, its active control, or an editing control inside it
                // all count.
                if (dataGridView.ContainsFocus
                    || activeControl == dataGridView || dataGridView.Contains(activeControl))
                {
                    return dataGridView;
                }
            }
            return null;
        }

        /// <summary>
        /// 選択中のセルの位置を、名刺一覧の列・行の位置で行ごと（Y順）、列の順（X順）に取得します。
        /// 個人情報の選択セルは、表示中の名刺データの行と項目名の列に置き換えます。
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <param name="dataGridView">選択セルを取得するデータグリッドビュー</param>
        /// <returns>行ごとの選択セル位置のリストを返却します。</returns>
        protected List<List<Point>> GetSelectedCellAdressMatrix(UI01_MainForm mainForm, DataGridView dataGridView)
        {
            DataGridView listDataGridView = mainForm.ListDataGridView;
            List<Point> pointList = new List<Point>();
            NameCardData boundData = null;
            int rowIndex = -1;
            foreach (DataGridViewCell cell in dataGridView.SelectedCells)
            {
                if (!cell.Visible)
                {
                    continue;
                }
                // List-grid cells are already list positions: X is the column index and Y is the
                // row index.
                if (dataGridView == listDataGridView)
                {
                    pointList.Add(new Point(cell.ColumnIndex, cell.RowIndex));
                    continue;
                }

                // 個人情報の行を名刺一覧の位置に置き換える
                PersonalNameCardData personalNameCardData = dataGridView.Rows[cell.RowIndex].DataBoundItem as PersonalNameCardData;
                if (personalNameCardData == null)
                {
                    continue;
                }
                // Consecutive cells for the same card reuse the cached row index instead of
                // rescanning the list.
                if (boundData != personalNameCardData.BoundData)
                {
                    boundData = personalNameCardData.BoundData;
                    rowIndex = -1;
                    // Linear scan that stops at the first list row bound to the card; rowIndex
                    // stays -1 if the card is not listed.
                    for (int i = 0; i < listDataGridView.RowCount && rowIndex < 0; i++)
                    {
                        if (mainForm.DataBoundItem(i) == boundData)
                        {
                            rowIndex = i;
                        }
                    }
                }
                foreach (DataGridViewColumn column in listDataGridView.Columns)
                {
                    Point point = new Point(column.Index, rowIndex);
                    // Uses every list column whose DataPropertyName matches the field; cards not
                    // in the list are skipped, and duplicate positions are dropped.
                    if (rowIndex >= 0 && column.DataPropertyName == personalNameCardData.ColumnName && !pointList.Contains(point))
                    {
                        pointList.Add(point);
                    }
                }
            }

            // 行ごとにまとめる
            pointList.Sort(new PointComparer());
            List<List<Point>> addressMatrix = new List<List<Point>>();
            foreach (Point point in pointList)
            {
                // For example, sorted points (0,3),(1,3),(2,5) give [[(0,3),(1,3)],[(2,5)]]; no
                // selection gives an empty list.
                if (addressMatrix.Count == 0 || addressMatrix[addressMatrix.Count - 1][0].Y != point.Y)
                {
                    addressMatrix.Add(new List<Point>());
                }
                addressMatrix[addressMatrix.Count - 1].Add(point);
            }
            return addressMatrix;
        }

        #endregion
    }
}
