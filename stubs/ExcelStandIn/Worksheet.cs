/*
 * Stands in for the spreadsheet program's worksheet (Worksheet, Shapes). A sheet keeps in memory
 * the cell values and formats, the column widths (in characters), the row heights and the pictures
 * that were set, measures positions in points as the program does (a character 7 pixels, 5 pixels
 * of padding, rows 15 points by default), and writes all of it into an NPOI sheet on save.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace ExcelStandIn
{
    /// <summary>
    /// シートの代役
    /// </summary>
    public class Worksheet
    {
        /// <summary> 既定の列幅 (文字数) </summary>
        private const double DefaultColumnWidth = 8.43;

        /// <summary> 既定の行の高さ (ポイント) </summary>
        private const double DefaultRowHeight = 15;

        /// <summary> xlVAlignCenter </summary>
        private const int XlVAlignCenter = -4108;

        /// <summary> 所属するシートコレクション </summary>
        private readonly Worksheets parent;

        /// <summary> セル (行, 列は1から) </summary>
        private readonly Dictionary<Tuple<int, int>, CellData> cells = new Dictionary<Tuple<int, int>, CellData>();

        /// <summary> 設定された列幅 (文字数) </summary>
        internal readonly Dictionary<int, double> ColumnWidths = new Dictionary<int, double>();

        /// <summary> 設定された行の高さ (ポイント) </summary>
        internal readonly Dictionary<int, double> RowHeights = new Dictionary<int, double>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal Worksheet(Worksheets parent, string name)
        {
            this.parent = parent;
            Name = name;
            Shapes = new Shapes(this);
        }

        /// <summary>
        /// シート名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 再計算するか (代役は計算しない)
        /// </summary>
        public bool EnableCalculation { get; set; }

        /// <summary>
        /// シート全体のセル
        /// </summary>
        public CellRange Cells
        {
            get { return new CellRange(this, 1, 1, 1048576, 16384); }
        }

        /// <summary>
        /// 図形コレクション
        /// </summary>
        public Shapes Shapes { get; }

        /// <summary>
        /// シートを削除する
        /// </summary>
        public void Delete()
        {
            // Removes the sheet without asking, even when it is the only one; Excel refuses to
            // delete the last visible sheet.
            parent.Remove(this);
        }

        /// <summary>
        /// セルを返す (なければ作る)
        /// </summary>
        internal CellData Cell(int row, int column)
        {
            CellData cell;
            Tuple<int, int> key = Tuple.Create(row, column);
            if (!cells.TryGetValue(key, out cell))
            {
                cell = new CellData();
                cells.Add(key, cell);
            }
            return cell;
        }

        /// <summary>
        /// セルを返す (なければ null)
        /// </summary>
        internal CellData Find(int row, int column)
        {
            CellData cell;
            cells.TryGetValue(Tuple.Create(row, column), out cell);
            return cell;
        }

        /// <summary>
        /// 使われている最後の行と列
        /// </summary>
        internal void LastCell(out int row, out int column)
        {
            row = 1;
            column = 1;
            foreach (Tuple<int, int> key in cells.Keys)
            {
                row = Math.Max(row, key.Item1);
                column = Math.Max(column, key.Item2);
            }
        }

        /// <summary>
        /// 列の幅 (ポイント)
        /// </summary>
        internal double ColumnPoints(int column)
        {
            double width;
            if (!ColumnWidths.TryGetValue(column, out width))
            {
                width = DefaultColumnWidth;
            }
            return (Math.Truncate(width * 7 + 0.5) + 5) * 0.75;
        }

        /// <summary>
        /// 行の高さ (ポイント)
        /// </summary>
        internal double RowPoints(int row)
        {
            double height;
            if (!RowHeights.TryGetValue(row, out height))
            {
                height = DefaultRowHeight;
            }
            return height;
        }

        /// <summary>
        /// 位置 (ポイント) を含む列または行を返し、offset をその中での位置にする
        /// </summary>
        internal static int Locate(Func<int, double> size, int start, ref double offset)
        {
            int index = start;
            while (offset >= size(index))
            {
                offset -= size(index);
                index++;
            }
            return index;
        }

        /// <summary>
        /// NPOI のシートからセルの値を読み込む
        /// </summary>
        internal void Load(ISheet file)
        {
            // Only string, number and boolean values are read, with formulas giving their cached
            // result. The file's formats, widths, heights, formulas and pictures are not kept,
            // unlike in Excel, so a workbook opened and saved again here loses them.
            for (int r = file.FirstRowNum; r <= file.LastRowNum; r++)
            {
                IRow row = file.GetRow(r);
                if (row == null)
                {
                    continue;
                }
                foreach (ICell cell in row.Cells)
                {
                    CellType type = (cell.CellType == CellType.Formula) ? cell.CachedFormulaResultType : cell.CellType;
                    object value = null;
                    if (type == CellType.String)
                    {
                        value = cell.StringCellValue;
                    }
                    else if (type == CellType.Numeric)
                    {
                        value = cell.NumericCellValue;
                    }
                    else if (type == CellType.Boolean)
                    {
                        value = cell.BooleanCellValue;
                    }
                    Cell(r + 1, cell.ColumnIndex + 1).Value = value;
                }
            }
        }

        /// <summary>
        /// NPOI のブックにシートを書き出す
        /// </summary>
        internal void Save(IWorkbook file)
        {
            ISheet sheet = file.CreateSheet(Name);
            sheet.DefaultRowHeightInPoints = (float)DefaultRowHeight;
            foreach (KeyValuePair<int, double> width in ColumnWidths)
            {
                sheet.SetColumnWidth(width.Key - 1, (int)((Math.Truncate(width.Value * 7 + 0.5) + 5) / 7 * 256));
            }
            foreach (KeyValuePair<int, double> height in RowHeights)
            {
                Row(sheet, height.Key).HeightInPoints = (float)height.Value;
            }

            Dictionary<string, ICellStyle> styles = new Dictionary<string, ICellStyle>();
            foreach (KeyValuePair<Tuple<int, int>, CellData> pair in cells)
            {
                CellData data = pair.Value;
                ICell cell = Row(sheet, pair.Key.Item1).CreateCell(pair.Key.Item2 - 1);
                // Every value is written as text through Convert.ToString, so a number set through
                // Value becomes a text cell, unlike Excel, which keeps it numeric.
                string text = Convert.ToString(data.Value);
                if (text != "")
                {
                    cell.SetCellValue(text);
                }

                string key = data.NumberFormat + "|" + data.VerticalAlignment + "|" + data.WrapText + "|" + data.Borders + "|" + data.Color;
                ICellStyle style;
                if (!styles.TryGetValue(key, out style))
                {
                    style = CreateStyle(file, data);
                    styles.Add(key, style);
                }
                cell.CellStyle = style;
            }

            Shapes.Save(file, sheet);
        }

        /// <summary>
        /// 行を返す (なければ作る)
        /// </summary>
        private static IRow Row(ISheet sheet, int row)
        {
            return sheet.GetRow(row - 1) ?? sheet.CreateRow(row - 1);
        }

        /// <summary>
        /// セルの書式からスタイルを作る
        /// </summary>
        private static ICellStyle CreateStyle(IWorkbook file, CellData data)
        {
            ICellStyle style = file.CreateCellStyle();
            if (data.NumberFormat != null)
            {
                style.DataFormat = file.CreateDataFormat().GetFormat(data.NumberFormat);
            }
            // Only xlVAlignCenter is applied here; any other XlVAlign value leaves the style's
            // default, whereas Excel applies top, justify and the others.
            if (data.VerticalAlignment == XlVAlignCenter)
            {
                style.VerticalAlignment = VerticalAlignment.Center;
            }
            style.WrapText = data.WrapText;
            style.BorderLeft = ((data.Borders & CellData.Left) != 0) ? BorderStyle.Thin : BorderStyle.None;
            style.BorderTop = ((data.Borders & CellData.Top) != 0) ? BorderStyle.Thin : BorderStyle.None;
            style.BorderRight = ((data.Borders & CellData.Right) != 0) ? BorderStyle.Thin : BorderStyle.None;
            style.BorderBottom = ((data.Borders & CellData.Bottom) != 0) ? BorderStyle.Thin : BorderStyle.None;
            if (data.Color.HasValue)
            {
                // Excel の色は R + G * 256 + B * 65536
                byte red = (byte)(data.Color.Value & 0xFF);
                byte green = (byte)((data.Color.Value >> 8) & 0xFF);
                byte blue = (byte)((data.Color.Value >> 16) & 0xFF);
                style.FillPattern = FillPattern.SolidForeground;
                if (file is HSSFWorkbook)
                {
                    style.FillForegroundColor = ((HSSFWorkbook)file).GetCustomPalette().FindSimilarColor(red, green, blue).Indexed;
                }
                else
                {
                    ((XSSFCellStyle)style).SetFillForegroundColor(new XSSFColor(new byte[] { 255, red, green, blue }));
                }
            }
            return style;
        }
    }

    /// <summary>
    /// セルの値と書式
    /// </summary>
    internal class CellData
    {
        /// <summary> 罫線 (左) </summary>
        internal const int Left = 1;

        /// <summary> 罫線 (上) </summary>
        internal const int Top = 2;

        /// <summary> 罫線 (右) </summary>
        internal const int Right = 4;

        /// <summary> 罫線 (下) </summary>
        internal const int Bottom = 8;

        /// <summary> 値 </summary>
        internal object Value;

        /// <summary> 表示形式 </summary>
        internal string NumberFormat;

        /// <summary> 縦位置 (XlVAlign) </summary>
        internal int VerticalAlignment;

        /// <summary> 折り返して表示するか </summary>
        internal bool WrapText;

        /// <summary> 罫線 (Left, Top, Right, Bottom の組み合わせ) </summary>
        internal int Borders;

        /// <summary> 塗りつぶしの色 </summary>
        internal int? Color;
    }

    /// <summary>
    /// 図形コレクションの代役 (画像だけ)
    /// </summary>
    public class Shapes
    {
        /// <summary> 所属するシート </summary>
        private readonly Worksheet sheet;

        /// <summary> 画像 </summary>
        private readonly List<Picture> pictures = new List<Picture>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal Shapes(Worksheet sheet)
        {
            this.sheet = sheet;
        }

        /// <summary>
        /// 画像を貼る (位置と大きさはポイント、画像は JPEG)。画像は左上のセルに付いて、行や列の大きさが変わると一緒に動く。
        /// </summary>
        public void AddPicture(string fileName, object linkToFile, object saveWithDocument, object left, object top, object width, object height)
        {
            Picture picture = new Picture();
            // linkToFile and saveWithDocument are ignored, and the picture is always embedded. The
            // file is read now and later added as JPEG whatever its format, while Excel also takes
            // other picture formats.
            picture.Data = File.ReadAllBytes(fileName);
            picture.Dx = Convert.ToDouble(left);
            picture.Dy = Convert.ToDouble(top);
            picture.Column = Worksheet.Locate(sheet.ColumnPoints, 1, ref picture.Dx);
            picture.Row = Worksheet.Locate(sheet.RowPoints, 1, ref picture.Dy);
            picture.Width = Convert.ToDouble(width);
            picture.Height = Convert.ToDouble(height);
            pictures.Add(picture);
        }

        /// <summary>
        /// NPOI のシートに画像を書き出す
        /// </summary>
        internal void Save(IWorkbook file, ISheet npoiSheet)
        {
            if (pictures.Count == 0)
            {
                return;
            }
            IDrawing drawing = npoiSheet.CreateDrawingPatriarch();
            foreach (Picture picture in pictures)
            {
                double dx2 = picture.Dx + picture.Width;
                double dy2 = picture.Dy + picture.Height;
                int column2 = Worksheet.Locate(sheet.ColumnPoints, picture.Column, ref dx2);
                int row2 = Worksheet.Locate(sheet.RowPoints, picture.Row, ref dy2);

                IClientAnchor anchor = file.GetCreationHelper().CreateClientAnchor();
                anchor.Col1 = picture.Column - 1;
                anchor.Row1 = picture.Row - 1;
                anchor.Col2 = column2 - 1;
                anchor.Row2 = row2 - 1;
                if (file is HSSFWorkbook)
                {
                    // .xls は列幅の 1/1024、行の高さの 1/256 単位
                    anchor.Dx1 = (int)(picture.Dx / sheet.ColumnPoints(picture.Column) * 1023);
                    anchor.Dy1 = (int)(picture.Dy / sheet.RowPoints(picture.Row) * 255);
                    anchor.Dx2 = (int)(dx2 / sheet.ColumnPoints(column2) * 1023);
                    anchor.Dy2 = (int)(dy2 / sheet.RowPoints(row2) * 255);
                }
                else
                {
                    // .xlsx は EMU (1ポイント = 12700)
                    anchor.Dx1 = (int)(picture.Dx * 12700);
                    anchor.Dy1 = (int)(picture.Dy * 12700);
                    anchor.Dx2 = (int)(dx2 * 12700);
                    anchor.Dy2 = (int)(dy2 * 12700);
                }
                drawing.CreatePicture(anchor, file.AddPicture(picture.Data, PictureType.JPEG));
            }
        }

        /// <summary>
        /// 貼られた画像
        /// </summary>
        private class Picture
        {
            /// <summary> 画像データ </summary>
            internal byte[] Data;

            /// <summary> 左上の列と行 (1から) </summary>
            internal int Column, Row;

            /// <summary> 左上のセルの中での位置 (ポイント) </summary>
            internal double Dx, Dy;

            /// <summary> 大きさ (ポイント) </summary>
            internal double Width, Height;
        }
    }
}
