/*
 * Stands in for the spreadsheet program's cell ranges (Range, Borders, Border, Interior). A range is
 * a rectangle of one sheet; what is set on it goes into that sheet's cells, widths and heights.
 */
using System;
using System.Runtime.CompilerServices;

namespace ExcelStandIn
{
    /// <summary>
    /// セル範囲の代役
    /// </summary>
    public class CellRange
    {
        /// <summary> シート </summary>
        private readonly Worksheet sheet;

        /// <summary> 左上と右下の行と列 (1から) </summary>
        private readonly int row1, column1, row2, column2;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal CellRange(Worksheet sheet, int row1, int column1, int row2, int column2)
        {
            this.sheet = sheet;
            this.row1 = row1;
            this.column1 = column1;
            this.row2 = row2;
            this.column2 = column2;
        }

        /// <summary>
        /// この範囲の中の範囲 ("A1"、"A2:Q5" または "A1", "Q1")
        /// </summary>
        [IndexerName("Range")]
        public CellRange this[params object[] index]
        {
            get
            {
                string[] corners = (index.Length == 1 ? index[0].ToString() : index[0] + ":" + index[1]).Split(':');
                int r1, c1, r2, c2;
                ParseAddress(corners[0], out r1, out c1);
                ParseAddress(corners[corners.Length - 1], out r2, out c2);
                return new CellRange(sheet, row1 + Math.Min(r1, r2) - 1, column1 + Math.Min(c1, c2) - 1,
                    row1 + Math.Max(r1, r2) - 1, column1 + Math.Max(c1, c2) - 1);
            }
        }

        /// <summary>
        /// 値 (1つの値か、範囲と同じ大きさの2次元配列)
        /// </summary>
        public object Value
        {
            // Excel fills #N/A into cells the array does not reach when a smaller array is
            // assigned; here a smaller array throws when its index runs out.
            set
            {
                object[,] values = value as object[,];
                for (int r = row1; r <= row2; r++)
                {
                    for (int c = column1; c <= column2; c++)
                    {
                        sheet.Cell(r, c).Value = (values == null) ? value
                            : values[values.GetLowerBound(0) + r - row1, values.GetLowerBound(1) + c - column1];
                    }
                }
            }
        }

        /// <summary>
        /// 値 (添字が1から始まる2次元配列)
        /// </summary>
        public object Value2
        {
            // Always gives a 1-based two-dimensional array, even for a single cell, whereas
            // Excel's Value2 of one cell is the value itself.
            get
            {
                object[,] values = (object[,])Array.CreateInstance(typeof(object),
                    new int[] { row2 - row1 + 1, column2 - column1 + 1 }, new int[] { 1, 1 });
                for (int r = row1; r <= row2; r++)
                {
                    for (int c = column1; c <= column2; c++)
                    {
                        CellData cell = sheet.Find(r, c);
                        values[r - row1 + 1, c - column1 + 1] = (cell == null) ? null : cell.Value;
                    }
                }
                return values;
            }
        }

        /// <summary>
        /// 列幅 (文字数)
        /// </summary>
        public object ColumnWidth
        {
            set
            {
                for (int c = column1; c <= column2; c++)
                {
                    sheet.ColumnWidths[c] = Convert.ToDouble(value);
                }
            }
        }

        /// <summary>
        /// 行の高さ (ポイント)
        /// </summary>
        public object RowHeight
        {
            set
            {
                for (int r = row1; r <= row2; r++)
                {
                    sheet.RowHeights[r] = Convert.ToDouble(value);
                }
            }
        }

        /// <summary>
        /// シートの左端からの位置 (ポイント)
        /// </summary>
        public double Left
        {
            get
            {
                double left = 0;
                for (int c = 1; c < column1; c++)
                {
                    left += sheet.ColumnPoints(c);
                }
                return left;
            }
        }

        /// <summary>
        /// シートの上端からの位置 (ポイント)
        /// </summary>
        public double Top
        {
            get
            {
                double top = 0;
                for (int r = 1; r < row1; r++)
                {
                    top += sheet.RowPoints(r);
                }
                return top;
            }
        }

        /// <summary>
        /// 行番号
        /// </summary>
        public int Row
        {
            get { return row1; }
        }

        /// <summary>
        /// 列番号
        /// </summary>
        public int Column
        {
            get { return column1; }
        }

        /// <summary>
        /// 表示形式
        /// </summary>
        public object NumberFormatLocal
        {
            set { ForEach(delegate(CellData cell, int r, int c) { cell.NumberFormat = Convert.ToString(value); }); }
        }

        /// <summary>
        /// 縦位置 (XlVAlign)
        /// </summary>
        public object VerticalAlignment
        {
            set { ForEach(delegate(CellData cell, int r, int c) { cell.VerticalAlignment = Convert.ToInt32(value); }); }
        }

        /// <summary>
        /// 折り返して表示するか
        /// </summary>
        public object WrapText
        {
            set { ForEach(delegate(CellData cell, int r, int c) { cell.WrapText = Convert.ToBoolean(value); }); }
        }

        /// <summary>
        /// 塗りつぶし
        /// </summary>
        public Interior Interior
        {
            get { return new Interior(this); }
        }

        /// <summary>
        /// 罫線
        /// </summary>
        public Borders Borders
        {
            get { return new Borders(this); }
        }

        /// <summary>
        /// 特定のセル (xlCellTypeLastCell = 11: 使われている最後のセル)
        /// </summary>
        public CellRange SpecialCells(int type)
        {
            // The type argument is ignored here, so every type gives the last used cell, unlike
            // Excel, where other types select other cells.
            int row, column;
            sheet.LastCell(out row, out column);
            return new CellRange(sheet, row, column, row, column);
        }

        /// <summary>
        /// 範囲の各セルに処理をする (行と列が範囲の端かどうかは引数で分かる)
        /// </summary>
        internal void ForEach(Action<CellData, int, int> action)
        {
            for (int r = row1; r <= row2; r++)
            {
                for (int c = column1; c <= column2; c++)
                {
                    action(sheet.Cell(r, c), r, c);
                }
            }
        }

        /// <summary>
        /// 罫線を引く (XlBordersIndex: 7 左端, 8 上端, 9 下端, 10 右端, 11 内側の縦, 12 内側の横)
        /// </summary>
        internal void DrawBorder(int index)
        {
            ForEach(delegate(CellData cell, int r, int c)
            {
                if ((index == 7 && c == column1) || (index == 11 && c > column1))
                {
                    cell.Borders |= CellData.Left;
                }
                if ((index == 10 && c == column2) || (index == 11 && c < column2))
                {
                    cell.Borders |= CellData.Right;
                }
                if ((index == 8 && r == row1) || (index == 12 && r > row1))
                {
                    cell.Borders |= CellData.Top;
                }
                if ((index == 9 && r == row2) || (index == 12 && r < row2))
                {
                    cell.Borders |= CellData.Bottom;
                }
            });
        }

        /// <summary>
        /// "AB10" を行と列に分ける
        /// </summary>
        private static void ParseAddress(string address, out int row, out int column)
        {
            column = 0;
            int i = 0;
            for (; i < address.Length && char.IsLetter(address[i]); i++)
            {
                column = column * 26 + (char.ToUpper(address[i]) - 'A' + 1);
            }
            row = int.Parse(address.Substring(i));
        }
    }

    /// <summary>
    /// 罫線コレクションの代役
    /// </summary>
    public class Borders
    {
        /// <summary> 範囲 </summary>
        private readonly CellRange range;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal Borders(CellRange range)
        {
            this.range = range;
        }

        /// <summary>
        /// 位置 (XlBordersIndex) の罫線
        /// </summary>
        public Border this[int index]
        {
            get { return new Border(range, index); }
        }
    }

    /// <summary>
    /// 罫線の代役
    /// </summary>
    public class Border
    {
        /// <summary> 範囲 </summary>
        private readonly CellRange range;

        /// <summary> 位置 (XlBordersIndex) </summary>
        private readonly int index;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal Border(CellRange range, int index)
        {
            this.range = range;
            this.index = index;
        }

        /// <summary>
        /// 線種 (呼ばれるのは実線 xlContinuous だけなので、細い実線を引く)
        /// </summary>
        public object LineStyle
        {
            // The value is ignored here: any line style draws a thin solid line, also
            // xlLineStyleNone, which removes the line in Excel.
            set { range.DrawBorder(index); }
        }
    }

    /// <summary>
    /// 塗りつぶしの代役
    /// </summary>
    public class Interior
    {
        /// <summary> 範囲 </summary>
        private readonly CellRange range;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal Interior(CellRange range)
        {
            this.range = range;
        }

        /// <summary>
        /// 色 (R + G * 256 + B * 65536)
        /// </summary>
        public object Color
        {
            set { range.ForEach(delegate(CellData cell, int r, int c) { cell.Color = Convert.ToInt32(value); }); }
        }
    }
}
