/*
 * Reads import rows from a CSV or Excel file as string arrays. Callers set FileName, which opens
 * the workbook through Excel automation for .xls and .xlsx, then set ExcelSheetNumber for
 * workbooks, then read AllData. AllData loads once and caches the rows until the file or the sheet
 * changes. The Excel application is started in the constructor only when Excel is installed and is
 * quit in Dispose. CleanUp releases the open workbook objects whenever the file changes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using LansaNo.AldaVik.Office.Excel;


namespace LansaNo.AldaVik.Data
{
	/// <summary>
	/// ==================================================
	/// インポートするファイルのデータ
	/// ==================================================
	/// </summary>
	public class ImportFileData : IDisposable
	{
		// インポートするファイルの種類
		public enum ImportFileType
		{
			Unknown,
			Csv,
			Xls,
			Xlsx,
		}

		// メンバ
		private string fileName;
		private List<string[]> allData;
		private int excelSheetNumber;
		private bool isAdd;
		private bool isLoaded;
		/// <summary>
		/// Automation wrappers, each obtained from the one above it: application, Workbooks,
		/// Workbook, Worksheets, Worksheet, Cells. CleanUp releases them in reverse.
		/// </summary>
		private ExcelApplication excelApplication;
		private ExcelObjectBase excelWorkbooks;
		private ExcelObjectBase excelWorkbook;
		private ExcelObjectBase excelWorksheets;
		private ExcelObjectBase excelWorksheet;
		private ExcelObjectBase excelCells;
		/// <summary>
		/// Excel's own IgnoreRemoteRequests value, read at construction, so Dispose resets only
		/// what the constructor changed.
		/// </summary>
		private bool IgnoreRemoteRequests;

		// ===============================================

		/// <summary>
		/// 追加インポートかどうか
		/// </summary>
		public bool IsAdd
		{
			get { return isAdd; }
			set { isAdd = value; }
		}

		/// <summary>
		/// ファイルから読み込まれたかどうか
		/// </summary>
		public bool IsLoaded
		{
			get { return isLoaded; }
			// Setting false makes the next AllData read reload from the file.
			set { isLoaded = value; }
		}

		/// <summary>
		/// ファイル名
		/// </summary>
		public string FileName
		{
			get
			{
				return fileName;
			}
			set
			{
				// Assigning the same name keeps the open workbook and the cached rows. The new
				// name is stored before FileType is checked, because FileType is derived from it.
				if (fileName != value)
				{
					CleanUp();
					fileName = value;
					isLoaded = false;

					// Excelがないときはワークブックを開かず、読めないファイルとして扱う
					if ((FileType == ImportFileType.Xls || FileType == ImportFileType.Xlsx) && excelApplication != null)
					{
						// ワークブックを開く
						excelWorkbooks = excelApplication.GetProperty("WorkBooks");
						// Needs the Excel application, which the constructor creates only when
						// Excel is installed.
						excelWorkbook = excelWorkbooks.InvokeMethod("Open", value);
						excelWorksheets = excelWorkbook.GetProperty("WorkSheets");
					}
				}
			}
		}

		/// <summary>
		/// Excelファイルのシート番号
		/// </summary>
		public int ExcelSheetNumber
		{
			get
			{
				return excelSheetNumber;
			}
			set
			{
				// Any assignment, even of the same number, reopens the sheet and drops the cached
				// rows. It needs a workbook already opened by FileName, and the number is 1-based
				// like the index ExcelSheetNameList uses.
				excelSheetNumber = value;
				isLoaded = false;

				if (FileType == ImportFileType.Xls || FileType == ImportFileType.Xlsx)
				{
					// ワークシートを開く
					if (excelWorksheet != null)
					{
						excelWorksheet.Dispose();
						excelWorksheet = null;
					}
					if (excelCells != null)
					{
						excelCells.Dispose();
						excelCells = null;
					}

					excelWorksheet = excelWorkbook.GetProperty("WorkSheets", excelSheetNumber);
					excelCells = excelWorksheet.GetProperty("Cells");
				}
			}
		}

		/// <summary>
		/// インポートするファイルの種類
		/// </summary>
		public ImportFileType FileType
		{
			get
			{
				if (fileName == null)
					return ImportFileType.Unknown;

				// The check ignores case, so list.Csv gives Csv. A name with no extension gives an
				// empty string and therefore Unknown.
				string extension = Path.GetExtension(fileName).ToUpper();
				if (extension == ".CSV")
					return ImportFileType.Csv;
				else if (extension == ".XLS")
					return ImportFileType.Xls;
				else if (extension == ".XLSX")
					return ImportFileType.Xlsx;
				else
					return ImportFileType.Unknown;
			}
		}

		/// <summary>
		/// Excelファイルのシート名一覧
		/// </summary>
		public List<string> ExcelSheetNameList
		{
			get
			{
				// Null rather than an empty list when no workbook is open, as with a CSV file.
				List<string> list = null;
				if (excelWorksheets != null)
				{
					list = new List<string>();
					using (ExcelObjectBase count = excelWorksheets.GetProperty("Count"))
					for (int i = 1; i <= int.Parse(count.GetValue()); ++i)
					{
						using (ExcelObjectBase item = excelWorksheets.GetProperty("Item", i))
						using (ExcelObjectBase name = item.GetProperty("Name"))
						{
							list.Add(name.GetValue());
						}
					}
				}
				return list;
			}
		}

		/// <summary>
		/// ファイルから読み込まれた値
		/// </summary>
		public List<string[]> AllData
		{
			get
			{
				if (isLoaded)
					return allData;

				allData = new List<string[]>();
				if (FileType == ImportFileType.Csv)
				{
					// CSVファイル
					using (Microsoft.VisualBasic.FileIO.TextFieldParser parser =
						new Microsoft.VisualBasic.FileIO.TextFieldParser(
							FileName, Encoding.GetEncoding("Shift_JIS")))
					{
						parser.Delimiters = new string[] { "," };

						while (!parser.EndOfData)
						{
							string[] Column = parser.ReadFields();
							if (Column.Length > 0)
							{
								allData.Add(Column);
							}
						}
						parser.Close();
					}
				}
				else if ((FileType == ImportFileType.Xls || FileType == ImportFileType.Xlsx) && excelCells != null)
				{
					// ブック
					int Column;
					int Row;

					// The row and column of the cell returned by SpecialCells set the size of the
					// block read from A1.
					using (ExcelObjectBase lastCell = excelCells.InvokeMethod("SpecialCells", 11))
					using (ExcelObjectBase lastColumn = lastCell.GetProperty("Column"))
					using (ExcelObjectBase lastRow = lastCell.GetProperty("Row"))
					{
						Column = int.Parse(lastColumn.GetValue());
						Row = int.Parse(lastRow.GetValue());
					}

					// For example, Column 28 and Row 10 read the range from A1 to AB10.
					using (ExcelObjectBase Ranges = excelCells.GetProperty("Range", "A1", NumToAlpha(Column) + Row.ToString()))
					using (ExcelObjectBase Values = Ranges.GetProperty("Value2"))
					{
						// Value2 gives a 1-based two-dimensional array; for the single cell A1 it
						// gives the value itself, which becomes one row of one column.
						object[,] value = Values.GetData() as object[,];
						if (value == null && Values.GetData() != null)
						{
							allData.Add(new string[] { Values.GetData().ToString() });
						}

						if (value != null)
						{
							for (int r = 1; r <= Row; ++r)
							{
								// Every row gets exactly Column entries. Empty cells become empty
								// strings, and other values become their ToString text.
								string[] values = new string[Column];
								for (int c = 1; c <= Column; ++c)
								{
									values[c - 1] = (value[r, c] ?? "").ToString();
								}
								allData.Add(values);
							}
						}
					}
				}
				else
				{
					allData = new List<string[]>();
				}

				// An unknown file type, or a workbook that could not be opened, is also marked
				// loaded, so it keeps returning an empty list without retrying.
				isLoaded = true;

				return allData;
			} // get
		}


		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ImportFileData()
		{
			fileName = null;
			allData = null;
			excelApplication = null;
			excelWorkbooks = null;
			excelWorkbook = null;
			excelWorksheets = null;
			excelWorksheet = null;
			excelCells = null;

			// Without Excel, excelApplication stays null and only CSV files can be read.
			if (ExcelApplication.IsInstalled)
			{
				excelApplication = ExcelApplication.CreateExcelApplication();
				excelApplication.SetProperty("DisplayAlerts", false);
				excelApplication.SetProperty("ScreenUpdating", false);
				using (ExcelObjectBase ignoreRemoteRequests = excelApplication.GetProperty("IgnoreRemoteRequests"))
					IgnoreRemoteRequests = bool.Parse(ignoreRemoteRequests.GetValue());
				if (!IgnoreRemoteRequests)
					excelApplication.SetProperty("IgnoreRemoteRequests", true);
			}
		} // ImportFileData


		// ===============================================
		// Dispose
		// ===============================================

		/// <summary>
		/// このオブジェクトを解放する
		/// </summary>
		public void Dispose()
		{
			CleanUp();
			if (excelApplication != null)
			{
				if (!IgnoreRemoteRequests)
					excelApplication.SetProperty("IgnoreRemoteRequests", false);
				excelApplication.InvokeMethod("Quit");
				excelApplication.Dispose();
				excelApplication = null;
			}
		}

		/// <summary>
		/// EXCELオブジェクトを開放する
		/// </summary>
		private void CleanUp() 
		{
			// Children are released before their parents, and the workbook objects are closed
			// before their wrappers are disposed.
			if (excelCells != null)
			{
				excelCells.Dispose();
				excelCells = null;
			}

			if (excelWorksheet != null)
			{
				excelWorksheet.Dispose();
				excelWorksheet = null;
			}

			if (excelWorksheets != null)
			{
				excelWorksheets.Dispose();
				excelWorksheets = null;
			}

			if (excelWorkbook != null)
			{
				excelWorkbook.InvokeMethod("Close");
				excelWorkbook.Dispose();
				excelWorkbook = null;
			}

			if (excelWorkbooks != null)
			{
				excelWorkbooks.InvokeMethod("Close");
				excelWorkbooks.Dispose();
				excelWorkbooks= null;
			}
		}

		/// <summary>
		/// 数値からアルファベットの文字列に変換(A=1)
		/// </summary>
		private static string NumToAlpha(int num)
		{
			StringBuilder key = new StringBuilder();
			char letter;
			const int letterCount = 'Z' - 'A' + 1;
			while (num > 0)
			{
				// Decrementing first gives letters with no zero digit. 26 becomes 25, which gives
				// Z and then 0, so the result is Z. 27 becomes 26, which gives A and then 1; that
				// becomes 0 and gives A, so the result is AA. Zero or less returns an empty
				// string.
				--num;
				letter = (char)('A' + num % letterCount);
				key.Insert(0, letter);
				num /= letterCount;
			}
			return key.ToString();
		}
	} // ImportFileData
}
