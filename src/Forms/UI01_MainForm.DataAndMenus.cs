/*
 * Partial class of the main form holding its public properties, its constructor-time setup, the
 * code that keeps the card grid in step with the data manager, and the File and Edit menu
 * handlers. When the manager raises DataChanged, the form rebuilds or re-filters its data view and
 * rebinds the grid, saving and restoring the current cell, scroll position and selection around
 * the rebind. Cell edits arrive through the table's ColumnChanged event, are copied onto the bound
 * card object and recorded as one undo entry. The isDataShowing flag is shared by these paths:
 * while it is true, ColumnChanged ignores table writes so that reloads and rebinds do not create
 * history. Menu handlers recompute the menu state, then run a function object only when the
 * clicked item is still enabled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using LansaNo.AldaVik;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.View;
using LansaNo.AldaVik.Forms;
using LansaNo.AldaVik.Function;
using LansaNo.AldaVik.Function.Common;
using LansaNo.AldaVik.Properties;

namespace LansaNo.AldaVik.Forms
{
    /// <summary>
    /// メインフォーム
    /// </summary>
    public partial class UI01_MainForm : UI00_FormBase
    {
        /// <summary>
        /// 選択中の行（PhotoView表示時の1枚目の名刺切換用）
        /// </summary>
        private int currentRowIndex = -1;
        #region プロパティ

        /// <summary>
        /// クリップボード 画面Ｆ-Ⅱ-2の切り取りバックアップとして保持するオブジェクト
        /// </summary>
        public ClipboardData ClipboardData
        {
            get { return clipboardData; }
            // The setter takes extra steps only when an existing value is replaced by null. Any
            // other assignment just stores the value and repaints.
            set
            {
                // The system clipboard is cleared only if it still holds Unicode text equal to the
                // held object's Text. If that text has since been replaced, the clipboard is left
                // alone. Any exception from clipboard access is swallowed, so the field is still
                // assigned below.
                if (this.clipboardData != null && value == null)
                {
                    //ClipboardDataは他プログラムに貼り付けられるかもしれないので削除しない
                    try
                    {
                        if (System.Windows.Forms.Clipboard.ContainsText(TextDataFormat.UnicodeText))//クリップボードのテキストが更新されていないならクリア
                            if (this.clipboardData.Text == System.Windows.Forms.Clipboard.GetText(TextDataFormat.UnicodeText))
                                System.Windows.Forms.Clipboard.Clear();
                    }
                    catch 
                    {
                    }
                }
                this.clipboardData = value;
                // The grid is repainted after every assignment, including one that sets the same
                // value again.
                this.InvalidateDataGridView();
            }
        }

        /// <summary>
        /// 選択ページ内の行数
        /// </summary>
        public int SelectedRowCount
        {
            // Walks every row of the list grid on each call, so the cost grows with the row count.
            // Only rows whose Selected flag is set are counted; single cells selected inside a row
            // do not count that row.
            get
            {
                int count = 0;
                foreach (DataGridViewRow row in this.listDataGridView.Rows)
                {
                    if (row.Selected)
                        count++;
                }
                return count;
            }
        }

        /// <summary>
        /// 名刺検索方式 画面Ｆ-Ⅲ-5
        /// </summary>
        public SearchTarget SearchTarget
        {
            get
            {
                SearchTarget target;
                // The menu items are tested in a fixed priority order and the first checked one
                // wins. For example, if both All and Company were checked, the result is All. If
                // none of the first three is checked, Memo is returned whether or not its own item
                // is checked.
                if (allToolStripMenuItem.Checked)
                    target = SearchTarget.All;
                else if (companyNameToolStripMenuItem.Checked)
                    target = SearchTarget.Company;
                else if (personNameToolStripMenuItem.Checked)
                    target = SearchTarget.Name;
                else
                    target = SearchTarget.Memo;

                return target;
            }
        }

        /// <summary>
        /// フォルダブラウザ <see cref="FolderBrowserDialog"/>
        /// </summary>
        public FolderBrowserDialog FolderBrowserDialog
        {
            get { return this.folderBrowserDialog; }
        }
                
        /// <summary>
        /// 会社名
        /// 列の表示/非表示を変更したので名刺一覧リストの選択列と位置が合っていない事がある。
        /// </summary>
        public int CompanyNameColumnIndex
        {
            // Index is the column's position in the Columns collection, not its DisplayIndex.
            // Hiding or showing other columns does not change it.
            get { return this.companyNameColumn.Index; }
        }

        /// <summary>
        /// 読み仮名
        /// 列の表示/非表示を変更したので名刺一覧リストの選択列と位置が合っていない事がある。
        /// </summary>
        public int CompanyNameKanaColumnIndex
        {
            get { return this.companyNameKanaColumn.Index; }
        }

        /// <summary>
        /// 氏名
        /// 列の表示/非表示を変更したので名刺一覧リストの選択列と位置が合っていない事がある。
        /// </summary>
        public int NameColumnIndex
        {
            get { return this.nameColumn.Index; }
        }

        /// <summary>
        /// 読み仮名 
        /// 列の表示/非表示を変更したので名刺一覧リストの選択列と位置が合っていない事がある。
        /// </summary>
        public int NameKanaColumnIndex
        {
            get { return this.nameKanaColumn.Index; }
        }

        /// <summary>
        /// メモ
        /// 列の表示/非表示を変更したので名刺一覧リストの選択列と位置が合っていない事がある。
        /// </summary>
        public int MemoColumnIndex
        {
            get { return this.memoColumn.Index; }
        }
        
        /// <summary>
        /// 名刺一覧画面 画面Ｆ-Ⅱ-2
        /// </summary>
        public DataGridView ListDataGridView
        {
            get { return this.listDataGridView; }
        }

        /// <summary>
        /// 個人情報画面 画面Ｆ-Ⅱ-5
        /// </summary>
        public DataGridView PersonalDataGridView
        {
            get { return this.personalDataGridView; }
        }
        #endregion プロパティ

        #region コンストラクタ

        public UI01_MainForm()
        {
            InitializeComponent();
            // Mono の BindingSource は初期化の終わりにビューの RowFilter を自分の Filter (null) で消すので、同じ条件を BindingSource に持たせる
            this.nameCardDataBindingSource.Filter = "(Visible = True) AND (IsDeleted = False)";
            // The data manager singleton and the table event are wired only outside the designer,
            // so design-time instances never touch the data layer.
            if (!this.DesignMode)
            {
                DataManager manager = DataManager.Instance;
                manager.DataChanged += new EventHandler(DataManager_DataChanged);
                // This handler fires for every column write on the underlying table, programmatic
                // ones included. It relies on the isDataShowing flag and its column filter to
                // ignore bookkeeping writes.
                nameCardDataView.Table.ColumnChanged += new DataColumnChangeEventHandler(NameCardDataTable_ColumnChanged);
            }

            // This minimum height is overwritten later in InitializeFont, which sets the row
            // template height and minimum height from the header height.
            listDataGridView.RowTemplate.MinimumHeight = listDataGridView.RowTemplate.Height;
            listDataGridView.TopLeftHeaderCell.Value = "No.";

            this.isPartZoom = false;
            // With checkOnAccept true, toggling a card's Checked cell rebinds that card
            // immediately in NameCardDataTable_ColumnChanged.
            this.checkOnAccept = true;

            // No sort column is set at start, so the first SortRow call receives null with an
            // ascending order.
            this.sortedColumn = null;
            this.sortOrder = SortOrder.Ascending;

            // Each cursor is built from a byte array held in resources, wrapped in a memory
            // stream.
            this.plusCursor = new System.Windows.Forms.Cursor(new System.IO.MemoryStream(global::LansaNo.AldaVik.Properties.Resources.PlusCursor));
            this.minusCursor = new System.Windows.Forms.Cursor(new System.IO.MemoryStream(global::LansaNo.AldaVik.Properties.Resources.MinusCursor));

            // Fonts are applied before column widths are measured, so the text measurements in
            // InitializeColumnWidth use the font just set.
            this.InitializeFont();
            this.InitializeColumnWidth();

            this.listDataGridView.ImeMode = GlobalArea.ImeMode;
            personalDataGridView.ImeMode = GlobalArea.ImeMode;

            // After construction, later IME mode changes are pushed to both grids by
            // GlobalArea_ImeModeChanged.
            GlobalArea.ImeModeChanged += new EventHandler(GlobalArea_ImeModeChanged);
        }

        /// <summary>
        /// IMEモードが変わったとき
        /// </summary>
        private void GlobalArea_ImeModeChanged(object sender, EventArgs e)
        {
            // Both grids always take the same global IME mode, mirroring what the constructor does
            // at startup.
            this.listDataGridView.ImeMode = GlobalArea.ImeMode;
            personalDataGridView.ImeMode = GlobalArea.ImeMode;
        }

        /// <summary>
        /// フォント初期化
        /// </summary>
        private void InitializeFont()
        {
            // Every menu, tool strip and context menu is given the system menu font, so the whole
            // form follows the user's system font setting.
            this.Font = System.Drawing.SystemFonts.MenuFont;
            this.menuBarMenuStrip.Font = System.Drawing.SystemFonts.MenuFont;
            this.toolStrip.Font = System.Drawing.SystemFonts.MenuFont;
            this.imageTopToolStrip.Font = System.Drawing.SystemFonts.MenuFont;
            this.imageBottomToolStrip.Font = System.Drawing.SystemFonts.MenuFont;
            this.singleContextMenuStrip.Font = System.Drawing.SystemFonts.MenuFont;
            this.multiContextMenuStrip.Font = System.Drawing.SystemFonts.MenuFont;
            this.fileContextMenuStrip.Font = System.Drawing.SystemFonts.MenuFont;
            this.editContextMenuStrip.Font = System.Drawing.SystemFonts.MenuFont;
            this.helpContextMenuStrip.Font = System.Drawing.SystemFonts.MenuFont;
            this.searchKeywordToolStripTextBox.Font = System.Drawing.SystemFonts.MenuFont;
            // AutoSize is switched on so that the box resizes to the new font. It is then switched
            // off, so it keeps that computed size instead of resizing again.
            this.searchKeywordToolStripTextBox.AutoSize = true;
            this.searchKeywordToolStripTextBox.AutoSize = false;
            // 列ヘッダのスタイルにフォントがないと Mono では左上のヘッダセルが描画できない
            this.listDataGridView.ColumnHeadersDefaultCellStyle.Font = this.listDataGridView.DefaultCellStyle.Font;

            // Rows in both grids take the list grid's column header height as their height and
            // their minimum height. This makes every row as tall as the header row, and both grids
            // use the same value.
            this.listDataGridView.RowTemplate.Height = this.listDataGridView.ColumnHeadersHeight;
            this.listDataGridView.RowTemplate.MinimumHeight = this.listDataGridView.ColumnHeadersHeight;
            this.personalDataGridView.RowTemplate.Height = this.listDataGridView.ColumnHeadersHeight;
            this.personalDataGridView.RowTemplate.MinimumHeight = this.listDataGridView.ColumnHeadersHeight;
        }

        /// <summary>
        /// 列の幅初期化
        /// </summary>
        private void InitializeColumnWidth()
        {
            // The three mark columns are sized to their header text only, since their cells hold
            // marks rather than text.
            this.listDataGridView.AutoResizeColumn(starMarkColumn.Index, DataGridViewAutoSizeColumnMode.ColumnHeader);
            this.listDataGridView.AutoResizeColumn(warehouseMarkColumn.Index, DataGridViewAutoSizeColumnMode.ColumnHeader);
            this.listDataGridView.AutoResizeColumn(backImageMarkColumn.Index, DataGridViewAutoSizeColumnMode.ColumnHeader);

            Size size;
            // The Graphics object is used only for text measurement and is disposed at the end of
            // the method.
            Graphics g = this.CreateGraphics();

            size = TextRenderer.MeasureText(g, "00000", this.listDataGridView.DefaultCellStyle.Font);
            // The row header is made wide enough for a five-digit row number plus 20 pixels of
            // margin. For example, if "00000" measures 40 pixels, the header becomes 60 pixels
            // wide.
            this.listDataGridView.RowHeadersWidth = size.Width + 20;

            // size still holds the five-zero measurement, so the loop keeps the widest of that and
            // each field label. The personal grid's row header therefore fits its longest label,
            // with that width as a floor.
            foreach (string text in new string[] { "会社名", "読み", "氏名", "登録日", "メモ", "しおり", "倉庫設定", "マイリスト", "裏面画像", "閲覧履歴" })
            {
                Size headerSize = TextRenderer.MeasureText(g, text, this.personalDataGridView.DefaultCellStyle.Font);
                if (size.Width < headerSize.Width)
                    size = headerSize;
            }
            this.PersonalDataGridView.RowHeadersWidth = size.Width + 25;
            // The same width plus 25 also sets the minimum width of the right splitter panel, so
            // the panel cannot be shrunk below the personal grid's row header.
            this.bottomCenterSplitContainer.Panel2MinSize = size.Width + 25;
            
            // The memo column is sized to fit twenty full-width characters, plus 2 pixels.
            size = TextRenderer.MeasureText(g, "＠＠＠＠＠＠＠＠＠＠＠＠＠＠＠＠＠＠＠＠", this.listDataGridView.DefaultCellStyle.Font);
            this.memoColumn.Width = size.Width + 2;
            
            // Both date columns share one width, measured from a full date-and-time template that
            // uses an ideographic space between its date and time parts.
            size = TextRenderer.MeasureText(g, "0000年00月00日\u300000：00：00", this.listDataGridView.DefaultCellStyle.Font);
            this.bookingDateColumn.Width = size.Width + 2;
            this.viewHistoryDateColumn.Width = size.Width + 2;
            
            g.Dispose();
        }

        #endregion コンストラクタ

        #region イベント

        /// <summary>
        /// データが更新されたとき
        /// </summary>
        private void DataManager_DataChanged(object sender, EventArgs e)
        {            
            // There are two refresh levels. If the view's row count differs from the manager's
            // card count, the view is rebuilt from scratch. If the counts match but the in-use
            // count changed, only filtering and sorting are redone. In every case the grid is
            // rebound and the toolbar state is refreshed.
            try
            {
                // While this flag is true, NameCardDataTable_ColumnChanged returns at once. Writes
                // made during the reload, filtering and rebinding are therefore not treated as
                // user edits.
                this.isDataShowing = true;

                DataManager manager = DataManager.Instance;

                //使用中の件数が変わったかどうかチェック
                int count = manager.NameCardTable.UsingCount;

                // The view's table row count is compared with the manager's card count. A
                // difference means cards were added or removed, so a full rebuild is needed.
                if (this.nameCardDataView.Table.Rows.Count != manager.NameCardTable.Count)
                {
                    //速度重視でクリアし加えた方が良いかと
                    nameCardDataView.Clear();

                    //Viewには管理番号順に表示させる
                    List<NameCardData> sortedList = manager.NameCardTable.List;
                    // The sort uses NameCardData's own default ordering, and it runs before the
                    // numbers below are assigned.
                    sortedList.Sort();

                    //データの作成自体は直後にデータの追加が起こるので動的に作るのは速度が落ちる
                    nameCardDataBindingSource.SuspendBinding();
                    nameCardDataView.Table.BeginLoadData();
                    for (int i = 0; i < sortedList.Count; i++)
                    {
                        // Numbers are assigned 1-based in sorted order. For example, the third
                        // card after sorting gets Number 3.
                        sortedList[i].Number = i + 1;
                        nameCardDataView.Add(sortedList[i]);
                    }
                    nameCardDataView.Table.EndLoadData();
                    nameCardDataBindingSource.ResumeBinding();

                    // Filtering runs before sorting, so the sort applies to the newly computed
                    // visibility.
                    ApplyFilter();

                    SortRow(sortedColumn, false);
                }
                else if (this.usingCount != count) //使用中の件数が変わったら再び絞込・並べ替え
                {
                    ApplyFilter();

                    SortRow(sortedColumn, false);
                }
                // The count is stored on every call, so the next call compares against this one.
                this.usingCount = count;

                // The grid is rebound even when neither branch ran, for example when only card
                // contents changed.
                ResetNameCardDataBindings();

                //ユーザーインターフェイスに関わる部分を更新する
                this.SetToggleButtonChecked();
                this.SetControlEnabled();
                this.SetToolBarText();
            }
            catch (Exception ex)
            {
                // Any failure during the refresh shows the generic error popup instead of
                // propagating. The finally block still clears the flag.
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
            finally
            {
                this.isDataShowing = false;
            }
        }

        /// <summary>
        /// 名刺表示条件を適用する
        /// </summary>
        private void ApplyFilter()
        {
            DataManager manager = DataManager.Instance;
            FN23_FilteringNameCardFunction function = new FN23_FilteringNameCardFunction();
            // Only cards in UsingList are re-evaluated. Other cards keep whatever Visible value
            // they already had. Together with the binding source filter set in the constructor,
            // this decides which rows the grid shows.
            foreach (NameCardData data in manager.NameCardTable.UsingList)
            {
                if (function.IsMatchFilterCondition(data, manager.FilterConditionData))
                {
                    data.Visible = true;
                }
                else
                {
                    data.Visible = false;
                }
            }
        }

        /// <summary>
        /// 名刺データのバインドを再設定
        /// </summary>
        private void ResetNameCardDataBindings()
        {
            //現在の選択セル
            Point p = this.listDataGridView.CurrentCellAddress;

            //スクロール位置
            int firstDisplayedScrollingColumnIndex = -1;
            // The scroll indexes are read only when at least one column or row is displayed.
            // Otherwise they stay -1 and are not restored later.
            if (this.listDataGridView.DisplayedColumnCount(false) > 0)
                firstDisplayedScrollingColumnIndex = this.listDataGridView.FirstDisplayedScrollingColumnIndex;

            int firstDisplayedScrollingRowIndex = -1;
            if (this.listDataGridView.DisplayedRowCount(false) > 0)
                firstDisplayedScrollingRowIndex = this.listDataGridView.FirstDisplayedScrollingRowIndex;

            //選択行
            List<int> selectedRowList = new List<int>();
            // Selected rows are saved by index, so restoring them is correct only if the same
            // cards stay at the same positions.
            foreach (DataGridViewRow row in this.listDataGridView.SelectedRows)
                selectedRowList.Add(row.Index);

            //選択セル
            List<Point> selectedCellList = new List<Point>();
            // Cells that lie in an already saved selected row are skipped, because reselecting the
            // row restores them.
            foreach (DataGridViewCell cell in this.listDataGridView.SelectedCells)
                if (!selectedRowList.Contains(cell.RowIndex))
                    selectedCellList.Add(new Point(cell.ColumnIndex, cell.RowIndex));

            //現在の選択セルがそもそも選択されているかどうか
            //（特にセルを選択しておらず、現在の選択セルが未設定でも場合によってはありえる。）
            bool selectedCurrentCell = this.listDataGridView.CurrentCell != null && this.listDataGridView.CurrentCell.Selected;

            // This count is compared after the rebind to decide whether the saved row and cell
            // indexes can still be trusted.
            int oldCount = this.nameCardDataView.Count;

            // Paired with ResumeSelectionChange at the end of the method, so that restoring the
            // selection happens between these two calls.
            this.SuspendSelectionChange();

            //名刺データのバインドを再設定
            this.suspendBinding = true;
            this.nameCardDataBindingSource.SuspendBinding();
            this.nameCardDataView.Table.BeginLoadData();
            // The try/finally ends load mode, resumes binding and clears suspendBinding even if
            // ResetBindings throws.
            try
            {
                this.nameCardDataView.ResetBindings();
            }
            finally
            {
                this.nameCardDataView.Table.EndLoadData();
                this.nameCardDataBindingSource.ResumeBinding();
                this.suspendBinding = false;
            }

            int newCount = this.nameCardDataView.Count;

            // The saved current cell is clamped into the new grid bounds. For example, if the
            // current cell was (3, 120) and only 100 rows remain, it becomes (3, 99). With zero
            // rows, p.Y becomes 0 and then -1, so no current cell is set.
            if (p.X < 0)    //CurrentCellがnullの時はインデックスが-1になる
                p.X = 0;

            if (p.Y < 0)    //CurrentCellがnullの時はインデックスが-1になる
                p.Y = 0;

            if (p.X >= this.listDataGridView.ColumnCount)
                p.X = this.listDataGridView.ColumnCount - 1;

            if (p.Y >= this.listDataGridView.RowCount)
                p.Y = this.listDataGridView.RowCount - 1;

            if (p.X >= 0 && p.Y >= 0)
            {
                this.listDataGridView.CurrentCell = this.listDataGridView[p.X, p.Y];
                this.listDataGridView.CurrentCell.Selected = selectedCurrentCell;//リストを取得したあと選択状態を再設定
            }

            //スクロール位置
            if (0 < firstDisplayedScrollingColumnIndex && firstDisplayedScrollingColumnIndex < this.listDataGridView.ColumnCount && this.listDataGridView.DisplayedColumnCount(false) > 0)
                this.listDataGridView.FirstDisplayedScrollingColumnIndex = firstDisplayedScrollingColumnIndex;

            if (0 < firstDisplayedScrollingRowIndex && firstDisplayedScrollingRowIndex < this.listDataGridView.RowCount  && this.listDataGridView.DisplayedRowCount(false) > 0)
                this.listDataGridView.FirstDisplayedScrollingRowIndex = firstDisplayedScrollingRowIndex;

            //選択行
            if (oldCount == newCount)
                foreach (int rowIndex in selectedRowList)
                {
                    this.listDataGridView.Rows[rowIndex].Selected = true;
                }

            //選択セル
            if (oldCount == newCount)
                foreach (Point cellAddress in selectedCellList)
                {
                    this.listDataGridView[cellAddress.X, cellAddress.Y].Selected = true;
                }

            this.ResumeSelectionChange();
            // OnCurrentChanged runs after selection changes are resumed, so it sees the restored
            // state.
            this.OnCurrentChanged();
        }

        /// <summary>
        /// 名刺データのバインドを再設定（１０枚単位で更新を行う代物）
        /// </summary>
        private void ResetNameCardDataBindings(NameCardData data)
        {
            // Rebinds only the given card. Unlike the overload without parameters, it does not
            // save or restore selection or scroll, and it does not suspend the binding source.
            this.suspendBinding = true;
            try
            {
                this.nameCardDataView.ResetBindings(data);
            }
            finally
            {
                this.suspendBinding = false;
            }
            this.OnCurrentChanged();
        }

        /// <summary>
        /// DataGridViewで編集されて名刺データが更新されたとき。Ｆ-Ⅲ-7「編集確定」の際にChangeが強制的に更新対象となった際に呼ばれる。
        /// </summary>
        private void NameCardDataTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            try
            {
                // Writes made while the form itself is loading or rebinding are ignored, so they
                // never become undo entries.
                if (this.isDataShowing)
                    return;

                // Bookkeeping columns written by the form or the data layer are ignored. Changes
                // to them are neither copied to the card nor recorded.
                if (e.Column.ColumnName == NameCardDataColumnNames.Bookmark ||
                    e.Column.ColumnName == NameCardDataColumnNames.BoundItem ||
                    e.Column.ColumnName == NameCardDataColumnNames.IsDeleted ||
                    e.Column.ColumnName == NameCardDataColumnNames.MyList ||
                    e.Column.ColumnName == NameCardDataColumnNames.Number ||
                    e.Column.ColumnName == NameCardDataColumnNames.ViewHistoryDate ||
                    e.Column.ColumnName == NameCardDataColumnNames.Visible)
                    return;

                // Each table row carries its card object in the BoundItem column. Rows without one
                // are ignored.
                NameCardData data = e.Row[NameCardDataColumnNames.BoundItem] as NameCardData;
                if (data == null)
                    return;

                // A Checked change is copied straight onto the card and returns here, so checking
                // never creates an undo entry.
                if (e.Column.ColumnName == NameCardDataColumnNames.Checked)
                {
                    data.Checked = (bool)e.ProposedValue;
                    //１０枚単位で更新を行って重くならないように
                    if (this.checkOnAccept)
                    {
                        this.isDataShowing = true;
                        // The flag is raised around the single-card rebind so that the rebind's
                        // own writes are ignored. The finally block clears it and also calls
                        // ResumeSelectionChange.
                        try { this.ResetNameCardDataBindings(data); }
                        finally { this.isDataShowing = false; ResumeSelectionChange(); }
                        // The header cell of the checked column is repainted after the rebind.
                        this.listDataGridView.InvalidateCell(checkedColumn.HeaderCell);
                    }
                    return;
                }

                // The snapshot is taken before any field is assigned below, so it holds the card's
                // state before the edit.
                NameCardData beforeData = data.Clone() as NameCardData;

                if (e.Column.ColumnName == NameCardDataColumnNames.StarMark)
                {
                    // Each field block works the same way. A value of the wrong type, or one equal
                    // to the current field, returns without recording history. For example,
                    // changing a company name from "A" to "A" leaves no undo entry.
                    if (!(e.ProposedValue is int))
                        return;
                    int value = (int)e.ProposedValue;
                    if (data.StarMark == value)
                        return;
                    data.StarMark = value;
                }

                if (e.Column.ColumnName == NameCardDataColumnNames.CompanyName)
                {
                    if (!(e.ProposedValue is string))
                        return;
                    string value = (string)e.ProposedValue;
                    if (data.CompanyName == value)
                        return;
                    data.CompanyName = value;
                }

                if (e.Column.ColumnName == NameCardDataColumnNames.CompanyNameKana)
                {
                    if (!(e.ProposedValue is string))
                        return;
                    string value = (string)e.ProposedValue;
                    if (data.CompanyNameKana == value)
                        return;
                    data.CompanyNameKana = value;
                }

                if (e.Column.ColumnName == NameCardDataColumnNames.Name)
                {
                    if (!(e.ProposedValue is string))
                        return;
                    string value = (string)e.ProposedValue;
                    if (data.Name == value)
                        return;
                    data.Name = value;
                }

                if (e.Column.ColumnName == NameCardDataColumnNames.NameKana)
                {
                    if (!(e.ProposedValue is string))
                        return;
                    string value = (string)e.ProposedValue;
                    if (data.NameKana == value)
                        return;
                    data.NameKana = value;
                }

                if (e.Column.ColumnName == NameCardDataColumnNames.BookingDate)
                {
                    if (!(e.ProposedValue is DateTime))
                        return;
                    DateTime value = (DateTime)e.ProposedValue;
                    if (data.BookingDate == value)
                        return;
                    data.BookingDate = value;
                }

                if (e.Column.ColumnName == NameCardDataColumnNames.Memo)
                {
                    // A null or DBNull memo is written back to the table cell as an empty string,
                    // so the row itself holds "" rather than null.
                    if (e.ProposedValue == null || e.ProposedValue == DBNull.Value)
                    {
                        e.Row[e.Column] = string.Empty;
                    }
                    else if (!(e.ProposedValue is string))
                    {
                        return;
                    }

                    // null becomes "" here, and DBNull.Value also converts to "" through ToString.
                    // A cleared memo is therefore compared and stored as an empty string.
                    string value = (e.ProposedValue ?? string.Empty).ToString();
                    if (data.Memo == value)
                        return;
                    data.Memo = value;
                }

                if (e.Column.ColumnName == NameCardDataColumnNames.WarehouseMark)
                {
                    if (!(e.ProposedValue is int))
                        return;
                    int value = (int)e.ProposedValue;
                    if (data.WarehouseMark == value)
                        return;
                    data.WarehouseMark = value;
                }

                if (e.Column.ColumnName == NameCardDataColumnNames.BackImageMark)
                {
                    if (!(e.ProposedValue is int))
                        return;
                    int value = (int)e.ProposedValue;
                    if (data.BackImageMark == value)
                        return;
                    data.BackImageMark = value;
                }

                // This is reached only when the edited column passed its type and equality checks,
                // or when the column is not one of those handled above.
                this.AddOperationsHistory(beforeData, data);
            }
            catch (Exception ex)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// 1枚の名刺データの変更を操作履歴に登録し、名刺一覧・画面の表示を更新する
        /// </summary>
        /// <param name="beforeData">変更前の名刺データ</param>
        /// <param name="data">変更後の名刺データ</param>
        private void AddOperationsHistory(NameCardData beforeData, NameCardData data)
        {
            // Each call makes one undo entry holding one card. The before side is the clone taken
            // before the edit; the after side is a fresh clone of the edited card.
            OperationsHistoryData operations = new OperationsHistoryData();

            // Data manager events are suspended while the history entry is added.
            // ResumeEvent(false) in the finally block ends that suspension after the UI refresh.
            DataManager.Instance.SuspendEvent();
            operations.BeforeList.Add(beforeData);
            operations.AfterList.Add(data.Clone() as NameCardData);
            DataManager.Instance.OperationsHistoryTable.Add(operations);

            // The flag stops writes caused by this rebind from re-entering
            // NameCardDataTable_ColumnChanged and adding more history.
            this.isDataShowing = true;
            try
            {
                ResetNameCardDataBindings(data);

                //ユーザーインターフェイスに関わる部分を更新する
                this.SetToggleButtonChecked();
                this.SetControlEnabled();
                this.SetToolBarText();
            }
            finally
            {
                this.isDataShowing = false;
                DataManager.Instance.ResumeEvent(false);
            }
        }

        /// <summary>
        /// 名刺データの変更を確定する
        /// </summary>
        private void AcceptChange()
        {
            //現在の選択セル
            Point p = this.listDataGridView.CurrentCellAddress;

            //スクロール位置
            int firstDisplayedScrollingColumnIndex = -1;
            if (this.listDataGridView.DisplayedColumnCount(false) > 0)
                firstDisplayedScrollingColumnIndex = this.listDataGridView.FirstDisplayedScrollingColumnIndex;

            int firstDisplayedScrollingRowIndex = -1;
            if (this.listDataGridView.DisplayedRowCount(false) > 0)
                firstDisplayedScrollingRowIndex = this.listDataGridView.FirstDisplayedScrollingRowIndex;

            // Commits all pending changes in the table. The current cell and scroll position are
            // saved before the commit and restored after it.
            this.nameCardDataView.Table.AcceptChanges();

            // Unlike ResetNameCardDataBindings, these saved indexes are reapplied without a check
            // against the column and row counts.
            if (this.listDataGridView.DisplayedColumnCount(false) > 0)
                this.listDataGridView.FirstDisplayedScrollingColumnIndex = firstDisplayedScrollingColumnIndex;

            if (this.listDataGridView.DisplayedRowCount(false) > 0)
                this.listDataGridView.FirstDisplayedScrollingRowIndex = firstDisplayedScrollingRowIndex;

            // The same clamping as in ResetNameCardDataBindings applies, but here the restored
            // current cell is always marked selected.
            if (p.X < 0)    //CurrentCellがnullの時はインデックスが-1になる
                p.X = 0;

            if (p.Y < 0)    //CurrentCellがnullの時はインデックスが-1になる
                p.Y = 0;

            if (p.X >= this.listDataGridView.ColumnCount)
                p.X = this.listDataGridView.ColumnCount - 1;

            if (p.Y >= this.listDataGridView.RowCount)
                p.Y = this.listDataGridView.RowCount - 1;

            // The current cell is set after the scroll is restored, so setting it can still move
            // the view to bring that cell into sight.
            this.SuspendSelectionChange();
            if (p.X >= 0 && p.Y >= 0)
            {
                this.listDataGridView.CurrentCell = this.listDataGridView[p.X, p.Y];
                this.listDataGridView.CurrentCell.Selected = true;
            }
            this.ResumeSelectionChange();
        }
        #endregion イベント
        
        #region メニュー一覧イベント

        /// <summary>
        /// フォームがロードされたとき（フォームを開いている間）
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The initialization function runs before the splash window opens.
                FN00_FunctionBase function = new FN01_InitializeSoftwareFunction();
                function.Execute(this);

                //起動中画面
                UI23_SplashWindow splashWindow = new UI23_SplashWindow();
                // ShowDialog blocks until the splash window closes, and only then is the window
                // disposed.
                splashWindow.ShowDialog(this);
                splashWindow.Dispose();

                // The recent folders menu is built after initialization and the splash window have
                // finished.
                this.SetRecentFoldersMenu();
            }
            catch (Exception ex)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// 最近使ったフォルダのメニューを作成する
        /// </summary>
        public void SetRecentFoldersMenu()
        {
            // 既定のドロップダウンを使い回す（Mono は差し替えたドロップダウンの項目のクリックを DropDownItemClicked へ伝えない）
            ToolStripDropDownMenu strip = (ToolStripDropDownMenu)this.RecentFoldersToolStripMenuItem.DropDown;
            // Old entries are removed first, so each call rebuilds the list instead of appending
            // duplicates.
            strip.Items.Clear();
            strip.RenderMode = ToolStripRenderMode.System;
            strip.ShowImageMargin = false;

            string title = "";
            string path = "";
            for (int i = 0; i < Settings.Default.RecentFolders.Count; i++)
            {
                // The settings list is read from its end, so its last entry is shown first with
                // number 1. For example, a stored list of [A, B, C] gives C as 1, B as 2 and A as
                // 3.
                path = Settings.Default.RecentFolders[Settings.Default.RecentFolders.Count - 1 - i];
                title = StringUtility.ConvertRecentMenuTitle(path, i + 1);

                ToolStripMenuItem item = new ToolStripMenuItem(title);
                item.Name = "RecentFolder" + i.ToString();
                // The full path is kept in Tag. RecentFoldersToolStripMenuItem_DropDownItemClicked
                // passes it on to the open function.
                item.Tag = path;
                item.ToolTipText = path;
                item.ShowShortcutKeys = true;
                // DropDownItems is the item collection of the same drop-down that was cleared
                // above, so the new items land in the reused drop-down.
                this.RecentFoldersToolStripMenuItem.DropDownItems.Add(item);
            }
        }

        /// <summary>
        /// フォームが閉じられようとしているとき（フォームを閉じようとしている間）
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                FN00_FunctionBase function = new FN02_TerminateSoftwareFunction();
                FunctionResult result = FunctionResult.Unknown;
                result = function.Execute(this);
                // Only a Cancel result keeps the form open. If the terminate function throws, the
                // error popup is shown and closing continues.
                if (result == FunctionResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
            }
            catch (Exception ex)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }
        
        /// <summary>
        /// ファイルサブメニューが開かれたとき
        /// </summary>
        private void fileToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            try
            {
                // The File menu's enabled state is recomputed each time the menu opens.
                this.SetFileMenuEnabled();
            }
            catch (Exception ex)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// 開くメニューが押されたとき
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The enabled state is recomputed here rather than taken from when the menu last
                // opened. The function runs only if the item is still enabled after that.
                this.SetFileMenuEnabled();
                if (this.openToolStripMenuItem.Enabled)
                {
                    FN00_FunctionBase function = new FN03_OpenNameCardFileFunction();
                    function.Execute(this);
                }
            }
            catch (Exception ex)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// 閉じるメニューが押されたとき
        /// </summary>
        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.SetFileMenuEnabled();
                if (this.closeToolStripMenuItem.Enabled)
                {
                    FN00_FunctionBase function = new FN04_CloseNameCardFileFunction();
                    function.Execute(this);
                }
            }
            catch (Exception ex)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// ファイルの追加書きメニューが押されたとき
        /// </summary>
        private void overwriteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.SetFileMenuEnabled();
                if (this.overwriteToolStripMenuItem.Enabled)
                {
                    FN00_FunctionBase function = new FN05_SaveNameCardFileFunction();
                    // Overwrite and save-as use the same function class and differ only in this
                    // second argument.
                    function.Execute(this, false);
                }
            }
            catch (Exception ex)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// ファイルの新規保存メニューが押されたとき
        /// </summary>
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.SetFileMenuEnabled();
                if (this.saveAsToolStripMenuItem.Enabled)
                {
                    FN00_FunctionBase function = new FN05_SaveNameCardFileFunction();
                    function.Execute(this, true);
                }
            }
            catch (Exception ex)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// 名刺情報の復元メニューが押されたとき
        /// </summary>
        private void openBackupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.SetFileMenuEnabled();
                if (this.openBackupToolStripMenuItem.Enabled)
                {
                    FN00_FunctionBase function = new FN11_OpenBackupDataFileFunction();
                    function.Execute(this);
                }
            }
            catch (Exception ex)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// 名刺情報のクイックバックアップメニューが押されたとき
        /// </summary>
        private void makeBackupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.SetFileMenuEnabled();
                if (this.makeBackupToolStripMenuItem.Enabled)
                {
                    FN00_FunctionBase function = new FN15_SaveBackupDataFileFunction();
                    function.Execute(this);
                }
            }
            catch (Exception ex)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// 名刺情報のインポートメニューが押されたとき
        /// </summary>
        private void importToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.SetFileMenuEnabled();
                if (this.importToolStripMenuItem.Enabled)
                {
                    FN00_FunctionBase function = new FN29_ImportFunction();
                    function.Execute(this);
                }
            }
            catch (Exception ex)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// エクスポートＣＳＶメニューが押されたとき
        /// </summary>
        private void exportCsvToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.SetFileMenuEnabled();
                // Both export handlers check the parent export item, not their own items, before
                // running.
                if (this.exportToolStripMenuItem.Enabled)
                {
                    FN00_FunctionBase function = new FN17_ExportCsvFunction();
                    function.Execute(this);
                }
            }
            catch (Exception ex)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// エクスポートＥｘｃｅｌメニューが押されたとき
        /// </summary>
        private void exportExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.SetFileMenuEnabled();
                if (this.exportToolStripMenuItem.Enabled)
                {
                    FN00_FunctionBase function = new FN28_ExportExcelFunction();
                    function.Execute(this);
                }
            }
            catch (Exception ex)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// 最近のファイルの各項目がクリックされたとき
        /// </summary>
        private void RecentFoldersToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                this.SetFileMenuEnabled();
                // A recent folder opens only when the Open item is enabled, and the clicked item's
                // stored path is passed to the open function.
                if (this.openToolStripMenuItem.Enabled)
                {
                    FN00_FunctionBase function = new FN03_OpenNameCardFileFunction();
                    function.Execute(this, e.ClickedItem.Tag);
                }
            }
            catch (Exception ex)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// 終了メニューが押されたとき
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.SetFileMenuEnabled();
                if (this.exitToolStripMenuItem.Enabled)
                {
                    // Close raises FormClosing, where the terminate function can still cancel the
                    // exit.
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// 編集サブメニューが開かれたとき
        /// </summary>
        private void editToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            try
            {
                // The Edit menu's enabled state is recomputed each time the menu opens.
                this.SetEditMenuEnabled();
            }
            catch (Exception ex)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// 元に戻すメニューが押されたとき
        /// </summary>
        private void undoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // As with the File handlers, the Edit state is recomputed before checking whether
                // this item is enabled.
                this.SetEditMenuEnabled();
                if (this.undoToolStripMenuItem.Enabled)
                {
                    FN00_FunctionBase function = new FN18_UndoFunction();
                    function.Execute(this);
                }
            }
            catch (Exception ex)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// やり直しメニューが押されたとき
        /// </summary>
        private void redoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.SetEditMenuEnabled();
                if (this.redoToolStripMenuItem.Enabled)
                {
                    FN00_FunctionBase function = new FN19_RedoFunction();
                    function.Execute(this);
                }
            }
            catch (Exception ex)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// 切り取りメニューが押されたとき
        /// </summary>
        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.SetEditMenuEnabled();
                if (this.cutToolStripMenuItem.Enabled)
                {
                    FN00_FunctionBase function = new FN20_CutFunction();
                    function.Execute(this);
                }
            }
            catch (Exception ex)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// コピーメニューが押されたとき
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.SetEditMenuEnabled();
                if (this.copyToolStripMenuItem.Enabled)
                {
                    FN00_FunctionBase function = new FN21_CopyFunction();
                    function.Execute(this);
                }
            }
            catch (Exception ex)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// 貼り付けメニューが押されたとき
        /// </summary>
        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.SetEditMenuEnabled();
                if (this.pasteToolStripMenuItem.Enabled)
                {
                    FN00_FunctionBase function = new FN22_PasteFunction();
                    function.Execute(this);
                }
            }
            catch (Exception ex)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// 表面単独画像入換メニューが押されたとき
        /// </summary>
        private void swapImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.SetEditMenuEnabled();
                if (this.swapImageToolStripMenuItem.Enabled)
                {
                    FN00_FunctionBase function = new FN27_SwapImageFunction();
                    // The last argument is true only when the click came from the back-image item.
                    // This lets one handler serve both the front and back single-swap commands.
                    function.Execute(this, "SingleSwapImage", sender == this.swapBackToolStripMenuItem);
                }
            }
            catch (Exception ex)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// 表裏画像一括入換メニューが押されたとき
        /// </summary>
        private void batchSwapImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.SetEditMenuEnabled();
                // The batch swap is gated on the single-swap item's enabled state, and it calls
                // Execute with no extra arguments.
                if (this.swapImageToolStripMenuItem.Enabled) 
                {
                    FN00_FunctionBase function = new FN27_SwapImageFunction();
                    function.Execute(this);
                }
            }
            catch (Exception ex)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }
        
        #endregion メニュー一覧イベント
    }
}
