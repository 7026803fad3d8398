/*
 * Creates a back-side image for the card currently shown in the main form and saves it as a new
 * card file, leaving the original file in place. Execute may ask for confirmation depending on a
 * setting, then makes a fresh transaction folder and copies the card file into it. It renders the
 * memo with CreateBackImage, packs the card data and the converted image into one buffer and
 * overwrites the copy. Finally it records the change in the operations history.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Constants;
using LansaNo.AldaVik.Forms;
using LansaNo.AldaVik.IO;
using LansaNo.AldaVik.IO.Converter;
using LansaNo.AldaVik.Properties;

namespace LansaNo.AldaVik.Function
{
#region <<クラス定義>>
    /// <summary>
    /// 名刺の裏面画像の作成を行うファンクションです。
    /// </summary>
    public class FN26_CreateBackImageFunction : FN00_FunctionBase
    {
        /// <summary>
        /// デフォルト コンストラクタ。<br />
        /// クラスのインスタンスを初期化します。
        /// </summary>
        public FN26_CreateBackImageFunction()
        {

        }

        /// <summary>
        /// メイン画面で、処理を実行します。
        /// </summary>
        /// <param name="mainForm">処理を実行するビュー</param>
        /// <param name="args">処理に必要な引数</param>
        /// <exception cref="System.ArgumentNullException">引数 mainForm が null Reference です。</exception>
        public override FunctionResult Execute(UI01_MainForm mainForm, params object[] args)
        {
            DataManager dataManager = DataManager.Instance;

            string folderName = dataManager.FolderName;
            NameCardData nameCardData = mainForm.Current;

            // Resumed in the finally block, so cancel, success and failure all end with events
            // resumed.
            dataManager.SuspendEvent();
            try
            {
                #region <メッセージ表示>

                //
                // メッセージポップアップを表示する設定か
                //
                if (!Settings.Default.DisplayCreateImageMessage)
                {
                    //
                    // 確認メッセージを表示する
                    //
                    using (UI29_ConfirmCreateImagePopup popup = new UI29_ConfirmCreateImagePopup())
                    {
                        DialogResult result = popup.ShowDialog(mainForm);
                        // Any other result, such as Yes or OK, continues.
                        if ((result == DialogResult.No) || (result == DialogResult.Cancel))
                        {
                            return FunctionResult.Cancel;
                        }
                    }
                }

                #endregion
                #region <名刺データファイル取得>

                //
                // 現在詳細表示中の名刺データ
                //
                string cardFileName = Path.GetFileName(nameCardData.FileName);
                string transactionFolderName;

                this.CreateTransactionFolder(mainForm, folderName, nameCardData.FileName, out transactionFolderName);

                string copyDestFileName = Path.Combine(transactionFolderName, cardFileName);
                // The copy is the file that gets overwritten below; File.Copy does not overwrite
                // an existing target.
                File.Copy(nameCardData.FileName, copyDestFileName);

                //
                // 背景作成
                //
                // 書き込む名刺データは裏面画像ありとする（操作履歴の変更前は変更前のままにするため複製に設定する）
                NameCardData backImageCardData = nameCardData.Clone() as NameCardData;
                // Only the clone gets the mark here; the displayed card is changed later, after
                // its earlier state has been captured for the history.
                backImageCardData.BackImageMark = 1;
                byte[] nameCardDataByte = NameCardDataConverter.ToByteArray(backImageCardData);

                // Fixed-size buffer with the card data at offset 0 and the image bytes at
                // BackImageIndex; any bytes not covered by either stay zero.
                byte[] nameCardSaveByte = new byte[1033038];
                byte[] backImageByte;
                // The memo is rendered at 910x550 and then converted to RGB565 bytes at
                // BackImageWidth by BackImageHeight. The using block disposes the bitmap returned
                // by CreateBackImage.
                using (Image backImage = CreateBackImage(nameCardData.Memo, new Size(910, 550)))
                {
                    backImageByte = NameCardImageConverter.ToRGB565ByteArray(backImage, new Size(NameCardFileConstants.BackImageWidth, NameCardFileConstants.BackImageHeight));
                }

                nameCardDataByte.CopyTo(nameCardSaveByte, 0);
                backImageByte.CopyTo(nameCardSaveByte, NameCardFileConstants.BackImageIndex);

                //
                // 名刺を保存
                //
                using (IO01_NameCardFileWriter writer = new IO01_NameCardFileWriter(copyDestFileName))
                {
                    writer.CreateFile(nameCardSaveByte);
                }

                //
                // Undo、Redoに背景作成操作を記録して名刺画像保存を終わる
                //
                OperationsHistoryData saveHistory = new OperationsHistoryData();
                // The before clone must be taken before FileName and BackImageMark are changed;
                // otherwise undo would restore the new state.
                saveHistory.BeforeList.Add (nameCardData.Clone() as EditDataBase);
                nameCardData.FileName = copyDestFileName;
                nameCardData.BackImageMark = 1;
                saveHistory.AfterList.Add(nameCardData.Clone() as EditDataBase);
                // Adding to the history drops any redo entries after the current position.
                DataManager.Instance.OperationsHistoryTable.Add(saveHistory);

                #endregion

                return FunctionResult.Success;
            }
            catch (Exception)
            {
                // Any exception, including one from folder creation, copying, conversion or
                // writing, shows the failure message and returns Fail. A folder that was already
                // created stays on disk.
                UI02_MessagePopup.ShowME13_CreateBackImageFailed(mainForm);
                return FunctionResult.Fail;
            }
            finally
            {
                dataManager.ResumeEvent();
            }
        }

        private void CreateTransactionFolder(UI01_MainForm mainForm, string folderName, string fileName, out string transactionFolderName)
        {
            // The folder is named after the card file without its extension, under FolderName. For
            // example, for A001.dat the first try is A001, then A001 (2), A001 (3) and so on.
            transactionFolderName = Path.Combine(folderName, Path.GetFileNameWithoutExtension(fileName));
            if (!Directory.Exists(transactionFolderName))
            {
                //
                // トランザクションフォルダがない場合
                //
                Directory.CreateDirectory(transactionFolderName);
            }
            else
            {
                // Tries suffixes 2 through 99999 and creates the first free name; it throws when
                // all of them are taken.
                for (int folderActiveNoSearchIndex = 2; folderActiveNoSearchIndex <= 99999; folderActiveNoSearchIndex++)
                {
                    string searchFolderName = transactionFolderName + " (" + folderActiveNoSearchIndex + ")";
                    if (!Directory.Exists(searchFolderName))
                    {
                        //
                        // このフォルダはまだ存在しない
                        //
                        transactionFolderName = searchFolderName;
                        Directory.CreateDirectory(transactionFolderName);
                        break;
                    }
                    else if (folderActiveNoSearchIndex == 99999)
                    {
                        //
                        // 上限に達してもフォルダの作成ができない
                        //
                        throw new Exception("同一トランザクションフォルダ作成上限");
                    }
                }
            }

            // Every folder this method creates is added to TransactionFolderList, whichever name
            // was chosen.
            DataManager.Instance.TransactionFolderList.Add(transactionFolderName);
        }

        #region <<＠裏面画像作成>>

        public Image CreateBackImage(string memo, Size size)
        {
            //
            // 画像作成用データを用意する
            //
            Bitmap backBitmap = new Bitmap(size.Width, size.Height);
            Graphics backGraphics = Graphics.FromImage(backBitmap);
            backGraphics.PageUnit = System.Drawing.GraphicsUnit.Pixel;

            //
            // 背景を作る
            //
            backGraphics.Clear(Color.White);
            // The text area is inset 50 pixels on each side; for 910x550 it is 50,50,810,450.
            RectangleF rect = new RectangleF(50, 50, backGraphics.VisibleClipBounds.Width - 100, backGraphics.VisibleClipBounds.Height - 100);

            Font memoFont;
            // Memos of up to 112 characters use 40-point text and longer ones 30-point text. A
            // null memo throws here.
            if (memo.Length <= 112)
            {
                memoFont = new Font("MS Gothic", 40);
            }
            else
            {
                memoFont = new Font("MS Gothic", 30);
            }

            StringFormat memoFormat = new StringFormat();
            memoFormat.Alignment = StringAlignment.Near;
            memoFormat.LineAlignment = StringAlignment.Near;

            // The text is drawn aligned top-left and wraps inside the rectangle; text that does
            // not fit is clipped at the lower edge.
            backGraphics.DrawString(memo, memoFont, Brushes.Black, rect, memoFormat);

            memoFont.Dispose();
            memoFormat.Dispose();
            backGraphics.Dispose();

            // The caller owns the returned bitmap and must dispose it.
            return backBitmap;
        }

        #endregion <<＠裏面画像作成>>
    }
#endregion <<クラス>>
}
