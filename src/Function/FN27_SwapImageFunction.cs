/*
 * Replaces the image in a name card file, either for the card selected in the main form or in
 * batch through a popup that is given image paths. Execute picks the mode from its arguments. In
 * the single mode it asks for an image, may ask for confirmation, then calls the private SwapImage
 * wrapper. That wrapper suspends DataManager events, runs the internal SwapImage on
 * mainForm.Current and records the before and after state in the operations history. The internal
 * SwapImage copies the card into a new folder from CreateTransactionFolder, rebuilds the copy's
 * bytes with the new image and points the card at the copy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Constants;
using LansaNo.AldaVik.Data.Comparer;
using LansaNo.AldaVik.Forms;
using LansaNo.AldaVik.Forms.Controls;
using LansaNo.AldaVik.Function.Common;
using LansaNo.AldaVik.IO.Converter;
using LansaNo.AldaVik.IO;
using LansaNo.AldaVik.Properties;

namespace LansaNo.AldaVik.Function
{
    /// <summary>
    /// イメージ差し替え機能クラス
    /// </summary>
    public class FN27_SwapImageFunction : FN00_FunctionBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FN27_SwapImageFunction()
            : base()
        {
        }

        /// <summary>
        /// 機能を実行する
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <returns>実行結果</returns>
        public override FunctionResult Execute(UI01_MainForm mainForm, params object[] args)
        {
            // Stays Unknown for the whole method, so the dialog loop below can end only through
            // its return statements.
            FunctionResult result = FunctionResult.Unknown;

            //----------------
            //引数をチェック
            //----------------
            List<string> argImageName = new List<string>();

            try
            {
                // Batch mode is used when there are no arguments or the first one is not the
                // SingleSwapImage marker; for example, args {"a.jpg", "b.png"} come here and each
                // element is taken as an image path.
                if ((args.Length > 0 && args[0].ToString() != "SingleSwapImage") || (args.Length == 0))
                {
                    //============
                    //複数画像CREATE
                    //============

                    //引数の個数で確認
                    if (args.Length == 0)
                    {
                        //------------
                        //選択画像フォルダからイメージファイルを探す
                        //------------
                        string rootFolderName;
                        // Any result other than OK, not only Cancel, ends the function as Cancel
                        // before any file is listed.
                        if (UI03_SelectFolderPopup.ShowDialog(mainForm, FolderOpenType.Image, out rootFolderName) != DialogResult.OK)
                        {
                            //キャンセルなら処理せず終了
                            return FunctionResult.Cancel;
                        }

                        //イメージファイル一覧取得
                        foreach (string fileName in Directory.GetFiles(rootFolderName, "*.*"))
                        {
                            // Upper-casing before taking the extension makes the filter
                            // case-insensitive, so "photo.Jpeg" gives ".JPEG" and is kept;
                            // GetFiles lists only the top level of the chosen folder.
                            string upper = Path.GetExtension(fileName.ToUpper());
                            //対象ファイルの拡張子はjpg, bmp, gif, png, jpeg, tif, tiffなので
                            if (upper == ".JPG" || upper == ".BMP" || upper == ".GIF" || upper == ".PNG" || upper == ".JPEG" || upper == ".TIF" || upper == ".TIFF")
                            {
                                //イメージファイルへのパスを記録
                                argImageName.Add(fileName);
                            }
                        }
                        //対象画像がない場合はキャンセルとみなす
                        if (argImageName.Count == 0)
                        {
                            //該当イメージファイルのないフォルダが選択された場合はエラーメッセージを出す
                            UI02_MessagePopup.ShowMW45_ImageFileNotFound(mainForm, rootFolderName);
                            // A folder without matching images is reported to the user but
                            // returned as Cancel, not Fail.
                            return FunctionResult.Cancel;
                        }
                    }
                    else
                    {
                        //引数のイメージファイル一覧取得
                        for (int intCount = 0; intCount < args.Length; intCount++)
                        {
                            //名刺ファイル
                            argImageName.Add(args[intCount].ToString());
                        }
                    }

                    string[] imageFileArray = argImageName.ToArray();
                    // The popup gets the collected paths and is disposed after the loop, whichever
                    // return leaves it.
                    using (UI27_SwapImagePopup frmSwapImage = new UI27_SwapImagePopup(imageFileArray))
                    {
                        while (result == FunctionResult.Unknown)
                        {
                            // A result that is neither Cancel nor OK leaves result Unknown, so the
                            // same popup is shown again.
                            DialogResult dialogResult = frmSwapImage.ShowDialog(mainForm);

                            //------------
                            //キャンセル
                            //------------
                            if (dialogResult == DialogResult.Cancel)
                            {
                                //キャンセルなら処理せず終了
                                return FunctionResult.Cancel;
                            }
                            //------------
                            //作成
                            //------------
                            else if (dialogResult == DialogResult.OK)
                            {
                                return FunctionResult.Success;
                            }
                        }
                    }
                }
                else if (args.Length == 2 && args[0].ToString() == "SingleSwapImage" && args[1] is bool)
                {
                    string imageFileName;
                    //------------
                    //選択画像フォルダからイメージファイルを探す
                    //------------
                    if (SelectImageFile(mainForm, out imageFileName) == FunctionResult.Cancel)
                    {
                        //キャンセルなら処理せず終了
                        return FunctionResult.Cancel;
                    }
                    //作成前の確認メッセージを表示しないようにチェックが入っていなければ確認メッセージを表示する
                    if (!Settings.Default.DisplayCreateImageMessage)
                    {
                        // The confirmation popup appears only when
                        // Settings.Default.DisplayCreateImageMessage is false; when it is true,
                        // the code goes straight to the swap.
                        using (UI29_ConfirmCreateImagePopup frmConfirmCreateImage = new UI29_ConfirmCreateImagePopup())
                        {
                            //POPUP
                            DialogResult dialogResult = frmConfirmCreateImage.ShowDialog(mainForm);

                            // No and Cancel both abort; any other result, such as Yes or OK, goes
                            // on to the swap.
                            if (dialogResult == DialogResult.No || dialogResult == DialogResult.Cancel)
                            {
                                return FunctionResult.Cancel;
                            }
                        }
                    }
                    // args[1] becomes isBack, so true replaces the back image and false the front.
                    // A failed swap, including a failed transaction folder, is shown as ME11 and
                    // does not reach the outer catch.
                    if (SwapImage(mainForm, imageFileName, (bool)args[1]) != FunctionResult.Success)
                    {
                        UI02_MessagePopup.ShowME11_SwapImageFailed(mainForm);
                        return FunctionResult.Fail;
                    }
                }
                // Also reached when the arguments start with the marker but are not exactly the
                // marker plus a bool; in that case nothing is done.
                return FunctionResult.Success;
            }
            catch (Exception)
            {
                // Exceptions that escape either mode, for example from the dialogs or
                // Directory.GetFiles, are all shown as ME12 and returned as Fail.
                UI02_MessagePopup.ShowME12_CreateSurfaceImageFailed(mainForm);
                return FunctionResult.Fail;
            }
        }
        #region ユーザーメソッド

        /// <summary>
        /// トランザクションフォルダを作成し名刺画像とデータを書き換え、バックアップファイルを作る
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <param name="imageFileName">差し替えるイメージファイル</param>
        /// <param name="isBack">裏面を差し替えるならtrue</param>
        /// <returns>実行結果</returns>
        private FunctionResult SwapImage(UI01_MainForm mainForm, string imageFileName, bool isBack)
        {
            DataManager dataMgr = DataManager.Instance;
            // Collects the before and after clones that the internal SwapImage adds.
            OperationsHistoryData opData = new OperationsHistoryData();

            //内部イベント抑制
            dataMgr.SuspendEvent();

            // Events are suspended before the try, so the finally resumes them whether the swap
            // succeeds, fails or throws.
            try
            {
                if (SwapImage(mainForm, mainForm.Current, imageFileName, isBack, opData) != FunctionResult.Success)
                {
                    // On failure opData is discarded, so no history entry is added.
                    return FunctionResult.Fail;
                }
                //履歴追加
                dataMgr.OperationsHistoryTable.Add(opData);
            }
            finally
            {
                //イベント抑制解除
                dataMgr.ResumeEvent();
            }

            return FunctionResult.Success;
        }

        /// <summary>
        /// 指定した名刺をトランザクションフォルダへコピーして名刺画像を書き換え、変更前後を操作履歴データに加える
        /// （一括差し替えのUI27_SwapImagePopupからも使う）
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <param name="data">差し替える名刺</param>
        /// <param name="imageFileName">差し替えるイメージファイル</param>
        /// <param name="isBack">裏面を差し替えるならtrue</param>
        /// <param name="opData">変更前後を加える操作履歴データ</param>
        /// <returns>実行結果</returns>
        internal FunctionResult SwapImage(UI01_MainForm mainForm, NameCardData data, string imageFileName, bool isBack, OperationsHistoryData opData)
        {
            string folderName = DataManager.Instance.FolderName;

            // Every exception in here, including the folder limit from CreateTransactionFolder or
            // a failed copy or write, becomes Fail.
            try
            {
                //名刺ファイルをトランザクションフォルダへコピー
                string cardFileName = Path.GetFileName(data.FileName);

                string transactionFolderName;
                CreateTransactionFolder(mainForm, folderName, data.FileName, out transactionFolderName);

                // The copy keeps the card's file name inside the new transaction folder, and the
                // original file stays where it is.
                string backupfileFullName = Path.Combine(transactionFolderName, cardFileName);
                // File.Copy without overwrite needs the target to be absent, and the newly created
                // transaction folder provides that.
                File.Copy(data.FileName, backupfileFullName);

                byte[] newFileBody;
                // The larger buffer is used when the card already has a back image or when the
                // back is being swapped in; only a front swap on a card with BackImageMark 0 keeps
                // the smaller size.
                if (data.BackImageMark == 0 && !isBack)
                {
                    //片面ファイル
                    newFileBody = new byte[841038];
                }
                else
                {
                    //両面ファイル
                    newFileBody = new byte[1033038];
                }

                // All four sizes are converted from the same image whatever isBack is; only those
                // for the swapped side are copied into the buffer below.
                using (Image newImage = ImageUtility.FromFile(imageFileName))
                {
                    byte[] newThumbnailImageInfo = NameCardImageConverter.ToRGB565ByteArray(newImage, new Size(NameCardFileConstants.SmallImageWidth, NameCardFileConstants.SmallImageHeight));
                    byte[] newMiddleImageInfo = NameCardImageConverter.ToRGB565ByteArray(newImage, new Size(NameCardFileConstants.MiddleImageWidth, NameCardFileConstants.MiddleImageHeight));
                    byte[] newSurfaceImage = NameCardImageConverter.ToRGB565ByteArray(newImage, new Size(NameCardFileConstants.LargeImageWidth, NameCardFileConstants.LargeImageHeight));
                    byte[] newBackImage = NameCardImageConverter.ToRGB565ByteArray(newImage, new Size(NameCardFileConstants.BackImageWidth, NameCardFileConstants.BackImageHeight));

                    //差し替え前

                    opData.BeforeList.Add(data.Clone() as EditDataBase);
                    //BackImageMarkが書き換わるので先にセットする
                    if (isBack)
                    {
                        // Setting the mark before serializing writes the new mark into the card
                        // data at offset 0, while the BeforeList clone keeps the old mark.
                        data.BackImageMark = 1;
                    }
                    //名刺データ部
                    byte[] newNameCardData = NameCardDataConverter.ToByteArray(data);
                    // Card data fills the start of the buffer, and the image regions follow at the
                    // offsets from NameCardFileConstants.
                    newNameCardData.CopyTo(newFileBody, 0);

                    // The buffer starts as all zero bytes, so any region not copied here is
                    // written as zeros.
                    if (!isBack)
                    {
                        newThumbnailImageInfo.CopyTo(newFileBody, NameCardFileConstants.SmallImageIndex);
                        newMiddleImageInfo.CopyTo(newFileBody, NameCardFileConstants.MiddleImageIndex);
                        newSurfaceImage.CopyTo(newFileBody, NameCardFileConstants.LargeImageIndex);
                    }
                    else
                    {
                        newBackImage.CopyTo(newFileBody, NameCardFileConstants.BackImageIndex);
                    }

                    //名刺ファイル更新
                    using (IO01_NameCardFileWriter writer = new IO01_NameCardFileWriter(backupfileFullName))
                    {
                        // The rebuilt bytes overwrite the copy in the transaction folder, not the
                        // original card file.
                        writer.CreateFile(newFileBody);
                    }
                    // Pointing data at the copy means the AfterList clone records the new path
                    // together with the new mark.
                    data.FileName = backupfileFullName;
                    opData.AfterList.Add(data.Clone() as EditDataBase);
                }
            }
            catch (Exception)
            {
                return FunctionResult.Fail;
            }

            return FunctionResult.Success;
        }

        /// <summary>
        /// 差し替えるイメージファイルを選択する
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <param name="imageFileName">選択したイメージファイル</param>
        /// <returns>実行結果</returns>
        private FunctionResult SelectImageFile(UI01_MainForm mainForm, out string imageFileName)
        {
            // Only Cancel counts as cancelling; any other result is treated as Success with
            // whatever file name the popup returned.
            if (UI28_SelectImageFilePopup.ShowDialog(mainForm, out imageFileName) == DialogResult.Cancel)
            {
                //キャンセルなら処理せず終了
                return FunctionResult.Cancel;
            }

            return FunctionResult.Success;
        }

        /// <summary>
        /// トランザクションフォルダをカレントフォルダ以下に作る
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <param name="folderName">カレントフォルダ</param>
        /// <param name="fileName">テンポラリに渡す名刺ファイル名</param>
        /// <param name="transactionFolderName">作成したら、トランザクションフォルダ名</param>
        private void CreateTransactionFolder(UI01_MainForm mainForm, string folderName, string fileName, out string transactionFolderName)
        {
            // The folder is named after the card file without its extension: a folder D:\Cards and
            // a file D:\Cards\card1.dat give D:\Cards\card1.
            transactionFolderName = Path.Combine(folderName, Path.GetFileNameWithoutExtension(fileName));
            if (!Directory.Exists(transactionFolderName))
            {
                //存在しなければ作る
                Directory.CreateDirectory(transactionFolderName);
            }
            else
            {
                // When that name is taken, the suffixes (2) to (99999) are tried in order and the
                // first free one is created, so a second swap of card1 gives "card1 (2)".
                for (int no = 2; no <= 99999; no++)
                {
                    string tmp = transactionFolderName + " (" + no.ToString() + ")";
                    if (!Directory.Exists(tmp))
                    {
                        transactionFolderName = tmp;
                        Directory.CreateDirectory(transactionFolderName);
                        break;
                    }
                    else if (no == 99999)
                    {
                        // Thrown only when every numbered name up to (99999) already exists; the
                        // catch in the internal SwapImage turns it into Fail.
                        throw new Exception("同一トランザクションフォルダ作成上限");
                    }
                }
            }
            //データマネージャ終了処理のために保存しておく
            DataManager.Instance.TransactionFolderList.Add(transactionFolderName);
        }
        #endregion  //ユーザーメソッド
    }
}
