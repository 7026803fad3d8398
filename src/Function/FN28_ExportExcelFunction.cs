/*
 * Exports the cards in the in-use list to a file the user picks, saving each card's images as
 * bitmaps in a folder beside it. Execute asks for the target file and creates that folder. It then
 * either hands off to the CSV export, when the extension matches the CSV one, or writes the
 * spreadsheet on a background worker behind a progress popup. Errors from any step reach Execute's
 * catch, which shows a failure message and returns Fail.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Constants;
using LansaNo.AldaVik.Function.Common;
using LansaNo.AldaVik.Forms;
using LansaNo.AldaVik.IO;
using System.Drawing;
using System.ComponentModel;

namespace LansaNo.AldaVik.Function
{
	/// <summary>
	/// FN28_ExportExcelFunctionクラス
	/// </summary>
	public class FN28_ExportExcelFunction : FN00_FunctionBase
	{
		#region コンストラクタ

		public FN28_ExportExcelFunction()
		{
		}
		#endregion

		#region 実行
		/// <summary>
		/// 機能の実行
		/// </summary>
		public override FunctionResult Execute(UI01_MainForm mainForm, params object[] args)
		{
			DataManager mgr = DataManager.Instance;

			string excelFileName;
			string excelFolderName;
			List<NameCardData> usingNameCardList = mgr.NameCardTable.UsingList;

			try
			{
				//Excel保存ダイアログ生成
				excelFileName = this.SelectExcelFileSave(mainForm);
				// SelectExcelFileSave returns null when the dialog is cancelled, and an empty name
				// is treated the same way.
				if (String.IsNullOrEmpty(excelFileName))
				{
					return FunctionResult.Cancel;
				}

				//画像ファイル格納フォルダを作成
				this.CreateImageDirectory(excelFileName, out excelFolderName);

				//CSVファイルか判定
				if (Path.GetExtension(excelFileName).ToLower() == CommonConstants.CsvFileExtension)
				{
					// The image folder was already created before this check, so the CSV export
					// also receives its path.
					FN17_ExportCsvFunction fn = new FN17_ExportCsvFunction();
					return fn.Execute(mainForm, excelFileName, excelFolderName);
				}

				//エクセルファイル生成
				using (IO09_NameCardExportExcelWriter excelFileWriter = new IO09_NameCardExportExcelWriter(excelFileName, excelFolderName))
				{
					//エクセルファイル書き込み
					bool cancelled;
					// The writer stays open for the whole background run. This using block
					// disposes it even when the run is cancelled or throws.
					this.WriteExportFileOnBackground(mainForm, excelFileWriter, usingNameCardList, excelFileName, excelFolderName, out cancelled);

					if (cancelled)
					{
						return FunctionResult.Cancel;
					}
				}

				//エクセル保存完了ダイアログ生成
				UI02_MessagePopup.ShowMI03_ExportDataComplete(mainForm);

				return FunctionResult.Success;
			}
			catch (Exception)
			{
				UI02_MessagePopup.ShowME05_ExportDataFailed(mainForm);
				return FunctionResult.Fail;
			}
		}
		#endregion

		#region メソッド

		#region SelectExcelFileSave
		/// <summary>
		/// Excel保存ダイアログ生成
		/// </summary>
		private string SelectExcelFileSave(UI01_MainForm mainForm)
		{
			DataManager mgr = DataManager.Instance;

			string serialNumber = mgr.SerialPasswordData.SerialNumber;
			string fileName = StringUtility.ConvertToFullWidth(serialNumber);
			string selectedFileName = "";
			string defaultFileName = "ＰＩＴＲＥＣ＿" + fileName;

			// 書き出し先選択ダイアログを表示する
			DialogResult result;
			try
			{
				result = UI30_SaveExcelFilePopup.ShowDialog(mainForm, defaultFileName, out selectedFileName);
				if (result == DialogResult.Cancel)
				{
					return null;
				}
			}
			catch (Exception e)
			{
				throw e;
			}

			// Any dialog result other than Cancel returns the name chosen in the dialog.
			return selectedFileName;
		}
		#endregion

		#region WriteExportFileOnBackground
		private void WriteExportFileOnBackground(UI01_MainForm mainForm, IO09_NameCardExportExcelWriter excelFileWriter, List<NameCardData> usingNameCardList, string excelFileName, string excelFolderName, out bool cancelled)
		{
			// 書き出し時間バー表示
			using (UI24_ProgressPopup progressPopup = new UI24_ProgressPopup())
			{
				// The order here must match the indexes read back in BackgroundWorker_DoWork:
				// writer, card list, file name, image folder.
				progressPopup.Argument = new object[] { excelFileWriter, usingNameCardList, excelFileName, excelFolderName };
				progressPopup.BackgroundWorker.DoWork += new DoWorkEventHandler(BackgroundWorker_DoWork);
				progressPopup.DisplayMessage = "データを書き出しています。";
				progressPopup.ShowDialog(mainForm);
				if (progressPopup.Error != null)
				{
					// An error raised on the worker is rethrown on this thread, so Execute's catch
					// reports the failure.
					throw progressPopup.Error;
				}

				cancelled = progressPopup.Cancelled;
			}
		}

		private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker worker = sender as BackgroundWorker;
			object[] args = e.Argument as object[];

			IO09_NameCardExportExcelWriter excelFileWriter = args[0] as IO09_NameCardExportExcelWriter;
			List<NameCardData> usingNameCardList = args[1] as List<NameCardData>;
			string excelFileName = args[2] as string;
			string outputImageFolderName = args[3] as string;

			//ヘッダ出力
			excelFileWriter.WriteHeader();

			//フォーマット処理
			DateTime baseTime = DateTime.Now;
			int count = usingNameCardList.Count;
			excelFileWriter.Format(count);

			//データ出力
			int index = 1;
			foreach (NameCardData baseNameCardData in usingNameCardList)
			{

				//進捗更新
				if (index % 10 == 0)
				{
					// Progress is reported every tenth card. With 200 cards at index 10, progress
					// is 9/200*100 = 4 after truncation. The rest value is the remaining 200-10-1
					// = 189 cards times the average milliseconds per finished card, rounded up to
					// seconds.
					int progress = (int)(((float)(index - 1) / (float)count) * 100);
					int rest = -1;
					if (index > 1)
					{
						TimeSpan lapse = DateTime.Now - baseTime;
						double remain = count - index - 1;
						double averageMillisecond = lapse.TotalMilliseconds / (index - 1);
						rest = (int)Math.Ceiling((remain * averageMillisecond) / (double)1000);
					}

					worker.ReportProgress(progress, new int[] { index, count, rest });
				}

				// 名刺情報
				NameCardData nameCardData = baseNameCardData.Clone() as NameCardData;

				// メモ番号を名刺情報に追加
				nameCardData.MemoNumber = index;

				using (IO01_NameCardFileReader ncReader = new IO01_NameCardFileReader(nameCardData.FileName))
				{
					// 表生成
					nameCardData.FrontImageFileName = System.IO.Path.Combine(outputImageFolderName, nameCardData.MemoNumber.ToString("0000") + "_" + nameCardData.SerialNumber + ".bmp");
					using (Image imgOutFront = ncReader.ReadFrontImage())
					{
						imgOutFront.Save(nameCardData.FrontImageFileName, System.Drawing.Imaging.ImageFormat.Bmp);
					}
					// For memo number 7 and serial S, the image is saved as "0007_S.bmp" in the
					// image folder, and only that bare file name is kept for the row.
					nameCardData.FrontImageFileName = Path.GetFileName(nameCardData.FrontImageFileName);

					// 裏生成
					if (nameCardData.BackImageMark == 1)
					{
						nameCardData.BackImageFileName = System.IO.Path.Combine(outputImageFolderName, nameCardData.MemoNumber.ToString("0000") + "_" + nameCardData.SerialNumber + "_back.bmp");
						using (Image imgOutBack = ncReader.ReadBackImage())
						{
							imgOutBack.Save(nameCardData.BackImageFileName, System.Drawing.Imaging.ImageFormat.Bmp);
						}
						nameCardData.BackImageFileName = Path.GetFileName(nameCardData.BackImageFileName);
					}
					else
					{
						// Any back mark other than 1 leaves the back image name empty and writes
						// no back image.
						nameCardData.BackImageFileName = String.Empty;
					}
				}

				//データ書き込み
				excelFileWriter.Write(nameCardData);

				index++;
				// Index is already one past the card just written, so flushing happens after cards
				// 99, 199, 299 and so on.
				if (index % 100 == 0)
				{
					excelFileWriter.Flush();				//定期的にフラッシュ
				}

				// Checked after each card is written, so a cancel finishes the current card and
				// skips the final Flush.
				if (worker.CancellationPending)
				{
					e.Cancel = true;
					return;
				}
			}
			excelFileWriter.Flush();                    //フラッシュバッファ書き込み
		}
		#endregion

		#region CreateImageDirectory
		/// <summary>
		/// イメージフォルダ作成
		/// </summary>
		private void CreateImageDirectory(string excelFileName, out string imageFolderName)
		{
			//フォルダ名取得（拡張子無し）
			imageFolderName = System.IO.Path.ChangeExtension(excelFileName, null);

			//フォルダが無い場合は作成
			if (!System.IO.Directory.Exists(imageFolderName))
			{
				// The folder path is the export path with its extension removed, so "cards.xlsx"
				// uses a "cards" folder beside it. An existing folder is reused as is.
				System.IO.Directory.CreateDirectory(imageFolderName);
			}
		}
		#endregion


		#endregion
	}
}
