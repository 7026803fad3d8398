/*
 * Builds a new front-side card image from the current card's company name, name and their
 * readings, and saves it as a new card file. Execute runs the whole flow with data-manager events
 * suspended: it optionally asks the user to confirm, then makes a fresh transaction folder and
 * copies the card file into it. It renders the image, packs the card data and three image sizes
 * into one buffer, and writes that buffer to the copy. Finally it records the before and after
 * states in the operations history. CreateSurfaceImage draws the picture, and CalcFontSize picks
 * the largest font that keeps each text on one line.
 */
namespace LansaNo.AldaVik.Function
{
    using LansaNo.AldaVik.Data;
    using LansaNo.AldaVik.Data.Constants;
    using LansaNo.AldaVik.Forms;
    using LansaNo.AldaVik.IO;
    using LansaNo.AldaVik.IO.Converter;
    using LansaNo.AldaVik.Properties;
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// 表面イメージ作成メソッドクラス
    /// </summary>
    public class FN25_CreateSurfaceImageFunction : FN00_FunctionBase
    {
        /// <summary>
        /// コンストラクター
        /// </summary>
        public FN25_CreateSurfaceImageFunction()
        {
        }

        /// <summary>
        /// 表面イメージ作成処理を行います。
        /// </summary>
        /// <param name="args">可変引数</param>
        /// <returns>処理結果</returns>
        public override FunctionResult Execute(UI01_MainForm mainForm, params object[] args)
        {
            // 現在のデータ取得
            var dataManager = DataManager.Instance;
            // The folder is read from the data manager, while the card being edited comes from the
            // main form.
            var dataFolderName = dataManager.FolderName;
            var currentData = mainForm.Current;

            // 表面背景色取得
            var color = (Color)args[0];

            // 現在イベント抑止中
            dataManager.SuspendEvent();

            // Suspension happens before the try, and the finally resumes events on every exit,
            // including the early Cancel return.
            try
            {
                // The confirmation popup is shown only when this setting is false; No or Cancel
                // stops before anything is created on disk.
                if (!Settings.Default.DisplayCreateImageMessage)
                {
                    // 新規名刺ファイル作成確認
                    using (var confirmPopup = new UI29_ConfirmCreateImagePopup())
                    {
                        var result = confirmPopup.ShowDialog(mainForm);
                        if (result == DialogResult.No || result == DialogResult.Cancel)
                        {
                            return FunctionResult.Cancel;
                        }
                    }
                }

                // ファイル名取得
                var fileName = Path.GetFileName(currentData.FileName);

                // トランザクションフォルダ作成
                string transactionFolderName;
                // This may return a suffixed folder name such as "card (2)", so the destination
                // path must be built from the out value.
                this.CreateTransactionFolder(mainForm, dataFolderName, currentData.FileName, out transactionFolderName);

                // コピー先ファイル名作成
                var newFilePath = Path.Combine(transactionFolderName, fileName);

                // 名刺ファイルデータコピー
                File.Copy(currentData.FileName, newFilePath);

                // 名刺データを取得
                var array = NameCardDataConverter.ToByteArray(currentData);

                // 保存場所を確保
                byte[] saveArray;
                // The buffer length depends only on whether BackImageMark is zero; the card data
                // and images are copied into it at fixed offsets.
                if (currentData.BackImageMark == 0)
                {
                    saveArray = new byte[841038];
                }
                else
                {
                    saveArray = new byte[1033038];
                }

                // 表面イメージ作成
                using (var image = this.CreateSurfaceImage(currentData.CompanyName, currentData.CompanyNameKana, currentData.Name, currentData.NameKana, new Size(910, 550), color))
                {
                    // RGB565に変換
                    var largeImage = NameCardImageConverter.ToRGB565ByteArray(image, new Size(NameCardFileConstants.LargeImageWidth, NameCardFileConstants.LargeImageHeight));
                    // The same rendered bitmap is converted three times, once at each of the
                    // large, middle and small sizes.
                    var middleImage = NameCardImageConverter.ToRGB565ByteArray(image, new Size(NameCardFileConstants.MiddleImageWidth, NameCardFileConstants.MiddleImageHeight));
                    var smallImage = NameCardImageConverter.ToRGB565ByteArray(image, new Size(NameCardFileConstants.SmallImageWidth, NameCardFileConstants.SmallImageHeight));

                    // 配列の先頭から名刺データ、サムネイル、イメージを格納
                    array.CopyTo(saveArray, 0);
                    // Each image goes to its own constant offset after the card data at index 0,
                    // so the images must fit inside saveArray at those offsets.
                    Array.Copy(smallImage, 0, saveArray, NameCardFileConstants.SmallImageIndex, smallImage.Length);
                    Array.Copy(middleImage, 0, saveArray, NameCardFileConstants.MiddleImageIndex, middleImage.Length);
                    Array.Copy(largeImage, 0, saveArray, NameCardFileConstants.LargeImageIndex, largeImage.Length);
                }

                // The buffer is written to the copied file in the transaction folder, leaving the
                // file at currentData.FileName untouched.
                using (var writer = new IO01_NameCardFileWriter(newFilePath))
                {
                    writer.CreateFile(saveArray);
                }

                // 操作履歴に変更した名刺データを追加
                var operationsHistoryData = new OperationsHistoryData();
                // The "before" clone is taken while FileName still holds the old path; moving it
                // after the reassignment would make both history entries point at the new file.
                operationsHistoryData.BeforeList.Add(currentData.Clone() as EditDataBase);

                // FileName changes only after the write succeeds, so on an exception the current
                // card keeps its old path.
                currentData.FileName = newFilePath;
                operationsHistoryData.AfterList.Add(currentData.Clone() as EditDataBase);
                DataManager.Instance.OperationsHistoryTable.Add(operationsHistoryData);

                return FunctionResult.Success;
            }
            catch (Exception)
            {
                // エラーメッセージ表示
                // 新規名刺ファイル作成に失敗しました
                UI02_MessagePopup.ShowME12_CreateSurfaceImageFailed(mainForm);

                // Any exception ends here, including the folder-limit exception, so callers only
                // see Fail. A transaction folder created before the failure stays on disk and
                // stays registered.
                return FunctionResult.Fail;
            }
            finally
            {
                // イベント再開
                dataManager.ResumeEvent();
            }
        }

        /// <summary>
        /// トランザクションフォルダの作成
        /// </summary>
        /// <param name="mainForm">mainForm</param>
        /// <param name="folderName">フォルダ名</param>
        /// <param name="fileName">ファイル名</param>
        /// <param name="transactionFolderName">トランザクションフォルダ名</param>
        /// <exception cref="System.Exception">
        /// 同一トランザクションフォルダ作成上限
        /// </exception>
        private void CreateTransactionFolder(UI01_MainForm mainForm, string folderName, string fileName, out string transactionFolderName)
        {
            // トランザクションフォルダ名作成
            // フォルダ名\トランザクション名
            transactionFolderName = Path.Combine(folderName, Path.GetFileNameWithoutExtension(fileName));

            // For "D\card.dat" the base name is "D\card". If that exists, "D\card (2)", "D\card
            // (3)" and so on are tried in turn.
            if (!Directory.Exists(transactionFolderName))
            {
                // トランザクションフォルダがなければ作成
                Directory.CreateDirectory(transactionFolderName);
            }
            else
            {
                // 同一トランザクションフォルダが存在した場合、トランザクションフォルダ名末尾に連番付与
                for (int i = 2; i <= 99999; i++)
                {
                    // The suffix is appended to the unsuffixed base name on every pass, because
                    // the base variable is only overwritten when a free name is found.
                    var tempTransactionFolderName = transactionFolderName + " (" + i.ToString() + ")";
                    if (!Directory.Exists(tempTransactionFolderName))
                    {
                        transactionFolderName = tempTransactionFolderName;
                        Directory.CreateDirectory(transactionFolderName);
                        // The loop exits as soon as a free name is created, so the limit check
                        // below is reached only when the current candidate already exists.
                        break;
                    }

                    // The exception is thrown only after "(99999)" is found taken too, meaning
                    // every suffix from 2 through 99999 already exists.
                    if (i == 99999)
                    {
                        throw new Exception("同一トランザクションフォルダ作成上限");
                    }
                }
            }

            // トランザクションフォルダリストに追加
            DataManager.Instance.TransactionFolderList.Add(transactionFolderName);
        }

        /// <summary>
        /// 表面イメージ作成
        /// </summary>
        /// <param name="companyName">会社名</param>
        /// <param name="companyYomi">会社名(読み)</param>
        /// <param name="name">氏名</param>
        /// <param name="nameYomi">氏名(読み)</param>
        /// <param name="size">画像サイズ</param>
        /// <param name="color">色</param>
        /// <returns>画像</returns>
        public Image CreateSurfaceImage(string companyName, string companyYomi, string name, string nameYomi, Size size, Color color)
        {
            // The caller owns the returned bitmap and must dispose it; only the Graphics object is
            // disposed here.
            var bitmap = new Bitmap(size.Width, size.Height);
            using (var g = Graphics.FromImage(bitmap))
            {
                g.PageUnit = GraphicsUnit.Pixel;
                // With a 910×550 size the whole canvas starts white; the half-height fill below
                // then colours the top 275 pixels.
                g.FillRectangle(Brushes.White, g.VisibleClipBounds);

                using (var brush = new SolidBrush(color))
                {
                    // White text is drawn on this coloured upper half and black text on the white
                    // lower half.
                    g.FillRectangle(brush, 0, 0, (int)(g.VisibleClipBounds.Width), (int)(g.VisibleClipBounds.Height / 2));
                }

                // With height 550, y is about 91.67, and the four text rows are placed in
                // multiples of it.
                var y = g.VisibleClipBounds.Height / 6;

                // The last argument is the height, not a bottom edge. For 550×910 this rect starts
                // at 20, 103.67 and is 870 wide by 195.33 high.
                var companyNameRect = new RectangleF(20, y + 12, g.VisibleClipBounds.Width - 40, y * 2 + 12);
                // The company name and the name are fitted with a ceiling of 50, and their
                // readings with a ceiling of 40.
                var companyNameFontSize = this.CalcFontSize(g, companyName, companyNameRect, 50);

                using (var font = new Font("MS Gothic", companyNameFontSize))
                using (var sf = new StringFormat())
                {
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Near;
                    g.DrawString(companyName, font, Brushes.White, companyNameRect, sf);
                }

                // The reading rows are inset 40 pixels on each side, against 20 for the main rows,
                // so they get a narrower width.
                var companyYomiRect = new RectangleF(40, y * 2 - 4, g.VisibleClipBounds.Width - 80, y * 3 - 4);
                var companyYomiFontSize = this.CalcFontSize(g, companyYomi, companyYomiRect, 40);

                using (var font = new Font("MS Gothic", companyYomiFontSize))
                using (var sf = new StringFormat())
                {
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Near;
                    g.DrawString(companyYomi, font, Brushes.White, companyYomiRect, sf);
                }

                // Starting at y*4+4, about 370.67 for 550 high, this row sits in the white lower
                // half, hence the black brush.
                var nameRect = new RectangleF(20, y * 4 + 4, g.VisibleClipBounds.Width - 40, y * 5 + 4);
                var nameFontSize = this.CalcFontSize(g, name, nameRect, 50);

                using (var font = new Font("MS Gothic", nameFontSize))
                using (var sf = new StringFormat())
                {
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Near;
                    g.DrawString(name, font, Brushes.Black, nameRect, sf);
                }

                // This rect starts at about 443.33 and is about 535 high, so it extends past the
                // bottom edge. The text is still top-aligned within it.
                var nameYomiRect = new RectangleF(40, y * 5 - 15, g.VisibleClipBounds.Width - 80, y * 6 - 15);
                var nameYomiFontSize = this.CalcFontSize(g, nameYomi, nameYomiRect, 40);

                using (var font = new Font("MS Gothic", nameYomiFontSize))
                using (var sf = new StringFormat())
                {
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Near;
                    g.DrawString(nameYomi, font, Brushes.Black, nameYomiRect, sf);
                }
            }

            // Drawing is finished once the Graphics is disposed, so the bitmap can safely be
            // returned here.
            return bitmap;
        }

        /// <summary>
        /// 指定した文字と矩形から適切なフォントサイズを計算します。
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="text">文字</param>
        /// <param name="rect">クリッピング対象の矩形</param>
        /// <param name="maxSize">フォントの最大サイズ</param>
        /// <returns>適切なフォントサイズ</returns>
        private int CalcFontSize(Graphics g, string text, RectangleF rect, int maxSize)
        {
            // The search starts at maxSize and goes down one point at a time, so the first size
            // that passes is the largest that fits.
            int fontSize = maxSize;
            for (; fontSize > 0; fontSize--)
            {
                using (var font = new Font("MS Gothic", fontSize))
                {
                    // Measuring "I" gives the height of a single line at this font size, which is
                    // the comparison baseline.
                    var lineSize = g.MeasureString("I", font, rect.Size);
                    // MeasureString wraps the text within the rect width, so text too wide for one
                    // line measures as two or more lines and is taller.
                    var textSize = g.MeasureString(text, font, rect.Size);
                    // For example, with maxSize 50, if the text wraps at 50 through 44 but fits on
                    // one line at 43, the loop stops at 43.
                    if (lineSize.Height >= textSize.Height)
                    {
                        break;
                    }
                }
            }

            // If no size from maxSize down to 1 keeps the text on one line, the loop finishes and
            // 0 is returned.
            return fontSize;
        }
    }
}
