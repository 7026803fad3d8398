/*
 * Shared test fixtures. TestData creates unique temporary folders, single-colour images, a sample
 * card and a complete PITREC folder written by the program's own IO writers; TestForms drives
 * UI01_MainForm for the UI tests. The UI helpers work through DialogDriver: answers for dialogs
 * are queued first, then Run performs the click or call that shows them. Private controls and
 * protected On... methods are reached by reflection, so renaming a form field breaks the tests at
 * run time, not at compile time. Close pairs with Start or Open and resets the shared DataManager
 * between tests.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Forms;
using LansaNo.AldaVik.Function;
using Xunit;

namespace LansaNo.AldaVik.Tests
{
    /// <summary>
    /// テストで使う一時フォルダとサンプルデータ
    /// </summary>
    internal static class TestData
    {
        /// <summary>
        /// 新しい一時フォルダを作って返す．
        /// </summary>
        internal static string NewFolder()
        {
            // Each call gets a new GUID-named folder under the temp path ("N" format: 32 hex
            // digits, no dashes), so tests never share files. Nothing here deletes them.
            string folder = Path.Combine(Path.GetTempPath(), "AldaVik.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// 単色の PNG 画像を作って保存し，そのパスを返す．
        /// </summary>
        internal static string SaveImage(string folder, string name, Color color, int width, int height)
        {
            string path = Path.Combine(folder, name);
            using (Bitmap bitmap = new Bitmap(width, height))
            {
                // The Graphics is disposed before Save, so the fill is finished on the bitmap
                // before it is written.
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(color);
                }
                bitmap.Save(path, ImageFormat.Png);
            }
            return path;
        }

        /// <summary>
        /// 表面（赤）と裏面（青）の画像を持つサンプルの名刺データを作る．
        /// </summary>
        internal static NameCardData MakeCard(string folder)
        {
            NameCardData data = new NameCardData();
            data.SerialNumber = "AB123456789";
            data.MemoNumber = 12;
            data.StarMark = 1;
            data.WarehouseMark = 1;
            // The year is stored as an offset from 1900, so 110 here means 2010.
            data.BookingYear = 2010 - 1900;
            data.BookingMonth = 9;
            data.BookingDay = 16;
            data.BookingHour = 10;
            data.BookingMinute = 20;
            data.BookingSecond = 30;
            // The company name holds double quotes and the memo a full-width comma. The CSV test
            // relies on these to check quoting.
            data.CompanyName = "株式会社\"見本\"";
            data.CompanyNameKana = "カブシキガイシャミホン";
            data.Name = "山田 太郎";
            data.NameKana = "ヤマダ タロウ";
            data.Memo = "メモ，一行目";
            data.MyList.Add(new MyListData { Name = "取引先" });
            data.MyList.Add(new MyListData { Name = "友人" });
            data.Bookmark.Add(new BookmarkData { Name = "しおり１" });
            // The name follows the same pattern as MakePitrecFolder: a four-digit number, an
            // underscore, then the serial. MemoNumber 12 becomes 0012.
            data.FileName = Path.Combine(folder, "0012_AB123456789.nc");
            // Both images are 910x550 PNGs; the card file test expects them back at other sizes.
            data.FrontImageFileName = SaveImage(folder, "front.png", Color.Red, 910, 550);
            data.BackImageMark = 1;
            data.BackImageFileName = SaveImage(folder, "back.png", Color.Blue, 910, 550);
            return data;
        }

        /// <summary>
        /// サンプルの名刺ファイルを書き込んでそのパスを返す．
        /// </summary>
        internal static string WriteCardFile(string folder)
        {
            NameCardData data = MakeCard(folder);
            // The using block closes the writer before the path is returned, so callers can open
            // the file at once.
            using (IO.IO01_NameCardFileWriter writer = new IO.IO01_NameCardFileWriter(data.FileName))
            {
                writer.CreateFile(data);
            }
            return data.FileName;
        }

        /// <summary>
        /// テスト用の名刺フォルダのシリアル番号
        /// </summary>
        internal const string Serial = "N10A1234567";

        /// <summary>
        /// パスワードファイル，名刺ファイル，マイリストとしおりのファイルを持つ名刺フォルダを
        /// プログラム自身の書き込みクラスで作り，そのパスを返す．
        /// 名刺 n の会社名は「会社n」，氏名は「氏名n」．名刺 1 はスター付きで，しおり「しおり１」とマイリスト「取引先」を持ち，
        /// 名刺 2 はしおり「しおり１」「後で」を持ち，名刺 3 は倉庫に入っている．
        /// </summary>
        /// <param name="password">パスワード (null ならパスワードなし)</param>
        /// <param name="count">名刺の枚数</param>
        internal static string MakePitrecFolder(string password = null, int count = 4)
        {
            // The card folder is a PITREC subfolder inside a new temp folder.
            string folder = Path.Combine(NewFolder(), "PITREC");
            Directory.CreateDirectory(folder);
            using (IO.IO06_PasswordFileWriter writer = new IO.IO06_PasswordFileWriter(Path.Combine(folder, "PITREC_password.nc")))
            {
                // A null password is written as an empty string with PasswordMark 0. Any non-null
                // string, even an empty one, gets mark 1.
                writer.Write(new SerialPasswordData { SerialNumber = Serial, Password = password ?? "", PasswordMark = password == null ? 0 : 1 });
            }
            // The same BookmarkData and MyListData instances are written to the list files and
            // added to the cards, so cards and lists share references.
            BookmarkData bookmark1 = new BookmarkData { Name = "しおり１" };
            BookmarkData bookmark2 = new BookmarkData { Name = "後で" };
            MyListData myList = new MyListData { Name = "取引先" };
            using (IO.IO08_BookmarkFileWriter writer = new IO.IO08_BookmarkFileWriter(Path.Combine(folder, "bookmark.nc")))
            {
                writer.WriteAll(new System.Collections.Generic.List<BookmarkData> { bookmark1, bookmark2 });
            }
            using (IO.IO07_MyListFileWriter writer = new IO.IO07_MyListFileWriter(Path.Combine(folder, "mylist.nc")))
            {
                writer.WriteAll(new System.Collections.Generic.List<MyListData> { myList });
            }
            // A count of 0 writes only the password, bookmark and mylist files.
            for (int i = 1; i <= count; i++)
            {
                NameCardData data = new NameCardData();
                data.SerialNumber = Serial;
                data.MemoNumber = i;
                data.StarMark = i == 1 ? 1 : 0;
                data.WarehouseMark = i == 3 ? 1 : 0;
                // The day of the month is the card number, so count must stay at 30 or below or
                // this September date throws.
                data.BookingDate = new DateTime(2010, 9, i, 10, 20, 30);
                data.CompanyName = "会社" + i;
                data.CompanyNameKana = "カイシャ" + i;
                data.Name = "氏名" + i;
                data.NameKana = "シメイ" + i;
                data.Memo = "メモ" + i;
                if (i == 1)
                {
                    data.Bookmark.Add(bookmark1);
                    data.MyList.Add(myList);
                }
                if (i == 2)
                {
                    data.Bookmark.Add(bookmark1);
                    data.Bookmark.Add(bookmark2);
                }
                // Card i is named like 0001_N10A1234567.nc, which the ????_*.nc pattern in Open
                // counts.
                data.FileName = Path.Combine(folder, i.ToString("0000") + "_" + Serial + ".nc");
                using (IO.IO01_NameCardFileWriter writer = new IO.IO01_NameCardFileWriter(data.FileName))
                {
                    writer.CreateFile(data);
                }
            }
            return folder;
        }
    }

    /// <summary>
    /// メイン画面を使うテストの共通の操作（各テストファイルで <c>using static</c> して使う）
    /// </summary>
    internal static class TestForms
    {
        /// <summary>
        /// メイン画面を表示して返す（起動中画面 UI23 が出て自ら閉じ，読み込み時に DataManager が初期化される）．
        /// </summary>
        internal static UI01_MainForm Start()
        {
            UI01_MainForm form = new UI01_MainForm();
            DialogDriver driver = new DialogDriver();
            // The splash window closes itself, so its handler only returns None. The handler is
            // queued before Run shows the form.
            driver.Answer<UI23_SplashWindow>(f => DialogResult.None);
            driver.Run(() => form.Show());
            return form;
        }

        /// <summary>
        /// メイン画面を表示し，「開く」で名刺フォルダを開いて名刺一覧にフォーカスを移す．
        /// 一覧にはフォルダの名刺ファイルがすべて並んでいること．
        /// </summary>
        internal static UI01_MainForm Open(string folder)
        {
            UI01_MainForm form = Start();
            OpenFromMenu(form, folder);
            form.ListDataGridView.Focus();
            // Every card file must appear in the list. Files are counted with ????_*.nc, which
            // excludes bookmark.nc, mylist.nc and PITREC_password.nc.
            Assert.Equal(Directory.GetFiles(folder, "????_*.nc").Length, form.ListDataGridView.RowCount);
            return form;
        }

        /// <summary>
        /// パスワードのない名刺フォルダを FN03 で開く（最近使ったフォルダと同じ入口）．
        /// </summary>
        internal static void Open(UI01_MainForm form, string folder)
        {
            DialogDriver driver = new DialogDriver();
            driver.Answer<UI24_ProgressPopup>(f => DialogResult.None);
            // FN03 is called directly with the folder, skipping the folder dialog. The progress
            // popup it shows is answered with None, and the call must return Success.
            driver.Run(() => Assert.Equal(FunctionResult.Success, new FN03_OpenNameCardFileFunction().Execute(form, folder)));
        }

        /// <summary>
        /// 「開く」メニューからパスワードのない名刺フォルダを開く（開いているフォルダは編集なしで閉じる）．
        /// </summary>
        internal static void OpenFromMenu(UI01_MainForm form, string folder)
        {
            DialogDriver driver = new DialogDriver();
            // AnswerFolder supplies this folder to the folder dialog that the Open menu item
            // shows.
            driver.AnswerFolder(folder);
            driver.Answer<UI24_ProgressPopup>(f => DialogResult.None);
            driver.Run(() => Field<ToolStripMenuItem>(form, "openToolStripMenuItem").PerformClick());
            // Afterwards the shared DataManager must report this folder as open.
            Assert.Equal(folder, DataManager.Instance.FolderName);
        }

        /// <summary>
        /// 閉じるときと同じく FN01 でデータを初期化してからメイン画面を破棄する
        /// （テストごとに作るので，DataManager の通知も外す）．
        /// </summary>
        internal static void Close(UI01_MainForm form)
        {
            try
            {
                // FN01 resets the data the same way closing the app does. It sits inside try, so
                // the handler removal and Dispose in finally run even if it fails.
                new DialogDriver().Run(() => new FN01_InitializeSoftwareFunction().Execute(form));
            }
            finally
            {
                // CreateDelegate builds a delegate for the form's DataManager_DataChanged method.
                // Delegates with the same target and method compare equal, so -= removes the
                // handler the form added. DataManager.Instance outlives the form, so without this
                // step a disposed form would still be notified.
                DataManager.Instance.DataChanged -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), form, "DataManager_DataChanged");
                // Dispose also runs inside a DialogDriver.Run.
                new DialogDriver().Run(() => form.Dispose());
            }
        }

        /// <summary>
        /// メイン画面を表示して <paramref name="body"/> を実行し，<see cref="Close"/> する．
        /// </summary>
        internal static void WithMainForm(Action<UI01_MainForm> body)
        {
            // Only Start is called, so body gets a main form with no folder open.
            UI01_MainForm form = Start();
            try
            {
                body(form);
            }
            finally
            {
                Close(form);
            }
        }

        /// <summary>
        /// メニュー項目またはツールバーのボタンを押す．
        /// </summary>
        internal static void Click(UI01_MainForm form, DialogDriver driver, string name)
            => driver.Run(() => Field<ToolStripItem>(form, name).PerformClick());

        /// <summary>
        /// 上書き保存メニューを押し，保存完了のメッセージを閉じる．
        /// </summary>
        internal static void Save(UI01_MainForm form, DialogDriver driver)
        {
            // Answers are queued in the order the dialogs appear: the progress popup, then the
            // completion message answered with OK. Click then runs with the driver.
            driver.Answer<UI24_ProgressPopup>(f => DialogResult.None);
            driver.AnswerMessage(DialogResult.OK);
            Click(form, driver, "overwriteToolStripMenuItem");
        }

        /// <summary>
        /// 取り込みウィザードの Step1，2 への応答を積む：ファイル <paramref name="path"/> を参照で選び，追加か置き換えかを選ぶ．
        /// </summary>
        internal static void AnswerImportFile(DialogDriver driver, string path, bool add)
        {
            // The Step1 handler presses the select button, whose file dialog is answered by
            // AnswerFile(path) queued next, then presses Next. The Step2 handler picks add or
            // replace and presses Next. The three answers must stay queued in this order.
            driver.Answer<UI31_SelectImportWiz1Popup>(f =>
            {
                Field<Button>(f, "SelectPopupButton").PerformClick();
                Field<Button>(f, "NextButton").PerformClick();
                return DialogResult.None;
            });
            driver.AnswerFile(path);
            driver.Answer<UI32_SelectImportWiz2Popup>(f =>
            {
                Field<RadioButton>(f, add ? "addRadioButton" : "replaceRadioButton").Checked = true;
                Field<Button>(f, "NextButton").PerformClick();
                return DialogResult.None;
            });
        }

        /// <summary>
        /// パスワード確認画面 (UI06) にパスワードを入れて OK を押す．
        /// </summary>
        internal static DialogResult EnterPassword(UI06_ConfirmPasswordPopup popup, string password)
        {
            // Returns None so it can serve directly as an Answer handler, like the other handlers
            // that press their own button.
            Field<TextBox>(popup, "passwordTextBox").Text = password;
            Field<Button>(popup, "okButton").PerformClick();
            return DialogResult.None;
        }

        /// <summary>
        /// 名刺一覧の、指定のプロパティ名の列の番号を返す．
        /// </summary>
        internal static int Column(UI01_MainForm form, string name)
        {
            // Matches on DataPropertyName, the bound property name. Throws ArgumentException when
            // no column binds that name.
            foreach (DataGridViewColumn column in form.ListDataGridView.Columns)
            {
                if (column.DataPropertyName == name) return column.Index;
            }
            throw new ArgumentException(name);
        }

        /// <summary>
        /// 非公開フィールド（コントロールやメニュー項目）を基底クラスまでさかのぼって取得する．
        /// </summary>
        internal static T Field<T>(object owner, string name)
        {
            // GetField does not return private fields declared on base classes, so the loop climbs
            // BaseType until the name is found. A wrong T throws InvalidCastException, and a
            // missing name throws ArgumentException.
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null) return (T)field.GetValue(owner);
            }
            throw new ArgumentException(name);
        }

        /// <summary>
        /// コントロールの保護された On～ メソッドを呼んで，ユーザー操作のイベントを起こす．
        /// </summary>
        internal static void Raise(Control control, string method, EventArgs e)
            => control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });

        /// <summary>
        /// プログラムの設定（Settings は internal なので設定名で読み書きする）
        /// </summary>
        internal static ApplicationSettingsBase Settings
            => (ApplicationSettingsBase)typeof(UI01_MainForm).Assembly.GetType("LansaNo.AldaVik.Properties.Settings").GetProperty("Default").GetValue(null);
    }
}
