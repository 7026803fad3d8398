/*
 * Drives the main form's image menu items, drag and drop, and undo/redo on a test card folder,
 * then reads the images back out of the card files to check them. Each test builds its folders
 * with TestData and opens the form inside DialogDriver.OnUiThread. It queues answers for the
 * dialogs a click will open and closes the form in a finally block. Pixel reads the colour at (10,
 * 10) of a stored side, and AssertColour compares it with a per-channel tolerance, so solid-colour
 * source images are enough to tell which file ended up on which side. Whether the UI29
 * confirmation appears is switched through the shared Settings entry, and CloseForm always
 * switches it back on.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Constants;
using LansaNo.AldaVik.Forms;
using LansaNo.AldaVik.IO;
using Xunit;
using static LansaNo.AldaVik.Tests.TestForms;

namespace LansaNo.AldaVik.Tests
{
    /// <summary>
    /// 名刺画像の変更（1枚・一括・ドロップ）と表面画像の作成を、メイン画面のメニューから行うテストです。
    /// </summary>
    public class ImageTests
    {
        [Fact]
        public void SwapImageReplacesTheFrontFromPngJpegAndTiffAndTheBackFromBmp()
        {
            string folder = TestData.MakePitrecFolder();
            string images = TestData.NewFolder();
            // The PNG comes from TestData and the JPEG and BMP from SaveAs; all are solid colours,
            // so one pixel identifies which file was used.
            string png = TestData.SaveImage(images, "front.png", Color.Lime, 910, 550);
            string jpeg = SaveAs(images, "front.jpg", Color.Blue, ImageFormat.Jpeg);
            string tiff = Path.Combine(images, "front.tif");
            // Plain text under a .tif name, so the first TIFF swap below fails; the same path is
            // overwritten with a real TIFF afterwards.
            File.WriteAllText(tiff, "not a tiff");
            string bmp = SaveAs(images, "back.bmp", Color.Magenta, ImageFormat.Bmp);

            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm form = Open(folder);
                try
                {
                    DialogDriver driver = new DialogDriver();
                    // Current is the card the form shows; its FileName is kept now because
                    // swapping changes it and saving is expected to bring it back.
                    NameCardData card = form.Current;
                    string cardFile = card.FileName;

                    // With the confirmation on, the UI29 popup follows the file choice and is
                    // answered Yes; every answer is queued before the click that opens the
                    // dialogs.
                    ConfirmCreateImage(true);
                    driver.AnswerFile(png);
                    driver.Answer<UI29_ConfirmCreateImagePopup>(f => DialogResult.Yes);
                    Click(form, driver, "swpFrontToolStripMenuItem");
                    AssertColour(Color.Lime, Pixel(card.FileName, false));

                    // Confirmation is off from here on, so the later swaps queue only a file
                    // answer and no UI29 answer.
                    ConfirmCreateImage(false);
                    // TIFF でないファイルは ME11 で断られ、ファイルは開いたままにならない
                    driver.AnswerFile(tiff);
                    driver.AnswerMessage(DialogResult.OK);
                    Click(form, driver, "swpFrontToolStripMenuItem");
                    // Exactly one message, the failure text, was shown for the bad TIFF.
                    Assert.Equal("名刺画像の変更に失敗しました。", Assert.Single(driver.Messages));
                    using (Bitmap bitmap = Filled(Color.Yellow))
                    {
                        // Overwrites the same path with a TIFF holding JPEG-compressed data made
                        // from a yellow bitmap, so the loop can swap it in successfully.
                        File.WriteAllBytes(tiff, TiffJpegDecoderTests.CreateJpegTiff(bitmap));
                    }
                    // Swaps the front twice, JPEG then the now valid TIFF; after each, the stored
                    // front must take that file's colour, which leaves yellow as the last front.
                    foreach (var front in new[] { Tuple.Create(jpeg, Color.Blue), Tuple.Create(tiff, Color.Yellow) })
                    {
                        driver.AnswerFile(front.Item1);
                        Click(form, driver, "swpFrontToolStripMenuItem");
                        AssertColour(front.Item2, Pixel(card.FileName, false));
                    }

                    // 他で書き込みを許さずに開かれている（読み取り専用の）画像も読める
                    using (new FileStream(bmp, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        // The click runs while the stream is still open with only read sharing, so
                        // the form has to read the file without asking for write access.
                        driver.AnswerFile(bmp);
                        Click(form, driver, "swapBackToolStripMenuItem");
                    }
                    // Swapping the back sets BackImageMark to 1 and leaves the yellow front from
                    // the TIFF swap in place.
                    Assert.Equal(1, card.BackImageMark);
                    AssertColour(Color.Magenta, Pixel(card.FileName, true));
                    AssertColour(Color.Yellow, Pixel(card.FileName, false));
                    // Toggling the view side shows the back in the picture box, checked at the
                    // same (10, 10) point.
                    driver.Run(() => form.changeViewSideToolStripButton.PerformClick());
                    AssertColour(Color.Magenta, ((Bitmap)Field<PictureBox>(form, "cardImagePictureBox").Image).GetPixel(10, 10));

                    // One undo takes back only the back swap: the mark returns to 0 while the
                    // front stays yellow.
                    Click(form, driver, "undoToolStripMenuItem");
                    Assert.Equal(0, card.BackImageMark);
                    AssertColour(Color.Yellow, Pixel(card.FileName, false));

                    // After redo, saving must write both sides into the card's original file and
                    // point FileName back at it.
                    Click(form, driver, "redoToolStripMenuItem");
                    Save(form, driver);
                    Assert.Equal(cardFile, card.FileName);
                    AssertColour(Color.Yellow, Pixel(cardFile, false));
                    AssertColour(Color.Magenta, Pixel(cardFile, true));
                }
                finally
                {
                    // CloseForm also turns the confirmation back on for the next test.
                    CloseForm(form);
                }
            });
        }

        [Fact]
        public void BatchSwapImagePairsTheImagesOfAFolderWithCardsAsOneUndo()
        {
            string folder = TestData.MakePitrecFolder();
            string images = TestData.NewFolder();
            // One solid colour per image; image1.png to image3.png go to the first three cards in
            // memo-number order, so colours[i] is expected on cards[i].
            Color[] colours = { Color.Lime, Color.Blue, Color.Yellow };
            for (int i = 0; i < colours.Length; i++)
            {
                TestData.SaveImage(images, "image" + (i + 1) + ".png", colours[i], 910, 550);
            }
            // A non-image file in the same folder, which must not get a row in the dialog.
            File.WriteAllText(Path.Combine(images, "readme.txt"), "not an image");

            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm form = Open(folder);
                try
                {
                    DialogDriver driver = new DialogDriver();
                    // The three cards with the lowest memo numbers, kept as an array so the same
                    // objects are read after the swap, undo and redo.
                    NameCardData[] cards = DataManager.Instance.NameCardTable.UsingList.OrderBy(c => c.MemoNumber).Take(3).ToArray();
                    // File names from before the swap, used to check that undo restores them and
                    // that saving writes into them.
                    string[] cardFiles = cards.Select(c => c.FileName).ToArray();

                    ConfirmCreateImage(true);
                    // Answers follow the order of the dialogs: the folder choice, the UI27 popup,
                    // then the UI29 confirmation.
                    driver.AnswerFolder(images);
                    driver.Answer<UI27_SwapImagePopup>(popup =>
                    {
                        DataGridView grid = Field<DataGridView>(popup, "swapImageDataGridView");
                        DataGridViewComboBoxColumn cardColumn = Field<DataGridViewComboBoxColumn>(popup, "nameCardColumn");
                        // Three rows, one per PNG, and none for readme.txt.
                        Assert.Equal(3, grid.Rows.Count);
                        foreach (DataGridViewRow row in grid.Rows)
                        {
                            // imageN.png を N 枚目の名刺の表面へ
                            int n = int.Parse(((string)row.Cells[0].Value).Substring(5, 1));
                            // The combo item is picked by the text 氏名 plus the card's memo number;
                            // Single fails if no item, or more than one, contains it.
                            row.Cells[1].Value = cardColumn.Items.Cast<string>().Single(s => s.Contains("氏名" + cards[n - 1].MemoNumber));
                        }
                        // Clicks the popup's own OK button so its handler applies the assignments,
                        // and returns None as the answer.
                        Field<Button>(popup, "okButton").PerformClick();
                        return DialogResult.None;
                    });
                    driver.Answer<UI29_ConfirmCreateImagePopup>(f => DialogResult.Yes);
                    driver.Run(() => form.batchSwapImageToolStripMenuItem.PerformClick());
                    for (int i = 0; i < cards.Length; i++)
                    {
                        AssertColour(colours[i], Pixel(cards[i].FileName, false));
                    }

                    Click(form, driver, "undoToolStripMenuItem");
                    // Undo puts each card's FileName back to the one captured before the swap.
                    Assert.Equal(cardFiles, cards.Select(c => c.FileName).ToArray());
                    // After one undo no earlier history entry is left, so the three swaps were
                    // recorded as a single entry.
                    Assert.False(DataManager.Instance.OperationsHistoryTable.HasPrevious());

                    Click(form, driver, "redoToolStripMenuItem");
                    // Redo, then save; the saved files must carry the swapped fronts under the
                    // original names.
                    Save(form, driver);
                    for (int i = 0; i < cards.Length; i++)
                    {
                        AssertColour(colours[i], Pixel(cardFiles[i], false));
                    }
                }
                finally
                {
                    CloseForm(form);
                }
            });
        }

        [Fact]
        public void DroppedImageFilesOpenTheBatchDialog()
        {
            string folder = TestData.MakePitrecFolder();
            string images = TestData.NewFolder();
            // A PNG and a JPEG are dropped together with notes.txt, which is never created and is
            // not an image.
            string front = TestData.SaveImage(images, "front.png", Color.Lime, 910, 550);
            string back = SaveAs(images, "back.jpg", Color.Blue, ImageFormat.Jpeg);

            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm form = Open(folder);
                try
                {
                    DialogDriver driver = new DialogDriver();
                    NameCardData card = form.Current;

                    // Confirmation off, so no UI29 answer is queued.
                    ConfirmCreateImage(false);
                    driver.Answer<UI27_SwapImagePopup>(popup =>
                    {
                        DataGridView grid = Field<DataGridView>(popup, "swapImageDataGridView");
                        DataGridViewComboBoxColumn cardColumn = Field<DataGridViewComboBoxColumn>(popup, "nameCardColumn");
                        // Rows follow the drop order and leave out notes.txt.
                        Assert.Equal(new[] { "front.png", "back.jpg" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToArray());
                        // 画像ファイルの列で並べ替えても（back.jpg, front.png の順）、行に書かれたファイルを使う
                        Raise(grid, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(0, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                        // After the sort, row 1 is front.png, and selecting it must show its lime
                        // image in the preview.
                        grid.CurrentCell = grid[0, 1];
                        AssertColour(Color.Lime, ((Bitmap)Field<PictureBox>(popup, "previewPictureBox").Image).GetPixel(10, 10));
                        // Both rows go to the current card, found by its name among the combo
                        // items.
                        string item = cardColumn.Items.Cast<string>().Single(s => s.Contains(card.Name));
                        // Row 0 is back.jpg after the sort and is set to the back side; row 1
                        // leaves its side cell untouched and is expected on the front, which
                        // proves each row's own file is used rather than its position before
                        // sorting.
                        grid.Rows[0].Cells[1].Value = item;
                        grid.Rows[0].Cells[2].Value = "裏面";
                        grid.Rows[1].Cells[1].Value = item;
                        Field<Button>(popup, "okButton").PerformClick();
                        return DialogResult.None;
                    });
                    DataObject data = new DataObject(DataFormats.FileDrop, new[] { front, back, Path.Combine(images, "notes.txt") });
                    // Allowed effect Copy, current effect None; OnDragEnter must change Effect to
                    // Copy before OnDragDrop opens the batch dialog, all inside Run so the queued
                    // UI27 answer handles it.
                    DragEventArgs drag = new DragEventArgs(data, 0, 10, 10, DragDropEffects.Copy, DragDropEffects.None);
                    driver.Run(() =>
                    {
                        Raise(form, "OnDragEnter", drag);
                        Assert.Equal(DragDropEffects.Copy, drag.Effect);
                        Raise(form, "OnDragDrop", drag);
                    });

                    // Back mark 1, a lime front from front.png and a blue back from back.jpg
                    // confirm the row-to-file mapping after sorting.
                    Assert.Equal(1, card.BackImageMark);
                    AssertColour(Color.Lime, Pixel(card.FileName, false));
                    AssertColour(Color.Blue, Pixel(card.FileName, true));
                }
                finally
                {
                    CloseForm(form);
                }
            });
        }

        [Fact]
        public void CreateRedSurfaceImageDrawsTheNamesAndKeepsTheBack()
        {
            string folder = TestData.MakePitrecFolder();
            string images = TestData.NewFolder();
            // The card file of memo 0001, rewritten below with a white front and a blue back
            // image.
            string cardFile = Path.Combine(folder, "0001_" + TestData.Serial + ".nc");
            NameCardData written;
            using (IO01_NameCardFileReader reader = new IO01_NameCardFileReader(cardFile))
            {
                written = reader.Read();
            }
            // FileName and both image file names are set on the read data before CreateFile
            // rewrites the card file, with BackImageMark 1 for a two-sided card.
            written.FileName = cardFile;
            written.FrontImageFileName = TestData.SaveImage(images, "white.png", Color.White, 910, 550);
            written.BackImageMark = 1;
            written.BackImageFileName = TestData.SaveImage(images, "blue.png", Color.Blue, 910, 550);
            using (IO01_NameCardFileWriter writer = new IO01_NameCardFileWriter(cardFile))
            {
                writer.CreateFile(written);
            }

            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm form = Open(folder);
                try
                {
                    DialogDriver driver = new DialogDriver();
                    NameCardData card = form.Current;
                    // The rewritten card is the one the form shows first.
                    Assert.Equal(cardFile, card.FileName);

                    ConfirmCreateImage(true);
                    driver.Answer<UI29_ConfirmCreateImagePopup>(f => DialogResult.Yes);
                    // The red menu item replaces the front; its top-left corner must be the dummy
                    // red background colour.
                    Click(form, driver, "redToolStripMenuItem");
                    AssertColour(CommonConstants.DummyImageBackgroundRed, Pixel(card.FileName, false));

                    // Undo must leave FileName on the original card file.
                    Click(form, driver, "undoToolStripMenuItem");
                    Assert.Equal(cardFile, card.FileName);

                    Click(form, driver, "redoToolStripMenuItem");
                    // After redo and save, the front is red and the blue back is unchanged.
                    Save(form, driver);
                    AssertColour(CommonConstants.DummyImageBackgroundRed, Pixel(cardFile, false));
                    AssertColour(Color.Blue, Pixel(cardFile, true));
                    using (IO01_NameCardFileReader reader = new IO01_NameCardFileReader(cardFile))
                    using (Bitmap image = (Bitmap)reader.ReadFrontImage())
                    {
                        // 下半分の白地に氏名が黒で描かれている
                        bool drawn = false;
                        // Scans every second column and every second row from two thirds of the
                        // height down, e.g. from y = 366 for a 550-pixel-high image, and both
                        // loops stop at the first pixel with brightness under 0.3.
                        for (int x = 0; x < image.Width && !drawn; x += 2)
                        {
                            for (int y = image.Height * 2 / 3; y < image.Height && !drawn; y += 2)
                            {
                                drawn = image.GetPixel(x, y).GetBrightness() < 0.3f;
                            }
                        }
                        Assert.True(drawn);
                    }
                }
                finally
                {
                    CloseForm(form);
                }
            });
        }

        [Fact]
        public void CreateBackImageWritesAFileMarkedDoubleSided()
        {
            string folder = TestData.MakePitrecFolder();
            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm form = Open(folder);
                try
                {
                    NameCardData card = form.Current;
                    // The first card starts single-sided.
                    Assert.Equal(0, card.BackImageMark);
                    ConfirmCreateImage(false);
                    // 裏面画像の作成はメニューに出ていないので、メニューの処理を直接呼ぶ
                    new DialogDriver().Run(() => typeof(UI01_MainForm).GetMethod("createBackImageToolStripMenuItem_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty }));
                    // The card in memory and the file read back both carry BackImageMark 1, and
                    // the new back is white at (10, 10).
                    Assert.Equal(1, card.BackImageMark);
                    using (IO01_NameCardFileReader reader = new IO01_NameCardFileReader(card.FileName))
                    {
                        Assert.Equal(1, reader.Read().BackImageMark);
                    }
                    AssertColour(Color.White, Pixel(card.FileName, true));
                }
                finally
                {
                    CloseForm(form);
                }
            });
        }

        /// <summary>
        /// 画像作成前の確認を既定の表示に戻してからメイン画面を閉じます。
        /// </summary>
        private static void CloseForm(UI01_MainForm form)
        {
            // The confirmation is restored before closing because Settings is static and shared by
            // every test in the class.
            ConfirmCreateImage(true);
            Close(form);
        }

        /// <summary>
        /// 画像作成前の確認 (UI29) を表示するかどうかを設定します。
        /// </summary>
        private static void ConfirmCreateImage(bool confirm)
        {
            // The stored flag is the negation of confirm: passing true writes false, and the tests
            // then expect the UI29 popup.
            Settings["DisplayCreateImageMessage"] = !confirm;
        }

        private static Bitmap Filled(Color colour)
        {
            // 910 by 550, the same size as the PNGs made through TestData; the caller owns and
            // disposes the bitmap.
            Bitmap bitmap = new Bitmap(910, 550);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(colour);
            }
            return bitmap;
        }

        private static string SaveAs(string folder, string name, Color colour, ImageFormat format)
        {
            string path = Path.Combine(folder, name);
            using (Bitmap bitmap = Filled(colour))
            {
                // Save with an explicit ImageFormat, so the encoding comes from format and not
                // from the extension in name.
                bitmap.Save(path, format);
            }
            return path;
        }

        /// <summary>
        /// 名刺ファイルの表面または裏面の画像の左上付近の色を読みます。
        /// </summary>
        private static Color Pixel(string cardFile, bool back)
        {
            // The reader and the decoded image are disposed before returning; (10, 10) sits near
            // the top-left corner of the side.
            using (IO01_NameCardFileReader reader = new IO01_NameCardFileReader(cardFile))
            using (Bitmap image = (Bitmap)(back ? reader.ReadBackImage() : reader.ReadFrontImage()))
            {
                return image.GetPixel(10, 10);
            }
        }

        private static void AssertColour(Color expected, Color actual)
        {
            // Each of R, G and B may differ by up to 24, which lets colours through lossy steps
            // such as the JPEG sources; e.g. expected Blue (0, 0, 255) passes for (10, 5, 240) but
            // fails for (0, 0, 220).
            Assert.True(Math.Abs(expected.R - actual.R) <= 24 && Math.Abs(expected.G - actual.G) <= 24 && Math.Abs(expected.B - actual.B) <= 24,
                "期待 " + expected + "、実際 " + actual);
        }
    }
}
