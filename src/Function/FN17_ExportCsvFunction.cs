/*
 * Exports the card list's UsingList to an export file plus a folder of BMP images. Execute either
 * asks for a save folder and a file name, confirming any overwrite, and creates an image folder
 * named after the file without its extension, or takes both paths directly as two arguments. It
 * writes the header, then runs the per-card loop in a progress popup's background worker, which
 * saves each card's images and writes a modified copy of the card as a row. Cancelling gives
 * Cancel; any exception shows the failure message and gives Fail.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.IO;
using LansaNo.AldaVik.Forms;

namespace LansaNo.AldaVik.Function
{
    public class FN17_ExportCsvFunction : FN00_FunctionBase
    {
        public FN17_ExportCsvFunction()
            : base()
        {
        }

        public override FunctionResult Execute(UI01_MainForm mainForm, params object[] args)
        {
            DataManager dataManager = DataManager.Instance;
            string folderName;
            string csvFileName;
            string imageFolderName;
            // The list is captured once and handed to the worker, so the background loop walks
            // this same list object.
            List<NameCardData> usingNameCardList = dataManager.NameCardTable.UsingList;

            try
            {
                // Any argument count other than 2 uses the dialogs. With 2, args[0] is cast to the
                // export file path and args[1] to the image folder, and that folder is used as
                // given without being created.
                if (args.Length != 2)
                {
                    if (this.SelectSaveFolder(mainForm, out folderName) ==
                        FunctionResult.Cancel)
                    {
                        return FunctionResult.Cancel;
                    }

                    if (this.InputCsvFileName(mainForm, folderName, out csvFileName) ==
                        FunctionResult.Cancel)
                    {
                        return FunctionResult.Cancel;
                    }

                    // The folder path is the export path with its extension removed; for example,
                    // C:\out\cards.csv gives C:\out\cards.
                    this.CreateImageDirectory(csvFileName, out imageFolderName);
                }
                else
                {
                    csvFileName = (string)args[0];
                    imageFolderName = (string)args[1];
                }

                using (IO03_NameCardExportFileWriter fileWriter =
                    new IO03_NameCardExportFileWriter(csvFileName))
                {
                    // The header is written on this thread before the worker starts. The worker
                    // then writes rows through the same writer, which this using block disposes
                    // only after the modal popup has returned.
                    fileWriter.WriteHeader();
                    bool cancelled;

                    WriteExportFileOnBackground(
                        mainForm, fileWriter, usingNameCardList, imageFolderName, out cancelled);

                    // On cancel, the rows written so far stay in the file; the using block closes
                    // it and nothing deletes it.
                    if (cancelled) return FunctionResult.Cancel;
                }

                UI02_MessagePopup.ShowMI03_ExportDataComplete(mainForm);

                return FunctionResult.Success;
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowME05_ExportDataFailed(mainForm);
                // This catch also covers worker errors, because WriteExportFileOnBackground
                // rethrows them here.
                return FunctionResult.Fail;
            }
        }

        private void WriteExportFileOnBackground(UI01_MainForm mainForm,
            IO03_NameCardExportFileWriter fileWriter, List<NameCardData> usingNameCardList, string csvFolderName, out bool cancelled)
        {
            using (UI24_ProgressPopup popup = new UI24_ProgressPopup())
            {
                popup.Argument = new object[] { 
                    fileWriter, usingNameCardList, csvFolderName };
                popup.BackgroundWorker.DoWork += 
                    new DoWorkEventHandler(BackgroundWorker_DoWork);
                popup.DisplayMessage = "データを書き出しています。";
                // ShowDialog blocks until the popup closes; the worker's error and cancel state
                // are read back from the popup afterwards.
                popup.ShowDialog(mainForm);

                // Rethrowing the worker's exception on the UI thread lets Execute's catch report
                // the failure.
                if (popup.Error != null) throw popup.Error;

                cancelled = popup.Cancelled;
            }
        }

        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = (sender as BackgroundWorker);
            object[] args = e.Argument as object[];
            IO03_NameCardExportFileWriter fileWriter = args[0] as IO03_NameCardExportFileWriter;
            List<NameCardData> usingNameCardList = args[1] as List<NameCardData>;
            string csvFolderName = args[2] as string;

            DateTime startTime = DateTime.Now;
            int totalCount = usingNameCardList.Count;
            int counter = 1;

            foreach (NameCardData nameCardData in usingNameCardList)
            {
                // Progress is reported only on every tenth card (counter 10, 20 and so on), before
                // that card is written, so an export of fewer than 10 cards reports none.
                if (counter % 10 == 0)
                {
                    // The percentage counts cards already written: counter 10 of 200 gives 9 / 200
                    // * 100 = 4.5, truncated to 4.
                    int percentProgress = (int)((float)(counter - 1) / (float)totalCount * 100.0f);  // 経過パーセント
                    int timeLeft = -1;
                    // 残り時間を推定する。
                    if (counter > 1)
                    {
                        TimeSpan span = DateTime.Now - startTime;
                        // Worked case: with 200 cards at counter 10, leftCards is 200 - 10 - 1 =
                        // 189. If the 9 cards written so far took 4500 ms, the average is 500 ms
                        // and timeLeft is ceil(189 * 500 / 1000) = 95 seconds.
                        double leftCards = totalCount - counter - 1;
                        double averageWritingTime = span.TotalMilliseconds / (counter - 1);
                        timeLeft = (int)Math.Ceiling((leftCards * averageWritingTime / 1000));
                    }
                    // The user state carries the counter, the total and the estimated seconds
                    // left, with -1 meaning no estimate.
                    worker.ReportProgress(percentProgress, new int[] { counter, totalCount, timeLeft });
                }

                // The numbering and image names below are set on the object returned by Clone
                // rather than on the list's item.
                NameCardData writingNameCardData = 
                    nameCardData.Clone() as NameCardData;

                // MemoNumber is the card's 1-based position in the export and prefixes its image
                // names; for example, 7 becomes 0007.
                writingNameCardData.MemoNumber = counter;

                using (IO01_NameCardFileReader fileReader = new IO01_NameCardFileReader(
                    writingNameCardData.FileName))
                {
                    // A full path such as folder\0007_<serial>.bmp is built for saving, then cut
                    // back to the bare file name, so the written row holds only the name inside
                    // the image folder.
                    writingNameCardData.FrontImageFileName = Path.Combine(
                        csvFolderName,
                        writingNameCardData.MemoNumber.ToString("0000") + "_" + writingNameCardData.SerialNumber + ".bmp");

                    using (Image frontImage = fileReader.ReadFrontImage())
                    {
                        frontImage.Save(writingNameCardData.FrontImageFileName,
                            System.Drawing.Imaging.ImageFormat.Bmp);
                    }

                    writingNameCardData.FrontImageFileName = Path.GetFileName(
                        writingNameCardData.FrontImageFileName);

                    // Only a BackImageMark of 1 saves a back image; any other value writes an
                    // empty back file name.
                    if (writingNameCardData.BackImageMark == 1)
                    {
                        writingNameCardData.BackImageFileName = Path.Combine(
                            csvFolderName,
                            writingNameCardData.MemoNumber.ToString("0000") + 
                                "_" + writingNameCardData.SerialNumber + "_back.bmp");

                        using (Image backImage = fileReader.ReadBackImage())
                        {
                            backImage.Save(writingNameCardData.BackImageFileName,
                                System.Drawing.Imaging.ImageFormat.Bmp);
                        }

                        writingNameCardData.BackImageFileName = Path.GetFileName(
                            writingNameCardData.BackImageFileName);
                    }
                    else
                    {
                        writingNameCardData.BackImageFileName = string.Empty;
                    }
                }

                fileWriter.Write(writingNameCardData);

                counter++;

                // Cancellation is checked only after a card's images and row are fully written, so
                // no card is left half exported.
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        private FunctionResult SelectSaveFolder(UI01_MainForm mainForm, out string folderName)
        {
            // Only a Cancel result aborts; every other dialog result counts as success.
            if (UI05_SelectSaveFolderPopup.ShowDialog(mainForm,
                out folderName,
                SaveFolderKind.ExportData) == DialogResult.Cancel)
            {
                return FunctionResult.Cancel;
            }

            return FunctionResult.Success;
        }

        private FunctionResult InputCsvFileName(UI01_MainForm mainForm, string folderName, out string csvFileName)
        {
            DataManager dataManager = DataManager.Instance;

            csvFileName = string.Empty;

            using (UI14_InuptCsvFileNamePopup popup = new UI14_InuptCsvFileNamePopup())
            {
                popup.FolderName = folderName;
                popup.SerialNumber = dataManager.SerialPasswordData.SerialNumber;

                // Repeats the name popup while the chosen file exists and the overwrite question
                // is not answered Yes. A new name or a Yes ends the loop, and Cancel returns at
                // once.
                do
                {
                    if (popup.ShowDialog(mainForm) == DialogResult.Cancel)
                    {
                        return FunctionResult.Cancel;
                    }

                    csvFileName = Path.Combine(
                        folderName, popup.CsvFileName);

                } while (File.Exists(csvFileName) && UI02_MessagePopup.ShowMQ09_OverwriteAtExport(mainForm, Path.GetFileName(csvFileName)) != DialogResult.Yes);
            }

            return FunctionResult.Success;
        }

        private void CreateImageDirectory(string csvFileName, out string imageFolderName)
        {
            imageFolderName = Path.ChangeExtension(csvFileName, null);

            // An existing folder is reused as it is.
            if (!Directory.Exists(imageFolderName))
            {
                Directory.CreateDirectory(imageFolderName);
            }
        }
    }
}
