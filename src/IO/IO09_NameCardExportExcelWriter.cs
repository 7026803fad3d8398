/*
 * Exports name card records to a new Excel workbook through COM automation wrapped in
 * ExcelObjectBase objects. Open starts Excel, deletes any file already at the path, builds a book
 * with a single sheet named after the file, saves it in a format matching the Excel version and
 * extension, and turns off calculation and events. WriteHeader must run before Write: it opens the
 * book if needed, sizes the columns, colours the header and records where the two image columns
 * start. Write turns each record into a row of strings and places front and back card pictures as
 * shapes on that row. Rows are buffered and written in blocks by Flush, Format styles the finished
 * range, and Close restores the settings, saves, quits Excel and releases every wrapper.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;

using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Constants;
using LansaNo.AldaVik.Office.Core;
using LansaNo.AldaVik.Office.Excel;

namespace LansaNo.AldaVik.IO {
	public class IO09_NameCardExportExcelWriter : FileWriterBase<NameCardData> {

		/// <summary>
		/// 1-based sheet row where the next Flush starts writing; after each Flush it moves past
		/// the rows just written.
		/// </summary>
		private int nextStartRow = 1;
		/// <summary>
		/// Rows produced so far, counting the header. Write places pictures on sheet row lineCount
		/// + 1, so after the header (lineCount 1) the first record's pictures land on row 2, the
		/// same row Flush writes it to.
		/// </summary>
		private int lineCount;
		/// <summary>
		/// Rows waiting for Flush. Each array holds one entry per XlsHeaderText column.
		/// </summary>
		private List<string[]> buffer;
		private string imageFolderName;
		/// <summary>
		/// Pixel size of the temporary JPEG thumbnail. The inserted shape is sized separately, at
		/// 200 x 120 points.
		/// </summary>
		private static readonly Size jpegSize = new Size(300, 180);

		// excel interop関連
		private ExcelApplication excelApp;
		private ExcelObjectBase excelVersion;
		private ExcelObjectBase excelBooks;
		private ExcelObjectBase excelBook;
		private ExcelObjectBase excelSheet;
		private ExcelObjectBase excelCells;
		private ExcelObjectBase excelShapes;

		/// <summary>
		/// Left edges, in points, of columns P and Q (indexes 15 and 16) plus a 5-point margin.
		/// They are set by WriteHeader and used by Write to place the front and back pictures.
		/// </summary>
		private float omoteImageLeft;
		private float uraImageLeft;
		/// <summary>
		/// Excel's IgnoreRemoteRequests value as it was before Open, so Close switches it back only
		/// when Open changed it.
		/// </summary>
		private bool IgnoreRemoteRequests;

		public IO09_NameCardExportExcelWriter(string fileName, string folderName)
			: base(fileName, "Shift_JIS") {
			this.lineCount = 0;
			this.imageFolderName = folderName;
			this.buffer = new List<string[]>();
		}

		protected override void Open(FileMode fileMode) {
			if (!this.isOpen) {

				// エクセル起動
				this.excelApp = ExcelApplication.CreateExcelApplication();
				this.excelApp.SetProperty("DisplayAlerts", false);
				this.excelApp.SetProperty("ScreenUpdating", false);

				// Reads the current setting before changing it, so the user's value can be
				// restored on Close.
				using (ExcelObjectBase ignoreRemoteRequests = this.excelApp.GetProperty("IgnoreRemoteRequests"))
					this.IgnoreRemoteRequests = (bool.Parse(ignoreRemoteRequests.GetValue()));
				if (!this.IgnoreRemoteRequests) {
					this.excelApp.SetProperty("IgnoreRemoteRequests", true);
				}

				// ブックコレクション取得
				this.excelBooks = this.excelApp.GetProperty("WorkBooks");

				// 新規ブック作成
				if (File.Exists(this.FileName)) {
					// Removes any earlier export at the path so SaveAs always writes a newly
					// created book.
					File.Delete(this.FileName);
				}
				this.excelBook = this.excelBooks.InvokeMethod("Add");
				// 新規シート作成
				using (ExcelObjectBase excelSheets = this.excelBook.GetProperty("WorkSheets")) {
					// Adds a sheet, then deletes every sheet after the first. If Count reads as 4,
					// i runs from 2 to 4 and sheet 2 is deleted three times, leaving only sheet 1.
					excelSheets.InvokeMethod("Add");
					// デフォルトシートをすべて削除
					using (ExcelObjectBase excelSheetCount = excelSheets.GetProperty("Count")) {
						for (int i = 1 + 1; i <= int.Parse(excelSheetCount.GetValue()); i++) {
							using (this.excelSheet = this.excelBook.GetProperty("WorkSheets", 2)) {
								this.excelSheet.InvokeMethod("Delete"); // ２番目のシートを削除（１番目のシートは消えない）
							}
						}
					}

					// 名刺台帳エクスポートシートに設定
					this.excelSheet = this.excelBook.GetProperty("WorkSheets", 1);
					// シート名設定
					this.excelSheet.SetProperty("Name", Path.GetFileNameWithoutExtension(FileName).ToString());
					this.excelCells = this.excelSheet.GetProperty("Cells");
					this.excelShapes = this.excelSheet.GetProperty("Shapes");
				}

				// ブック保存
				if (ExcelApplication.Version < 12f) {
					this.excelBook.InvokeMethod("SaveAs", FileName);
				} else {
					string extention = Path.GetExtension(FileName).ToUpper();
					if (extention == ".XLS") {
						this.excelBook.InvokeMethod("SaveAs", FileName, XlFileFormat.xlExcel8);
					} else if (extention == ".XLSX") {
						this.excelBook.InvokeMethod("SaveAs", FileName, XlFileFormat.xlOpenXMLWorkbook);
					} else {
						this.excelBook.InvokeMethod("SaveAs", FileName);
					}
				}

				// Calculation, events and sheet calculation stay off while rows and pictures are
				// added; Close turns them back on before saving.
				this.excelApp.SetProperty("Calculation", -4135);	// 手動モードにするよ
				this.excelApp.SetProperty("EnableEvents", false);
				this.excelSheet.SetProperty("EnableCalculation", false);

				this.isOpen = true;
			}
		}

		/// <summary>
		/// When the book is open, this saves and closes it, restores IgnoreRemoteRequests only if
		/// Open set it, and quits Excel. The wrappers are then disposed and nulled in reverse order
		/// of acquisition whether or not the book was open, and a garbage collection is forced.
		/// </summary>
		protected override void Close() {
			if (this.isOpen) {
				this.excelSheet.SetProperty("EnableCalculation", true);    // 自動計算ON
				this.excelApp.SetProperty("Calculation", -4105);	// 自動モードに戻す（ブックに保存されるため）

				// ブックを保存してエクセル終了
				this.excelBook.InvokeMethod("Save");
				this.excelBook.InvokeMethod("Close");
				this.excelBooks.InvokeMethod("Close");

				if (!this.IgnoreRemoteRequests) {
					this.excelApp.SetProperty("IgnoreRemoteRequests", false);
				}
				this.excelApp.InvokeMethod("Quit");
			}
			if (this.excelShapes != null) {
				this.excelShapes.Dispose();
				this.excelShapes = null;
			}

			if (this.excelCells != null) {
				this.excelCells.Dispose();
				this.excelCells = null;
			}

			if (this.excelSheet != null) {
				this.excelSheet.Dispose();
				this.excelSheet = null;
			}

			if (this.excelBook != null) {
				this.excelBook.Dispose();
				this.excelBook = null;
			}

			if (this.excelBooks != null) {
				this.excelBooks.Dispose();
				this.excelBooks = null;
			}

			if (this.excelVersion != null) {
				this.excelVersion.Dispose();
				this.excelVersion = null;
			}

			if (this.excelApp != null) {
				this.excelApp.Dispose();
				this.excelApp = null;
			}

			GC.Collect();

			this.isOpen = false;
		}

		/// <summary>
		/// Closes through Close, which already disposes and nulls the wrappers, then releases any
		/// wrapper still held.
		/// </summary>
		public override void Dispose() {
			this.Close();

			// XL後処理
			if (this.excelShapes != null) {
				this.excelShapes.Dispose();
				this.excelShapes = null;
			}

			if (this.excelCells != null) {
				this.excelCells.Dispose();
				this.excelCells = null;
			}

			if (this.excelSheet != null) {
				this.excelSheet.Dispose();
				this.excelSheet = null;
			}

			if (this.excelBook != null) {
				this.excelBook.Dispose();
				this.excelBook = null;
			}

			if (this.excelBooks != null) {
				this.excelBooks.Dispose();
				this.excelBooks = null;
			}

			if (this.excelVersion != null) {
				this.excelVersion.Dispose();
				this.excelVersion = null;
			}

			if (this.excelApp != null) {
				this.excelApp.Dispose();
				this.excelApp = null;
			}
		}

		/// <summary>
		/// Opens the book if needed; Open ignores the mode argument. Columns past index 16 get a
		/// null width. The header row is buffered like a data row and raises lineCount to 1.
		/// </summary>
		public void WriteHeader() {
			if (!this.isOpen) {
				this.Open(FileMode.Open);
			}

			// データ生成
			string[] data = new string[NameCardExportFileConstants.XlsHeaderText.Length];
			object columnWidth = null;
			for (int i = 0; i < NameCardExportFileConstants.XlsHeaderText.Length; i++) {
				switch (i) {
					case 0:
						columnWidth = "5";
						break;
					case 1:
						columnWidth = "5";
						break;
					case 2:
						columnWidth = "15";
						break;
					case 3:
						columnWidth = "15";
						break;
					case 4:
						columnWidth = "15";
						break;
					case 5:
						columnWidth = "15";
						break;
					case 6:
						columnWidth = "15";
						break;
					case 7:
						columnWidth = "20";
						break;
					case 8:
						columnWidth = "10";
						break;
					case 9:
						columnWidth = "10";
						break;
					case 10:
						columnWidth = "10";
						break;
					case 11:
						columnWidth = "5";
						break;
					case 12:
						columnWidth = "15";
						break;
					case 13:
						columnWidth = "15";
						break;
					case 14:
						columnWidth = "15";
						break;
					case 15:
						columnWidth = "39";
						break;
					case 16:
						columnWidth = "39";
						break;
					default:
						columnWidth = null;
						break;
				}
				// Addresses the first cell of column i + 1, for example "A1" for i = 0 or "P1" for
				// i = 15. Reading Left here gives the column's horizontal position for picture
				// placement.
				using (ExcelObjectBase column = this.excelCells.GetProperty("Range", this.NumToAlpha(i + 1) + 1)) {
					column.SetProperty("ColumnWidth", columnWidth);
					data[i] = NameCardExportFileConstants.XlsHeaderText[i];
					if (i == 15) {
						using (ExcelObjectBase leftObj = column.GetProperty("Left")) {
							this.omoteImageLeft = float.Parse(leftObj.GetValue()) + 5;
						}
					} else if (i == 16) {
						using (ExcelObjectBase leftObj = column.GetProperty("Left")) {
							this.uraImageLeft = float.Parse(leftObj.GetValue()) + 5;
						}
					}
				}
			}

			// Colours the whole header row, from A1 to the cell in row 1 of the last header
			// column.
			using (ExcelObjectBase headerCell = excelCells.GetProperty("Range", "A1", this.NumToAlpha(NameCardExportFileConstants.XlsHeaderText.Length) + 1)) {
				using (ExcelObjectBase interioir = headerCell.GetProperty("Interior")) {
					interioir.SetProperty("Color", "13434828");	// 黄緑
				}
			}

			// バッファに保持
			this.buffer.Add(data);

			this.lineCount++;
		}

		/// <summary>
		/// Requires the book to be open. Columns 0 to 14 become text values. Columns 15 and 16 are
		/// left empty and get pictures instead: each bitmap is shrunk to a JPEG in the image
		/// folder, added as a shape on this record's sheet row, and the JPEG is deleted.
		/// </summary>
		public override void Write(NameCardData data) {
			if (!this.isOpen) {
				throw new InvalidOperationException();
			}

			// データ生成
			string[] strData = new string[NameCardExportFileConstants.XlsHeaderText.Length];
			object[] add;
			for (int index = 0; index < NameCardExportFileConstants.XlsHeaderText.Length; index++) {
				string value;
				switch (index) {
					case 0:
						value = data.Number.ToString();
						break;
					case 1:
						value = data.StarMarkString;
						break;
					case 2:
						value = data.CompanyName;
						break;
					case 3:
						value = data.CompanyNameKana;
						break;
					case 4:
						value = data.Name;
						break;
					case 5:
						value = data.NameKana;
						break;
					case 6:
						value = data.BookingDateString;
						break;
					case 7:
						value = data.Memo;
						break;
					case 8:
						value = data.BookmarkString;
						break;
					case 9:
						value = data.WarehouseMarkString;
						break;
					case 10:
						value = data.MyListString;
						break;
					case 11:
						value = data.BackImageMarkString;
						break;
					case 12:
						value = data.ViewHistoryDateString;
						break;
					case 13:
						// With MemoNumber 12 and SerialNumber 3 this gives "0012_3.bmp". The back
						// name "0012_3_back.bmp" is filled in only when BackImageMark is 1.
						value = data.MemoNumber.ToString("0000") + "_" + data.SerialNumber + ".bmp";
						break;
					case 14:
						value = (data.BackImageMark == 1) ? data.MemoNumber.ToString("0000") + "_" + data.SerialNumber + "_back.bmp" : "";
						break;
					case 15: {
							value = "";
							string imageFilePath = Path.Combine(this.imageFolderName, data.MemoNumber.ToString("0000") + "_" + data.SerialNumber + ".bmp");
							string jpegFilePath = Path.Combine(this.imageFolderName, data.MemoNumber.ToString("0000") + "_" + data.SerialNumber + ".jpg");
							using (Bitmap bmp = new Bitmap(imageFilePath)) {
								// GetThumbnailImage requires an abort callback; this one always
								// returns false.
								using (Image image = bmp.GetThumbnailImage(jpegSize.Width, jpegSize.Height, delegate() { return false; }, IntPtr.Zero)) {
									image.Save(jpegFilePath, ImageFormat.Jpeg);
								}
							}
							// The row is lineCount + 1, for example row 2 for the first record
							// after the header. Top + 5 and omoteImageLeft put the picture 5
							// points inside the cell's corner.
							using (ExcelObjectBase column = this.excelCells.GetProperty("Range", this.NumToAlpha(index + 1) + (lineCount + 1))) {
								using (ExcelObjectBase topObj = column.GetProperty("Top")) {
									// AddPicture arguments: file, LinkToFile false,
									// SaveWithDocument true, left, top, width 200 and height 120.
									// Because the picture is embedded, the JPEG can be deleted
									// afterwards.
									add = new object[] { jpegFilePath
											 , MsoTriState.msoFalse
											 , MsoTriState.msoCTrue
											 , this.omoteImageLeft
											 , float.Parse(topObj.GetValue()) + 5
											 , 200
											 , 120
									};
									using (ExcelObjectBase imageObj = this.excelShapes.InvokeMethod("AddPicture", add)) {
									}
								}
							}
							File.Delete(jpegFilePath);
							break;
						}
					case 16: {
							value = "";
							// A back picture is added only for records whose BackImageMark is 1,
							// matching the file name in column 14.
							if (data.BackImageMark == 1) {
								string imageFilePath = Path.Combine(this.imageFolderName, data.MemoNumber.ToString("0000") + "_" + data.SerialNumber + "_back.bmp");
								string jpegFilePath = Path.Combine(this.imageFolderName, data.MemoNumber.ToString("0000") + "_" + data.SerialNumber + "_back.jpg");
								using (Bitmap bmp = new Bitmap(imageFilePath)) {
									using (Image image = bmp.GetThumbnailImage(jpegSize.Width, jpegSize.Height, delegate() { return false; }, IntPtr.Zero)) {
										image.Save(jpegFilePath, ImageFormat.Jpeg);
									}
								}
								using (ExcelObjectBase column = this.excelCells.GetProperty("Range", this.NumToAlpha(index + 1) + (lineCount + 1))) {
									using (ExcelObjectBase topObj = column.GetProperty("Top")) {
										add = new object[] { jpegFilePath
												 , MsoTriState.msoFalse
												 , MsoTriState.msoCTrue
												 , this.uraImageLeft
												 , float.Parse(topObj.GetValue()) + 5
												 , 200
												 , 120
										};
										using (ExcelObjectBase imageObj = this.excelShapes.InvokeMethod("AddPicture", add)) {
										}
									}
								}
								File.Delete(jpegFilePath);
							}
							break;
						}
					default:
						value = null;
						break;
				}
				strData[index] = value;
			}

			// バッファに保持
			this.buffer.Add(strData);

			this.lineCount++;
		}

		/// <summary>
		/// Writes all buffered rows in one assignment of a 2D array. For example, with nextStartRow
		/// 1, three buffered rows and 17 columns, the range is A1:Q3 and the next Flush starts at
		/// row 4. An empty buffer returns without touching Excel.
		/// </summary>
		public void Flush() {
			if (this.buffer.Count == 0) { return; }

			int endRow = nextStartRow + this.buffer.Count - 1;
			// XLに出力
			using (ExcelObjectBase cells = this.excelCells.GetProperty("Range", "A" + this.nextStartRow.ToString(), this.NumToAlpha(NameCardExportFileConstants.XlsHeaderText.Length) + endRow.ToString())) {
				object[,] data = new object[this.buffer.Count, NameCardExportFileConstants.XlsHeaderText.Length];
				for (int i = 0; i < this.buffer.Count; i++) {
					for (int j = 0; j < this.buffer[i].Length; j++) {
						data[i, j] = this.buffer[i][j];
					}
				}
				cells.SetProperty("Value", data);
			}
			this.nextStartRow = endRow + 1;

			this.buffer.Clear();
		}

		/// <summary>
		/// Needs the book open and expects recordCount data rows below the header, so endRow is
		/// recordCount + 1. The whole range is set to text format, centred vertically, wrapped and
		/// given continuous outer and inner borders.
		/// </summary>
		public void Format(int recordCount) {
			int endRow = recordCount + 1;
			using (ExcelObjectBase cells = this.excelCells.GetProperty("Range", "A1", this.NumToAlpha(NameCardExportFileConstants.XlsHeaderText.Length) + endRow.ToString())) {
				cells.SetProperty("NumberFormatLocal", "@");
				cells.SetProperty("VerticalAlignment", (int)VAlign.xlVAlignCenter);
				cells.SetProperty("WrapText", "True");
				using (ExcelObjectBase border = cells.GetProperty("Borders")) {
					using (ExcelObjectBase borderLeft = border.GetProperty("Item", (int)XlBordersIndex.xlEdgeLeft)) {
						using (ExcelObjectBase borderRight = border.GetProperty("Item", (int)XlBordersIndex.xlEdgeRight)) {
							using (ExcelObjectBase borderTop = border.GetProperty("Item", (int)XlBordersIndex.xlEdgeTop)) {
								using (ExcelObjectBase borderBottom = border.GetProperty("Item", (int)XlBordersIndex.xlEdgeBottom)) {
									using (ExcelObjectBase borderInsertVertical = border.GetProperty("Item", (int)XlBordersIndex.xlInsideVertical)) {
										using (ExcelObjectBase borderInsertHorizontal = border.GetProperty("Item", (int)XlBordersIndex.xlInsideHorizontal)) {
											borderLeft.SetProperty("LineStyle", (int)XlLineStyle.xlContinuous);
											borderRight.SetProperty("LineStyle", (int)XlLineStyle.xlContinuous);
											borderTop.SetProperty("LineStyle", (int)XlLineStyle.xlContinuous);
											borderBottom.SetProperty("LineStyle", (int)XlLineStyle.xlContinuous);
											borderInsertVertical.SetProperty("LineStyle", (int)XlLineStyle.xlContinuous);
											borderInsertHorizontal.SetProperty("LineStyle", (int)XlLineStyle.xlContinuous);
										}
									}
								}
							}
						}
					}
				}
			}

			// Row height 130 gives room for the 120-point pictures placed 5 points below each
			// row's top. With no records the range would be A2 to a cell in row 1, which reaches
			// back into the header, so the step is skipped.
			if (0 < recordCount) {
				using (ExcelObjectBase images = this.excelCells.GetProperty("Range", "A2:" + this.NumToAlpha(NameCardExportFileConstants.XlsHeaderText.Length) + endRow.ToString())) {
					images.SetProperty("RowHeight", 130);
				}
			}
		}

		/// <summary>
		/// Converts a 1-based column number to Excel letters in bijective base 26. For 1 it returns
		/// "A" and for 26 "Z". For 27 it first takes 26 % 26 = 0 → "A" with num = 1, then 0 → "A",
		/// giving "AA". Zero or negative input returns an empty string.
		/// </summary>
		private string NumToAlpha(int num) {
			StringBuilder ret = new StringBuilder();
			char letter;
			int letterCount = 26;
			while (0 < num) {
				num = num - 1;
				letter = (char)(65 + (num % letterCount));
				ret.Insert(0, letter);
				num = num / letterCount;
			}
			return ret.ToString();
		}
	}
}
