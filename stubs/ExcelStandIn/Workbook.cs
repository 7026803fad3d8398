/*
 * Stands in for the spreadsheet program's workbooks (Workbooks, Workbook, Worksheets). A workbook
 * is kept in memory and written with NPOI by SaveAs and Save, as .xls for format 56 (xlExcel8) and
 * as .xlsx otherwise; Open reads a file's sheet names and cell values back with NPOI.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace ExcelStandIn
{
    /// <summary>
    /// ブックコレクションの代役
    /// </summary>
    public class Workbooks
    {
        /// <summary>
        /// 新規ブックを作成する
        /// </summary>
        public Workbook Add()
        {
            Workbook book = new Workbook();
            book.Sheets.Add();
            return book;
        }

        /// <summary>
        /// ファイルのブックを開く
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        public Workbook Open(string fileName)
        {
            Workbook book = new Workbook();
            IWorkbook file;
            using (FileStream stream = File.OpenRead(fileName))
            {
                file = WorkbookFactory.Create(stream);
            }
            for (int i = 0; i < file.NumberOfSheets; i++)
            {
                book.Sheets.Load(file.GetSheetAt(i));
            }
            return book;
        }

        /// <summary>
        /// すべてのブックを閉じる (ブックはメモリ上にしかないので何もしない)
        /// </summary>
        public void Close()
        {
        }
    }

    /// <summary>
    /// ブックの代役
    /// </summary>
    public class Workbook
    {
        /// <summary> xlExcel8 (.xls) </summary>
        private const int XlExcel8 = 56;

        /// <summary> 保存先ファイル名 </summary>
        private string fileName;

        /// <summary> 保存形式 </summary>
        private int fileFormat;

        /// <summary> シートコレクション </summary>
        internal Worksheets Sheets { get; } = new Worksheets();

        /// <summary>
        /// 引数なしでシートコレクション、番号 (1から) を付けるとそのシート
        /// </summary>
        [IndexerName("WorkSheets")]
        public object this[params object[] index]
        {
            get
            {
                if (index.Length == 0)
                {
                    return Sheets;
                }
                return Sheets[Convert.ToInt32(index[0])];
            }
        }

        /// <summary>
        /// 名前と形式を付けて保存する
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <param name="fileFormat">ファイル形式 (XlFileFormat)</param>
        public void SaveAs(string fileName, object fileFormat)
        {
            this.fileName = fileName;
            this.fileFormat = Convert.ToInt32(fileFormat);
            Save();
        }

        /// <summary>
        /// NPOI でファイルに書き出す
        /// </summary>
        public void Save()
        {
            IWorkbook file = (fileFormat == XlExcel8) ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
            for (int i = 1; i <= Sheets.Count; i++)
            {
                Sheets[i].Save(file);
            }
            using (FileStream stream = new FileStream(fileName, FileMode.Create))
            {
                file.Write(stream);
            }
        }

        /// <summary>
        /// 閉じる (保存は Save で済んでいる)
        /// </summary>
        public void Close()
        {
        }
    }

    /// <summary>
    /// シートコレクションの代役
    /// </summary>
    public class Worksheets
    {
        /// <summary> シート一覧 </summary>
        private readonly List<Worksheet> list = new List<Worksheet>();

        /// <summary>
        /// シート数
        /// </summary>
        public int Count
        {
            get { return list.Count; }
        }

        /// <summary>
        /// 番号 (1から) のシート
        /// </summary>
        public Worksheet this[int index]
        {
            get { return list[index - 1]; }
        }

        /// <summary>
        /// 先頭に新規シートを追加する
        /// </summary>
        public Worksheet Add()
        {
            Worksheet sheet = new Worksheet(this, "Sheet" + (list.Count + 1));
            list.Insert(0, sheet);
            return sheet;
        }

        /// <summary>
        /// NPOI のシートから名前とセルの値を読み込んで末尾に追加する
        /// </summary>
        internal void Load(ISheet file)
        {
            Worksheet sheet = new Worksheet(this, file.SheetName);
            sheet.Load(file);
            list.Add(sheet);
        }

        /// <summary>
        /// シートを削除する
        /// </summary>
        internal void Remove(Worksheet sheet)
        {
            list.Remove(sheet);
        }
    }
}
