/*
 * Pastes tab-separated clipboard text into the selected cells of the focused name card grid and
 * records the change as one operations-history entry. Execute reads the first line as headers
 * mapped to column names and checks that the selection lies in consecutive columns matching those
 * headers. It groups the selected rows into vertical blocks, then reads and converts the data rows
 * per column. Each block is stretched or trimmed to the data's width and height before the values
 * are written. Selection-change handling is suspended throughout, and the form's ClipboardData,
 * which tracks copied or cut text, decides whether cut source records are reset first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using LansaNo.AldaVik.Forms;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Constants;
using LansaNo.AldaVik.Data.View;
using LansaNo.AldaVik.Function.Common;
using System.IO;

namespace LansaNo.AldaVik.Function
{
    public class FN22_PasteFunction : FN00_FunctionBase
    {
        public FN22_PasteFunction()
        {
        }

        public override FunctionResult Execute(UI01_MainForm mainForm, params object[] args)
        {
            try
            {
                // 選択状態の変更に関するイベント処理の停止
                mainForm.SuspendSelectionChange();
                // クリップボードにデータが無い場合　＝＞　エラー
                if (!Clipboard.ContainsText(TextDataFormat.UnicodeText))
                {
                    // ペースト失敗メッセージボックス
                    UI02_MessagePopup.ShowMW34_DisablePasteDifferentAreaForm(mainForm);
                    // クリップボードデータの追跡を終了
                    mainForm.ClipboardData = null;
                    // 失敗
                    return FunctionResult.Fail;
                }
                // クリップボードのデータを取得
                string clipboardData = Clipboard.GetText(TextDataFormat.UnicodeText);
                // 追跡中のデータとクリップボードのデータが異なる場合
                try
                {
                    // Tracking is kept only while the clipboard still holds the same text. If the
                    // clipboard now holds other text, ClipboardData becomes null, so Paste will
                    // not reset any cut source records. Exceptions from this comparison are
                    // ignored.
                    if (mainForm.ClipboardData != null && mainForm.ClipboardData.Text != clipboardData)
                    {
                        mainForm.ClipboardData = null;
                    }
                }
                catch
                {
                }
                // ヘッダー行読込
                List<string> columnList = ReadHeadString(clipboardData);
                // ヘッダー行読込失敗
                if (columnList == null || columnList.Count == 0)
                {
                    // ペースト失敗メッセージボックス
                    UI02_MessagePopup.ShowMW34_DisablePasteDifferentAreaForm(mainForm);
                    // クリップボードデータの追跡を終了
                    mainForm.ClipboardData = null;
                    // 失敗
                    return FunctionResult.Fail;
                }

                // フォーカスのあるデータグリッドビュー
                DataGridView targetDataGridView = GetFocusedDataGridView(mainForm);
                // With no focused grid, nothing is pasted and the result is still Success; an
                // empty selection below is handled the same way.
                if (targetDataGridView == null)
                {
                    return FunctionResult.Success;
                }
                // 現在選択中の範囲を取得
                List<List<Point>> addressMatrix = GetSelectedCellAdressMatrix(mainForm, targetDataGridView);
                if (addressMatrix.Count == 0)
                {
                    return FunctionResult.Success;
                }
                else
                {
                    // 貼り付け可能な位置かどうかのチェック
                    if (!IsCorrectPastePosition(addressMatrix))
                    {
                        // ペースト失敗メッセージボックス
                        UI02_MessagePopup.ShowMW22_DisablePasteIncorrectPosition(mainForm);
                        return FunctionResult.Fail;
                    }
                    // ヘッダー行と選択範囲のカラム比較
                    if (!MatchColumn(mainForm, addressMatrix[0], columnList))
                    {
                        // ペースト失敗メッセージボックス
                        UI02_MessagePopup.ShowMW22_DisablePasteIncorrectPosition(mainForm);
                        return FunctionResult.Fail;
                    }
                }

                // 高さ、奥行きを持つ形に作り替える
                var addressCubic = MakeAddressCubic(addressMatrix);

                // データ行読込
                List<List<object>> dataMatrix = ReadDataString(clipboardData, columnList.Count);
                // データ行読込失敗
                if (dataMatrix == null || dataMatrix.Count == 0)
                {
                    // ペースト失敗メッセージボックス
                    UI02_MessagePopup.ShowMW34_DisablePasteDifferentAreaForm(mainForm);
                    // クリップボードデータの追跡を終了
                    mainForm.ClipboardData = null;
                    // 失敗
                    return FunctionResult.Fail;
                }
                // データを適切な型に変換
                dataMatrix = ConvertDataMatrix(columnList, dataMatrix);
                if (dataMatrix == null)
                {
                    // ペースト失敗メッセージボックス(文字種不正)
                    UI02_MessagePopup.ShowMW23_DisablePasteUnsupportedCharacter(mainForm);
                    return FunctionResult.Fail;
                }
                // 選択範囲の変更(列)
                ChangeXAxisSelectionRange(mainForm, addressCubic, columnList.Count);
                // 選択範囲の変更(行)
                ChangeYAxisSelectionRange(mainForm, addressCubic, dataMatrix.Count);
                // 行数をオーバーしたかどうか
                if (IsRowCountOver(mainForm, addressCubic))
                {
                    // ペースト失敗メッセージボックス
                    UI02_MessagePopup.ShowMW34_DisablePasteDifferentAreaForm(mainForm);
                    // 失敗
                    return FunctionResult.Fail;
                }
                // 貼り付け
                Paste(mainForm, columnList, dataMatrix, addressCubic);
                // クリップボードのクリアを行う
                try
                {
                    // When the pasted text is the tracked copy or cut, the system clipboard is
                    // emptied as well, so the same tracked data cannot be pasted again from it.
                    if (mainForm.ClipboardData != null && mainForm.ClipboardData.Text == clipboardData)
                    {
                        Clipboard.Clear();
                        mainForm.ClipboardData = null;
                    }
                }
                catch { }
                // クリップボードデータの追跡を終了
                mainForm.ClipboardData = null;
                // In the personal grid, each row is bound to one attribute named by ColumnName.
                // After the paste, visible cells are selected only in rows whose attribute was
                // among the pasted columns, and deselected in the others.
                if (targetDataGridView == mainForm.PersonalDataGridView)
                {
                    foreach (DataGridViewRow row in targetDataGridView.Rows)
                    {
                        var nameCardData = row.DataBoundItem as PersonalNameCardData;
                        if (nameCardData != null)
                        {
                            foreach (DataGridViewCell cell in row.Cells)
                            {
                                if (cell.Visible)
                                {
                                    cell.Selected = columnList.Contains(nameCardData.ColumnName);
                                }
                            }
                        }
                    }
                }

                return FunctionResult.Success;
            }
            catch (Exception e)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(mainForm);
                return FunctionResult.Fail;
            }
            finally
            {
                mainForm.ResumeSelectionChange();
            }
        }

        /// <summary>
        /// クリップボードに格納されているデータから行データを読みこませる
        /// </summary>
        /// <returns>行データ</returns>
        private List<string> ReadHeadString(string text)
        {
            // Only the first line is read. Each tab-separated header is mapped by ToColumnNameEng,
            // and a single header that maps to an empty string makes the whole result null, even
            // if the other headers are known.
            string readLine;
            using (var sr = new StringReader(text))
            {
                readLine = sr.ReadLine();
            }
            // 1行分の項目リスト作成
            string[] headInfos = readLine.Split('\t');
            List<string> columnItems = new List<string>();
            foreach (string headInfo in headInfos)
            {
                string colName = NameCardDataColumnNames.ToColumnNameEng(headInfo);
                // カラムに該当するものがなかった場合
                if (colName == string.Empty)
                {
                    return null;
                }
                else
                {
                    columnItems.Add(colName);
                }
            }
            return columnItems;
        }

        /// <summary>
        /// 貼り付け可能な位置かどうかのチェック
        /// </summary>
        /// <param name="addressMatrix"></param>
        /// <returns></returns>
        private bool IsCorrectPastePosition(List<List<Point>> addressMatrix)
        {
            // 1. 貼り付け領域が長方形になっていない場合
            // 2. 貼り付け領域に改行（行間を飛ばした選択）がある場合
            for (int i = 0; i < addressMatrix.Count; i++)
            {
                // Every row must start at the same X as the next row, and within a row the X
                // values must rise by exactly one. For example, X values 2, 3, 5 fail between 3
                // and 5, and rows starting at X 2 and X 3 fail the first test. Gaps in Y between
                // rows are allowed here and are handled by MakeAddressCubic.
                List<Point> row = addressMatrix[i];
                if (i + 1 < addressMatrix.Count)
                {
                    List<Point> nextRow = addressMatrix[i + 1];
                    // 横位置のチェック
                    if (row[0].X != nextRow[0].X)
                    {
                        return false;
                    }
                }
                // 縦位置のチェック
                for (int j = 0; j + 1 < row.Count; j++)
                {
                    Point point = row[j];
                    Point nextPoint = row[j + 1];
                    if (point.X + 1 != nextPoint.X)
                    {
                        return false;
                    }
                }
            }           
            return true;
        }

        /// <summary>
        /// Groups the selected rows into blocks of vertically adjacent rows, starting a new block
        /// wherever a row's Y is not the previous row's Y plus one. For rows at Y 3, 4 and 7, the
        /// result is [[row 3, row 4], [row 7]]. The first row is added before the loop, so the
        /// input must hold at least one row.
        /// </summary>
        private List<List<List<Point>>> MakeAddressCubic(List<List<Point>> addressMatrix)
        {
            // List<Point>が各行毎に存在するため
            // 選択に改行があった場合は高さが2以上になる
            List<List<List<Point>>> addressCubic = new List<List<List<Point>>>();
            addressCubic.Add(new List<List<Point>>());
            int index = 0;
            int adIndex = 0;
            addressCubic[index].Add(addressMatrix[adIndex++]);
            for (; adIndex < addressMatrix.Count; adIndex++)
            {
                // 直前のものとyが異なる場合
                if (addressMatrix[adIndex - 1][0].Y + 1 != addressMatrix[adIndex][0].Y)
                {
                    // 高さを持つ
                    addressCubic.Add(new List<List<Point>>());
                    index++;
                }
                addressCubic[index].Add(addressMatrix[adIndex]);
            }
            return addressCubic;
        }

        /// <summary>
        /// カラム比較
        /// </summary>
        /// <param name="addressList"></param>
        /// <param name="columnList"></param>
        /// <returns></returns>
        private bool MatchColumn(UI01_MainForm mainForm, List<Point> addressList, List<string> columnList)
        {
            // The list grid's columns are used whichever grid has focus. Starting at the
            // selection's first X, the next columnList.Count grid columns must carry the header
            // names in order by DataPropertyName. For example, two headers with the selection at X
            // 3 need columns 3 and 4 to match, and running past ColumnCount fails.
            DataGridView dgv = mainForm.ListDataGridView;
            // 先頭カラムの比較
            if (dgv.Columns[addressList[0].X].DataPropertyName != columnList[0])
            {
                return false;
            }
            for (int i = 0; i < columnList.Count; i++)
            {
                // カラム数を超えた
                if (i + addressList[0].X >= dgv.ColumnCount)
                {
                    return false;
                }
                string columnName = dgv.Columns[i + addressList[0].X].DataPropertyName;
                // 文字列に不一致がある
                if (columnName != columnList[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// クリップボードに格納されているデータからデータ部を読みこませる
        /// </summary>
        /// <param name="itemCount">項目数</param>
        /// <returns>行データ</returns>
        private List<List<object>> ReadDataString(string text, int itemCount)
        {
            string readLine;
            var dataMatrix = new List<List<object>>();
            using (StringReader sr = new StringReader(text))
            {
                // １行目を読み飛ばす
                sr.ReadLine();
                while ((readLine = sr.ReadLine()) != null)
                {
                    // 1行分の項目リスト作成
                    string[] items = readLine.Split('\t');
                    // A row with too few or too many fields returns null for the whole read, e.g.
                    // "x\ty" under three headers.
                    if (items.Length != itemCount)
                    {
                        return null;
                    }
                    List<object> loadItems = new List<object>();
                    foreach (string str in items)
                    {
                        loadItems.Add(str);
                    }
                    dataMatrix.Add(loadItems);
                }
            }
            return dataMatrix;
        }

        private List<List<object>> ConvertDataMatrix(List<string> columnList, List<List<object>> dataMatrix)
        {
            // The bookmark and my-list entries in use are fetched once and passed to every cell
            // conversion.
            var usingBookmark = DataManager.Instance.BookmarkTable.UsingList;
            var usingMyList = DataManager.Instance.MyListTable.UsingList;
            foreach (List<object> row in dataMatrix)
            {
                for (int i = 0; i < columnList.Count; i++)
                {
                    string column = columnList[i];
                    object data = row[i];
                    data = ConvertData(column, data, usingBookmark, usingMyList);
                    // The first rejected cell stops the whole conversion with null, leaving the
                    // matrix partly converted; the caller then discards it.
                    if (data == null)
                    {
                        // 無効なデータだった
                        return null;
                    }
                    else
                    {
                        row[i] = data;
                    }
                }
            }
            return dataMatrix;
        }

        private object ConvertData(string column, object data, List<BookmarkData> usingBookmark, List<MyListData> usingMyList)
        {
            // res starts as false, so a column name matching no case returns false, which is not
            // null and is not treated as invalid.
            object res = false;
            switch (column)
            {
                case NameCardDataColumnNames.Checked:
                    res = ConvertCheckedData(data);
                    break;
                case NameCardDataColumnNames.StarMark:
                    res = ConvertStarMarkData(data);
                    break;
                case NameCardDataColumnNames.CompanyName:
                case NameCardDataColumnNames.Name:
                    res = ConvertTextData(data);
                    // Company and person names must also be non-empty once ideographic spaces are
                    // removed, so a cell holding only such spaces is rejected.
                    if (res == null || res.ToString().Replace("　",string.Empty).Length == 0)
                    {
                        res = null;
                    }
                    break;
                case NameCardDataColumnNames.CompanyNameKana:
                case NameCardDataColumnNames.NameKana:
                    res = ConvertTextKanaData(data);
                    if (res == null || res.ToString().Replace("　", string.Empty).Length == 0)
                    {
                        res = null;
                    }
                    break;
                case NameCardDataColumnNames.Memo:
                    res = ConvertTextData(data);
                    break;
                case NameCardDataColumnNames.BookingDate:
                    res = ConvertDateTimeData(data);
                    break;
                case NameCardDataColumnNames.Bookmark:
                    res = ConvertBookmarkData(data, usingBookmark);
                    break;
                case NameCardDataColumnNames.WarehouseMark:
                    res = ConvertWarehouseMarkData(data);
                    break;
                case NameCardDataColumnNames.MyList:
                    res = ConvertMyListData(data, usingMyList);
                    break;
            }
            return res;
        }

        private object ConvertMyListData(object data, List<MyListData> usingList)
        {
            DataManager dataManager = DataManager.Instance;
            List<MyListData> resData = new List<MyListData>();
            string name = data.ToString();
            // An empty cell gives an empty list, which clears the record's my lists. Otherwise the
            // cell is split on ':' and each part must equal the Name of at least one entry in use,
            // and every matching entry is added. For example, "A:B" gives the entries for A and B,
            // while "A:X" with unknown X returns null.
            if (name.Length > 0)
            {
                string[] names = data.ToString().Split(':');
                foreach (string str in names)
                {
                    bool isFound = false;
                    foreach (MyListData listData in usingList)
                    {
                        if (str == listData.Name)
                        {
                            resData.Add(listData);
                            isFound = true;
                        }
                    }
                    // マイリスト名がヒットしなかった場合
                    if (!isFound)
                    {
                        return null;
                    }
                }
            }
            return resData;
        }

        private object ConvertBookmarkData(object data, List<BookmarkData> usingList)
        {
            DataManager dataManager = DataManager.Instance;
            List<BookmarkData> resData = new List<BookmarkData>();
            string name = data.ToString();
            // Same rule as for my lists, matched against the bookmarks in use: empty gives an
            // empty list, and any unknown name rejects the cell.
            if (name.Length > 0)
            {
                string[] names = data.ToString().Split(':');
                foreach (string str in names)
                {
                    bool isFound = false;
                    foreach (BookmarkData bookmark in usingList)
                    {
                        if (str == bookmark.Name)
                        {
                            resData.Add(bookmark);
                            isFound = true;
                        }
                    }
                    // ブックマーク名がヒットしなかった場合
                    if (!isFound)
                    {
                        return null;
                    }
                }
            }
            return resData;
        }

        private object ConvertDateTimeData(object data)
        {
            DateTime dt;
            // The whole cell must match CommonConstants.DateFormat exactly; the null provider
            // means the current culture's format info is used, and DateTimeStyles.None allows no
            // surrounding spaces.
            if (DateTime.TryParseExact(data.ToString(), CommonConstants.DateFormat, null, System.Globalization.DateTimeStyles.None, out dt))
            {
                return dt;
            }
            return null;
        }

        private object ConvertTextKanaData(object data)
        {
            // Accepted text is returned as the same object, unchanged.
            if (StringUtility.IsAcceptTextKana(data.ToString()))
            {
                // 前後の空白を削除しない
                return data;
            }
            return null;
        }

        private object ConvertTextData(object data)
        {
            if (StringUtility.IsAcceptText(data.ToString()))
            {
                return data;
            }
            return null;
        }

        private object ConvertCheckedData(object data)
        {
            bool blRes;
            // bool.TryParse accepts "true" or "false" in any letter case, so text such as "1" or
            // "yes" rejects the cell.
            if (bool.TryParse(data.ToString(), out blRes))
            {
                return blRes;
            }
            return null;
        }

        private object ConvertStarMarkData(object data)
        {
            string starMarkData = data.ToString();
            // Only the exact on and off strings are accepted, mapped to 1 and 0 for the int
            // StarMark property that SetData assigns.
            if (starMarkData == CommonConstants.StarMarkOnString)
            {
                return 1;
            }
            else if (starMarkData == CommonConstants.StarMarkOffString)
            {
                return 0;
            }
            return null;
        }

        private object ConvertWarehouseMarkData(object data)
        {
            string warehouseMarkData = data.ToString();
            // Same mapping as the star mark: the on string gives 1, the off string gives 0, and
            // anything else rejects the cell.
            if (warehouseMarkData == CommonConstants.WarehouseMarkOnString)
            {
                return 1;
            }
            else if (warehouseMarkData == CommonConstants.WarehouseMarkOffString)
            {
                return 0;
            }
            return null;
        }

        /// <summary>
        /// 選択範囲の横方向の変更
        /// </summary>
        /// <param name="mainForm"></param>
        /// <param name="addressCubic"></param>
        /// <param name="columnCount"></param>
        private void ChangeXAxisSelectionRange(UI01_MainForm mainForm, List<List<List<Point>>> addressCubic, int columnCount)
        {
            // Here x indexes blocks and y indexes rows within a block. Each selected row's address
            // list is cut to columnCount or extended to the right. For example, a single cell at X
            // 4 with three pasted columns becomes X 4, 5, 6. Selection flags are changed only in
            // the list grid; in other grids only the address lists change.
            DataGridView dataGridView = GetFocusedDataGridView(mainForm);
            for (int x = 0; x < addressCubic.Count; x++)
            {
                List<List<Point>> row = addressCubic[x];
                for (int y = 0; y < row.Count; y++)
                {
                    List<Point> column = row[y];
                    // リストの項目数の合致を図る
                    int i = column.Count;
                    // 項目数が貼り付ける量を上回っている場合
                    while (i > columnCount)
                    {
                        // 不要アドレスは削除
                        if (dataGridView == mainForm.ListDataGridView)
                        {
                            // The surplus address is always at index columnCount, because each
                            // RemoveAt shifts the next surplus address into that place.
                            dataGridView[column[columnCount].X, column[columnCount].Y].Selected = false;
                        }
                        column.RemoveAt(columnCount);
                        i--;
                    }
                    // 項目数が貼り付けるより下回っている場合
                    while (i < columnCount)
                    {
                        // 追加アドレスは右側にはみ出すように追加
                        Point newPoint = new Point(column[i - 1].X + 1, column[i - 1].Y);
                        column.Add(newPoint);
                        // 必要アドレスは選択状態にする
                        if (dataGridView == mainForm.ListDataGridView)
                        {
                            dataGridView[newPoint.X, newPoint.Y].Selected = true;
                        }
                        i++;
                    }
                }
            }
        }

        /// <summary>
        /// 選択範囲の縦方向の変更
        /// </summary>
        /// <param name="mainForm"></param>
        /// <param name="addressCubic"></param>
        /// <param name="rowCount"></param>
        private void ChangeYAxisSelectionRange(UI01_MainForm mainForm, List<List<List<Point>>> addressCubic, int rowCount)
        {
            // Each block is adjusted on its own to the number of data rows.
            DataGridView dataGridView = GetFocusedDataGridView(mainForm);
            for (int x = 0; x < addressCubic.Count; x++)
            {
                List<List<Point>> row = addressCubic[x];
                // リストの項目数の合致を図る
                int i = row.Count;
                // 項目数が貼り付ける量を上回り、その倍数でない場合
                if (i > rowCount && i % rowCount != 0)
                {
                    while (i > rowCount)
                    {
                        // 不要アドレスは削除
                        if (dataGridView == mainForm.ListDataGridView)
                        {
                            var deleteRow = row[rowCount];
                            foreach (Point cell in deleteRow)
                            {
                                dataGridView[cell.X, cell.Y].Selected = false;
                            }
                        }
                        row.RemoveAt(rowCount);
                        i--;
                    }
                }
                // 項目数が貼り付けるより下回っている場合
                while (i < rowCount)
                {
                    // 追加アドレスは下側にはみ出すように追加
                    List<Point> addRow = new List<Point>();
                    // New rows copy the last row's X values one Y lower. They are selected only
                    // when that Y exists in the grid; addresses past the end are kept so that
                    // IsRowCountOver can reject them.
                    List<Point> lastRow = row[i - 1];
                    for (int j = 0; j < lastRow.Count; j++)
                    {
                        Point newPoint = new Point(lastRow[j].X, lastRow[j].Y + 1);
                        addRow.Add(newPoint);
                        // 必要アドレスは選択状態にする
                        if (dataGridView == mainForm.ListDataGridView && dataGridView.RowCount > newPoint.Y)
                        {
                            dataGridView[newPoint.X, newPoint.Y].Selected = true;
                        }
                    }
                    row.Add(addRow);
                    i++;
                }
            }
        }

        private bool IsRowCountOver(UI01_MainForm mainForm, List<List<List<Point>>> addressCubic)
        {
            DataGridView dataGridView = GetFocusedDataGridView(mainForm);
            if (dataGridView == mainForm.ListDataGridView)
            {
                // For the list grid, only the last address row of the last block is checked, as it
                // has the largest Y. With RowCount 10, a Y of 10 is past index 9 and counts as
                // over.
                int lastRow = dataGridView.RowCount - 1;
                var rowCubic = addressCubic[addressCubic.Count - 1];
                var columnCubic = rowCubic[rowCubic.Count - 1];

                if (columnCubic[0].Y > lastRow)
                {
                    return true;
                }
                return false;
            }
            else
            {
                // For other grids, pasting is allowed only into a single selected row of a
                // non-empty grid; a selection spanning several rows or blocks counts as over.
                if (dataGridView.RowCount > 0 && addressCubic.Count == 1 && addressCubic[0].Count == 1)
                {
                    return false;
                }
                return true;
            }
        }

        private void Paste(UI01_MainForm mainForm, List<string> columnList, List<List<object>> dataMatrix, List<List<List<Point>>> addressCubic)
        {
            // All changes from one call go into a single OperationsHistoryData, with a clone
            // before and after each change to a record, and it is added to the history table at
            // the end.
            DataManager dataManager = DataManager.Instance;
            OperationsHistoryData opHis = new OperationsHistoryData();
            ClipboardData cutData = mainForm.ClipboardData;
            // For a cut, MappingTable maps each source record id to the cut column names. Records
            // that are found and not deleted get those attributes reset to defaults; columns with
            // no default in the switch, such as names, kana and booking date, keep their values.
            if (cutData != null && cutData.IsCut)
            {
                // 切り取りデータから元のデータを取得してプロパティを編集しなおす
                var realIdAndColumns = cutData.MappingTable;
                foreach (var idAndColumns in realIdAndColumns)
                {
                    // 論理上存在しないデータだった場合はペーストの対象外
                    var realData = dataManager.SearchEditData(idAndColumns.Key) as NameCardData;
                    if (realData != null && !realData.IsDeleted)
                    {
                        // 貼り付け前のデータを保管
                        opHis.BeforeList.Add(realData.Clone() as EditDataBase);
                        // 切り取った対象の属性が名刺データに存在かつ、切り取られた属性のみ初期化
                        foreach (string attribute in idAndColumns.Value)
                        {
                            object initData;
                            switch (attribute)
                            {
                                case NameCardDataColumnNames.Bookmark:
                                    initData = new List<BookmarkData>();
                                    break;
                                case NameCardDataColumnNames.Checked:
                                    initData = false;
                                    break;
                                case NameCardDataColumnNames.Memo:
                                    initData = string.Empty;
                                    break;
                                case NameCardDataColumnNames.MyList:
                                    initData = new List<MyListData>();
                                    break;
                                case NameCardDataColumnNames.StarMark:
                                case NameCardDataColumnNames.WarehouseMark:
                                    initData = 0;
                                    break;
                                default:
                                    initData = null;
                                    break;
                            }
                            if (initData != null)
                            {
                                this.SetData(realData, initData, attribute);
                            }
                        }
                        opHis.AfterList.Add(realData.Clone() as EditDataBase);
                    }
                }
            }
            for (int x = 0; x < addressCubic.Count; x++)
            {
                List<List<Point>> row = addressCubic[x];
                for (int y = 0; y < row.Count; y++)
                {
                    var addresses = row[y];
                    
                    // これから編集する名刺データ
                    NameCardData nameCardData = mainForm.DataBoundItem(addresses[0].Y);

                    // 編集前データを作成
                    opHis.BeforeList.Add(nameCardData.Clone() as EditDataBase);

                    // Data rows are reused in turn; with 2 data rows, rows 0, 1, 2 and 3 of a
                    // block get data rows 0, 1, 0 and 1.
                    List<object> pasteDatas = dataMatrix[y % dataMatrix.Count];

                    // 名刺の属性を変更
                    for (int i = 0; i < addresses.Count; i++)
                    {
                        SetData(nameCardData, pasteDatas[i], columnList[i]);
                    }

                    // 編集後データを作成
                    opHis.AfterList.Add(nameCardData.Clone() as EditDataBase);
                }
            }

            // 操作履歴の登録
            dataManager.OperationsHistoryTable.Add(opHis);
        }

        /// <summary>
        /// The casts match the types produced by the Convert methods and by the cut defaults in
        /// Paste; a column name with no case leaves the record unchanged.
        /// </summary>
        private void SetData(NameCardData nameCardData, object data, string column)
        {
            switch (column)
            {
                case NameCardDataColumnNames.Checked:
                    nameCardData.Checked = (bool)data;
                    break;
                case NameCardDataColumnNames.StarMark:
                    nameCardData.StarMark = (int)data;
                    break;
                case NameCardDataColumnNames.CompanyName:
                    nameCardData.CompanyName = data.ToString();
                    break;
                case NameCardDataColumnNames.CompanyNameKana:
                    nameCardData.CompanyNameKana = data.ToString();
                    break;
                case NameCardDataColumnNames.Name:
                    nameCardData.Name = data.ToString();
                    break;
                case NameCardDataColumnNames.NameKana:
                    nameCardData.NameKana = data.ToString();
                    break;
                case NameCardDataColumnNames.Memo:
                    nameCardData.Memo = data.ToString();
                    break;
                case NameCardDataColumnNames.BookingDate:
                    nameCardData.BookingDate = (DateTime)data;
                    break;
                case NameCardDataColumnNames.Bookmark:
                    nameCardData.Bookmark = (List<BookmarkData>)data;
                    break;
                case NameCardDataColumnNames.WarehouseMark:
                    nameCardData.WarehouseMark = (int)data;
                    break;
                case NameCardDataColumnNames.MyList:
                    nameCardData.MyList = (List<MyListData>)data;
                    break;
            }
        }
    }
}
