using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Forms;
using Xunit;

namespace LansaNo.AldaVik.Tests
{
    /// <summary>
    /// メイン画面 (UI01) の起動と、名刺フォルダを開いたあとの基本操作。
    /// </summary>
    public class MainFormTests
    {
        [Fact]
        public void StartShowsTheSplashThenOpeningAFolderListsItsCards()
        {
            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm form = Open(TestData.MakePitrecFolder());
                try
                {
                    Assert.Equal(4, Get<DataGridView>(form, "listDataGridView").RowCount);
                    Assert.Equal("4/4枚", Get<ToolStripLabel>(form, "nameCardNumberToolStripLabel").Text);
                    Assert.Equal("会社1", form.Current.CompanyName);
                    Assert.Equal(12, Get<DataGridView>(form, "personalDataGridView").RowCount);
                    Assert.Equal(new System.Drawing.Size(800, 480), Get<PictureBox>(form, "cardImagePictureBox").Image.Size);
                }
                finally
                {
                    Dispose(form);
                }
            });
        }

        [Fact]
        public void ColumnHeaderClickSortsAndASecondClickReverses()
        {
            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm form = Open(TestData.MakePitrecFolder());
                try
                {
                    DataGridView list = Get<DataGridView>(form, "listDataGridView");
                    DataGridViewColumn company = Get<DataGridViewColumn>(form, "companyNameKanaColumn");
                    DataGridViewColumn name = Get<DataGridViewColumn>(form, "nameKanaColumn");

                    ClickHeader(list, company);
                    Assert.Equal(new[] { "会社1", "会社2", "会社3", "会社4" }, CompanyNames(form));
                    Assert.Equal(SortOrder.Ascending, company.HeaderCell.SortGlyphDirection);

                    ClickHeader(list, company);
                    Assert.Equal(new[] { "会社4", "会社3", "会社2", "会社1" }, CompanyNames(form));
                    Assert.Equal(SortOrder.Descending, company.HeaderCell.SortGlyphDirection);

                    // 別の列は昇順から
                    ClickHeader(list, name);
                    Assert.Equal(new[] { "会社1", "会社2", "会社3", "会社4" }, CompanyNames(form));
                    Assert.Equal(SortOrder.None, company.HeaderCell.SortGlyphDirection);
                    Assert.Equal(SortOrder.Ascending, name.HeaderCell.SortGlyphDirection);
                }
                finally
                {
                    Dispose(form);
                }
            });
        }

        [Fact]
        public void NextAndPreviousButtonsMoveTheCurrentCardAndItsImage()
        {
            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm form = Open(TestData.MakePitrecFolder());
                try
                {
                    PictureBox picture = Get<PictureBox>(form, "cardImagePictureBox");
                    ToolStripLabel number = Get<ToolStripLabel>(form, "numberToolStripLabel");
                    System.Drawing.Image first = picture.Image;

                    Get<Button>(form, "nextNameCardButton").PerformClick();
                    Assert.Equal("会社2", form.Current.CompanyName);
                    Assert.Equal("No.2", number.Text);
                    Assert.NotSame(first, picture.Image);
                    Assert.Equal("会社2", Get<DataGridView>(form, "personalDataGridView")["personalValueColumn", 1].FormattedValue);

                    // 先頭から戻ると末尾へ
                    Get<Button>(form, "previousNameCardButton").PerformClick();
                    Get<Button>(form, "previousNameCardButton").PerformClick();
                    Assert.Equal("会社4", form.Current.CompanyName);
                    Assert.Equal("No.4", number.Text);
                }
                finally
                {
                    Dispose(form);
                }
            });
        }

        [Fact]
        public void ViewSideButtonSwitchesBetweenFrontAndBack()
        {
            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm form = Open(TestData.MakePitrecFolder());
                try
                {
                    PictureBox picture = Get<PictureBox>(form, "cardImagePictureBox");
                    ToolStripButton side = Get<ToolStripButton>(form, "changeViewSideToolStripButton");

                    // 裏面の無い名刺の裏面は「画像なし」
                    side.PerformClick();
                    Assert.Equal(" 表面表示", side.Text);
                    Assert.Equal(new System.Drawing.Size(364, 220), picture.Image.Size);

                    side.PerformClick();
                    Assert.Equal(" 裏面表示", side.Text);
                    Assert.Equal(new System.Drawing.Size(800, 480), picture.Image.Size);
                }
                finally
                {
                    Dispose(form);
                }
            });
        }

        [Fact]
        public void EachZoomStepResizesTheCardImage()
        {
            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm form = Open(TestData.MakePitrecFolder());
                try
                {
                    PictureBox picture = Get<PictureBox>(form, "cardImagePictureBox");
                    ToolStripDropDownButton rate = Get<ToolStripDropDownButton>(form, "zoomRateToolStripDropDownButton");
                    ToolStripMenuItem plus = Get<ToolStripMenuItem>(form, "zoomRatePlusToolStripMenuItem");
                    ToolStripMenuItem minus = Get<ToolStripMenuItem>(form, "zoomRateMinusToolStripMenuItem");
                    Assert.Equal(new System.Drawing.Size(364, 220), picture.ClientSize);

                    Get<ToolStripMenuItem>(form, "zoomRate25ToolStripMenuItem").PerformClick();
                    Assert.Equal(new System.Drawing.Size(91, 55), picture.ClientSize);
                    Assert.Equal("25%", rate.Text.Trim());
                    List<int> widths = new List<int>();
                    for (int i = 0; i < 5; i++)
                    {
                        plus.PerformClick();
                        widths.Add(picture.ClientSize.Width);
                    }
                    Assert.Equal(new[] { 182, 364, 546, 728, 728 }, widths);
                    Assert.Equal("200%", rate.Text.Trim());
                    minus.PerformClick();
                    Assert.Equal(new System.Drawing.Size(546, 330), picture.ClientSize);

                    // 拡大ボタンを押して画像をクリックすると1段拡大
                    Get<ToolStripButton>(form, "zoomToolStripButton").PerformClick();
                    Raise(picture, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
                    Assert.Equal(new System.Drawing.Size(728, 440), picture.ClientSize);
                }
                finally
                {
                    Dispose(form);
                }
            });
        }

        [Fact]
        public void EditingAFieldInTheSingleCardGridChangesTheCardAndCanBeUndone()
        {
            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm form = Open(TestData.MakePitrecFolder());
                try
                {
                    DataGridView personal = Get<DataGridView>(form, "personalDataGridView");
                    NameCardData card = form.Current;

                    personal.CurrentCell = personal["personalValueColumn", 1];
                    Raise(personal, "OnKeyDown", new KeyEventArgs(Keys.F2));
                    personal.EditingControl.Text = "新会社";
                    personal.EndEdit();
                    Assert.Equal("新会社", card.CompanyName);
                    Assert.Equal("新会社", Get<DataGridView>(form, "listDataGridView")[Get<DataGridViewColumn>(form, "companyNameColumn").Index, 0].FormattedValue);
                    Assert.True(DataManager.Instance.IsEdited());

                    Get<ToolStripButton>(form, "undoToolStripButton").PerformClick();
                    Assert.Equal("会社1", form.Current.CompanyName);
                    Assert.Equal("会社1", personal["personalValueColumn", 1].FormattedValue);
                }
                finally
                {
                    Dispose(form);
                }
            });
        }

        [Fact]
        public void MultiMenuEditsTheCompanyNameOfTheCheckedCards()
        {
            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm form = Open(TestData.MakePitrecFolder());
                try
                {
                    // 名刺 2 と 4 のチェックボックスをクリックしてから一覧を右クリックすると一括操作メニュー
                    DataGridView list = Get<DataGridView>(form, "listDataGridView");
                    int checkedColumn = Get<DataGridViewColumn>(form, "checkedColumn").Index;
                    foreach (int row in new[] { 1, 3 })
                    {
                        Raise(list, "OnCellMouseClick", new DataGridViewCellMouseEventArgs(checkedColumn, row, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                    }
                    Raise(list, "OnCellMouseClick", new DataGridViewCellMouseEventArgs(3, 1, 5, 5, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)));
                    ContextMenuStrip menu = Get<ContextMenuStrip>(form, "multiContextMenuStrip");
                    Assert.True(menu.Visible);

                    DialogDriver driver = new DialogDriver();
                    driver.Answer<UI19_EditCompanyNamePopup>(f =>
                    {
                        f.Controls.Find("companyNameTextBox", true)[0].Text = "新会社";
                        f.Controls.Find("companyNameKanaTextBox", true)[0].Text = "シンカイシャ";
                        ((Button)f.Controls.Find("okButton", true)[0]).PerformClick();
                        return DialogResult.None;
                    });
                    driver.Run(() => menu.Items["multiEditCompanyToolStripMenuItem"].PerformClick());

                    Assert.Equal(new[] { "会社1", "新会社", "会社3", "新会社" }, CompanyNames(form));
                    Assert.Equal(new[] { "カイシャ1", "シンカイシャ", "カイシャ3", "シンカイシャ" },
                        Enumerable.Range(0, 4).Select(i => form.DataBoundItem(i).CompanyNameKana).ToArray());

                    // 一度の元に戻すで両方戻る
                    Get<ToolStripButton>(form, "undoToolStripButton").PerformClick();
                    Assert.Equal(new[] { "会社1", "会社2", "会社3", "会社4" }, CompanyNames(form));
                }
                finally
                {
                    Dispose(form);
                }
            });
        }

        [Fact]
        public void HelpMenuOpensTheVersionPopup()
        {
            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm form = Open(null);
                try
                {
                    DialogDriver driver = new DialogDriver();
                    string shown = null;
                    driver.Answer<UI22_VersionInformationPopup>(f =>
                    {
                        shown = f.Controls.Find("productNameLabel", true)[0].Text + " " + f.Controls.Find("versionLabel", true)[0].Text;
                        return DialogResult.OK;
                    });
                    driver.Run(() => Get<ToolStripMenuItem>(form, "versionToolStripMenuItem").PerformClick());
                    Assert.Equal("PITREC on PC Version 1.9.0", shown);
                }
                finally
                {
                    Dispose(form);
                }
            });
        }

        private static string[] CompanyNames(UI01_MainForm form)
            => Enumerable.Range(0, Get<DataGridView>(form, "listDataGridView").RowCount).Select(i => form.DataBoundItem(i).CompanyName).ToArray();

        /// <summary>
        /// 列ヘッダーを左クリックする。
        /// </summary>
        private static void ClickHeader(DataGridView grid, DataGridViewColumn column)
            => Raise(grid, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(column.Index, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));

        /// <summary>
        /// コントロールの保護された On～ メソッドを呼んで、ユーザー操作のイベントを起こす。
        /// </summary>
        private static void Raise(Control control, string method, EventArgs e)
            => control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });

        /// <summary>
        /// メイン画面を表示し（起動中画面が出て自ら閉じる）、「開く」でフォルダを開く（null なら開かない）。
        /// </summary>
        private static UI01_MainForm Open(string folder)
        {
            UI01_MainForm form = new UI01_MainForm();
            DialogDriver driver = new DialogDriver();
            driver.Answer<UI23_SplashWindow>(f => DialogResult.None);
            if (folder != null)
            {
                driver.AnswerFolder(folder);
                driver.Answer<UI24_ProgressPopup>(f => DialogResult.None);
            }
            driver.Run(() =>
            {
                form.Show();
                if (folder != null) Get<ToolStripMenuItem>(form, "openToolStripMenuItem").PerformClick();
            });
            return form;
        }

        /// <summary>
        /// メイン画面を破棄する（テストごとに作るので、DataManager の通知も外す）。
        /// </summary>
        private static void Dispose(UI01_MainForm form)
        {
            DataManager.Instance.DataChanged -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), form, "DataManager_DataChanged");
            form.Dispose();
        }

        /// <summary>
        /// メイン画面の非公開フィールドを取得する。
        /// </summary>
        private static T Get<T>(UI01_MainForm form, string name)
            => (T)typeof(UI01_MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
    }
}
