/*
 * Turns the rectangular cell selection of the focused grid into tab-separated text, with a
 * Japanese header row and one row per name card. The text goes onto the system clipboard, and a
 * ClipboardData record is stored on the main form for pasting to track. Execute checks, in order,
 * for a focused grid, a non-empty selection and a single rectangle, and then runs each selected
 * column through the virtual CanCopyColumn, which derived classes override together with IsCut.
 * ToText produces each cell value from the name card bound to that row. Any exception is reported
 * with the generic error popup.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.View;
using LansaNo.AldaVik.Forms;

namespace LansaNo.AldaVik.Function
{
    /// <summary>
    /// コピー機能クラス
    /// 選択セルを貼り付け機能が読み込める形式のテキストにしてクリップボードに格納します。
    /// </summary>
    public class FN21_CopyFunction : FN00_FunctionBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FN21_CopyFunction()
        {
        }

        /// <summary>
        /// 切り取りかどうか
        /// </summary>
        protected virtual bool IsCut
        {
            // Execute reads this once and copies it into the clipboard record.
            get { return false; }
        }

        /// <summary>
        /// 実行
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <param name="args">引数なし</param>
        /// <returns>処理結果</returns>
        public override FunctionResult Execute(UI01_MainForm mainForm, params object[] args)
        {
            try
            {
                // フォーカスのあるデータグリッドビューの選択範囲を取得
                DataGridView dataGridView = GetFocusedDataGridView(mainForm);
                // A missing focused grid or an empty selection is treated as nothing to do and
                // returns Success without a message.
                if (dataGridView == null)
                {
                    return FunctionResult.Success;
                }
                List<List<Point>> addressMatrix = GetSelectedCellAdressMatrix(mainForm, dataGridView);
                if (addressMatrix.Count == 0)
                {
                    return FunctionResult.Success;
                }

                // 選択範囲が一つの長方形でない場合
                if (!IsSingleRange(addressMatrix))
                {
                    // A selection with gaps or rows of differing width is refused with a warning,
                    // and nothing is placed on the clipboard.
                    UI02_MessagePopup.ShowMW14_DisableCopyMultiRange(mainForm);
                    return FunctionResult.Fail;
                }

                // ヘッダー行（日本語の列名）
                List<string> columnList = new List<string>();
                List<string> headerList = new List<string>();
                // Column order comes from the first row only; IsSingleRange has already confirmed
                // that every row covers the same columns.
                foreach (Point point in addressMatrix[0])
                {
                    // The column is looked up by point.X on mainForm.ListDataGridView, not on the
                    // focused dataGridView, so X is used as an index into the list grid's columns.
                    string column = mainForm.ListDataGridView.Columns[point.X].DataPropertyName;
                    // Checking stops at the first refused column. CanCopyColumn has already shown
                    // its message, so Fail is returned without a second popup.
                    if (!CanCopyColumn(mainForm, column))
                    {
                        return FunctionResult.Fail;
                    }
                    columnList.Add(column);
                    headerList.Add(NameCardDataColumnNames.ToColumnNameJpn(column));
                }
                // The header line has no trailing newline; each data row is prefixed with CRLF
                // instead. For example, two columns and two rows give
                // "H1\tH2\r\nA\tB\r\nC\tD\r\n".
                StringBuilder text = new StringBuilder(string.Join("\t", headerList.ToArray()));

                // データ行（名刺ごとに1行）
                Dictionary<long, List<string>> mappingTable = new Dictionary<long, List<string>>();
                foreach (List<Point> row in addressMatrix)
                {
                    // The card is taken from the row index of the first cell, since all cells in a
                    // row share that Y.
                    NameCardData nameCardData = mainForm.DataBoundItem(row[0].Y);
                    List<string> valueList = new List<string>();
                    foreach (string column in columnList)
                    {
                        valueList.Add(ToText(nameCardData, column));
                    }
                    text.Append("\r\n").Append(string.Join("\t", valueList.ToArray()));
                    // The key is the card's InternalId, and each entry gets its own copy of the
                    // column list. If two rows are bound to the same card, the later row replaces
                    // the earlier entry.
                    mappingTable[nameCardData.InternalId] = new List<string>(columnList);
                }
                // 最後の行も改行で終える（一列だけで最後の値が空のとき、その行が読み落とされないように）
                text.Append("\r\n");

                // クリップボードへ格納し、追跡を開始
                Clipboard.SetText(text.ToString(), TextDataFormat.UnicodeText);
                // The record holds the same text plus the source grid, the per-card column mapping
                // and the cut flag. Assigning it to mainForm.ClipboardData replaces any earlier
                // record.
                ClipboardData clipboardData = new ClipboardData();
                clipboardData.Text = text.ToString();
                clipboardData.DataGridView = dataGridView;
                clipboardData.MappingTable = mappingTable;
                clipboardData.IsCut = this.IsCut;
                mainForm.ClipboardData = clipboardData;

                return FunctionResult.Success;
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(mainForm);
                return FunctionResult.Fail;
            }
        }

        /// <summary>
        /// 列をコピーできるかをチェックし、できない場合はメッセージを表示する
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <param name="column">列名（英語）</param>
        /// <returns>コピーできる場合は true</returns>
        protected virtual bool CanCopyColumn(UI01_MainForm mainForm, string column)
        {
            // Only the back image mark and view history date columns are refused for copying;
            // every other name passes, including unknown ones.
            switch (column)
            {
                case NameCardDataColumnNames.BackImageMark:
                    UI02_MessagePopup.ShowMW20_DisableCopyBackImage(mainForm);
                    return false;
                case NameCardDataColumnNames.ViewHistoryDate:
                    UI02_MessagePopup.ShowMW21_DisableCopyViewHistory(mainForm);
                    return false;
            }
            return true;
        }

        /// <summary>
        /// 選択範囲が一つの長方形（行・列とも連続）かどうか
        /// </summary>
        /// <param name="addressMatrix">行ごとの選択セル位置</param>
        /// <returns>一つの長方形なら true</returns>
        private bool IsSingleRange(List<List<Point>> addressMatrix)
        {
            // Requires a non-empty matrix whose rows are also non-empty; Execute checks the matrix
            // count beforehand. Each row must be as wide as the first, start exactly one Y below
            // the previous row, and hold consecutive X values starting at the first row's X.
            // Example: rows [(2,5),(3,5)] and [(2,6),(3,6)] pass, but a second row starting at Y=7
            // fails. Points not ordered by Y and then X also fail.
            List<Point> firstRow = addressMatrix[0];
            for (int y = 0; y < addressMatrix.Count; y++)
            {
                List<Point> row = addressMatrix[y];
                if (row.Count != firstRow.Count || row[0].Y != firstRow[0].Y + y)
                {
                    return false;
                }
                for (int x = 0; x < row.Count; x++)
                {
                    if (row[x].X != firstRow[0].X + x)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 名刺データの項目を貼り付け機能が読み込める文字列にする
        /// </summary>
        /// <param name="nameCardData">名刺データ</param>
        /// <param name="column">列名（英語）</param>
        /// <returns>文字列</returns>
        private string ToText(NameCardData nameCardData, string column)
        {
            // Checked becomes "True" or "False" through bool.ToString, and the other columns use
            // their string properties. Any column without a case yields an empty string.
            switch (column)
            {
                case NameCardDataColumnNames.Checked:
                    return nameCardData.Checked.ToString();
                case NameCardDataColumnNames.StarMark:
                    return nameCardData.StarMarkString;
                case NameCardDataColumnNames.CompanyName:
                    return nameCardData.CompanyName;
                case NameCardDataColumnNames.CompanyNameKana:
                    return nameCardData.CompanyNameKana;
                case NameCardDataColumnNames.Name:
                    return nameCardData.Name;
                case NameCardDataColumnNames.NameKana:
                    return nameCardData.NameKana;
                case NameCardDataColumnNames.BookingDate:
                    return nameCardData.BookingDateString;
                case NameCardDataColumnNames.Memo:
                    return nameCardData.Memo;
                case NameCardDataColumnNames.Bookmark:
                    return nameCardData.BookmarkString;
                case NameCardDataColumnNames.WarehouseMark:
                    return nameCardData.WarehouseMarkString;
                case NameCardDataColumnNames.MyList:
                    return nameCardData.MyListString;
            }
            return string.Empty;
        }
    }
}
