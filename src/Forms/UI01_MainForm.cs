/*
 * Drives the main name-card window. It has three parts: a list grid fed by
 * nameCardDataBindingSource over a NameCardDataView, a personal grid with one row per field of the
 * current card, and a picture box with that card's front or back image. A change of the current
 * list row reaches OnCurrentChanged, which rebuilds or repaints the personal grid, updates the
 * number label, recomputes which menus and buttons are enabled, and reloads the image.
 * Personal-grid edits, bulk delete and bulk company-name changes each record before/after clones
 * in DataManager.Instance.OperationsHistoryTable, which also drives the undo and redo enabled
 * states. SortRow must set suspendBinding around the view rebuild so that OnCurrentChanged does
 * not run part-way through it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Constants;
using LansaNo.AldaVik.Data.View;
using LansaNo.AldaVik.Forms.Controls;
using LansaNo.AldaVik.Function;
using LansaNo.AldaVik.IO;

namespace LansaNo.AldaVik.Forms
{
    /// <summary>メイン画面</summary>
    public partial class UI01_MainForm : UI00_FormBase
    {
        #region コンポーネント
        private System.Windows.Forms.MenuStrip menuBarMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        /// <summary>
        /// The card list. The code treats a row index here, nameCardDataBindingSource.Position and
        /// an index into nameCardDataView as the same number (see Current, DataBoundItem and
        /// PersonalDataGridViewBeginEdit).
        /// </summary>
        private IgnoreEnterDataGridView listDataGridView;
        private System.Windows.Forms.Button previousNameCardButton;
        private System.Windows.Forms.Button nextNameCardButton;
        private System.Windows.Forms.SplitContainer mainSplitContainer;
        private System.Windows.Forms.Panel bottomCenterPanel;
        private System.Windows.Forms.Panel bottomRightPanel;
        private System.Windows.Forms.Panel bottomLeftPanel;
        private System.Windows.Forms.SplitContainer bottomCenterSplitContainer;
        
        private System.Windows.Forms.Panel imageViewPanel;
        private System.Windows.Forms.Panel centerImageViewPanel;
        private System.Windows.Forms.PictureBox cardImagePictureBox;
        private System.Windows.Forms.ToolStrip imageBottomToolStrip;
        /// <summary>
        /// Checked means the back side is shown; SetNameCardImage reads it to pick which image to
        /// load.
        /// </summary>
        public System.Windows.Forms.ToolStripButton changeViewSideToolStripButton;

        private System.Windows.Forms.Label borderLineLabel;
        private System.Windows.Forms.Panel borderLinePanel;
        /// <summary>
        /// Its rows' bound items are PersonalNameCardData objects built in OnCurrentChanged, all
        /// pointing at the same current card through BoundData.
        /// </summary>
        private IgnoreEnterDataGridView personalDataGridView;
        private System.Windows.Forms.ToolStrip imageTopToolStrip;
        private System.Windows.Forms.ToolStripButton zoomToolStripButton;
        private System.Windows.Forms.ToolStripLabel zoomRateToolStripLabel;
        private System.Windows.Forms.ToolStripDropDownButton zoomRateToolStripDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem zoomRate25ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomRate200ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomRate150ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomRate100ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomRate50ToolStripMenuItem;
        private System.Windows.Forms.Panel imageCenterPanel;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripDropDownButton searchToolStripDropDownButton;
        private System.Windows.Forms.ToolStripButton undoToolStripButton;
        private System.Windows.Forms.ToolStripButton redoToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton filterBookmarkToolStripButton;
        private System.Windows.Forms.ToolStripButton clearBookmarkToolStripButton;
        private System.Windows.Forms.ToolStripButton filterMyListToolStripButton;
        private System.Windows.Forms.ToolStripButton clearMyListToolStripButton;
        private System.Windows.Forms.ToolStripButton filterStarToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton searchNextToolStripButton;
        private System.Windows.Forms.ToolStripButton searchPrevToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripLabel nameCardNumberCaptionToolStripLabel;
        private System.Windows.Forms.ToolStripLabel serialNumberCaptionToolStripLabel;
        private System.Windows.Forms.ToolStripLabel serialNumberToolStripLabel;
        private System.Windows.Forms.ToolStripLabel nameCardNumberToolStripLabel;
        private System.Windows.Forms.ToolStripLabel numberToolStripLabel;
        /// <summary>
        /// Enabled only while a folder is open (SetToolBarEnabled) and cleared by SetToolBarText
        /// each time the card counts are refreshed.
        /// </summary>
        private ToolStripShiftJisTextBox searchKeywordToolStripTextBox;
        private System.Windows.Forms.ToolStripMenuItem allToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem companyNameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem personNameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem memoToolStripMenuItem;
        /// <summary>
        /// Position gives the current list row, or -1 when empty; its CurrentChanged event is the
        /// entry point to OnCurrentChanged.
        /// </summary>
        private System.Windows.Forms.BindingSource nameCardDataBindingSource;
        #endregion
        /// <summary>
        /// While true, nameCardDataBindingSource_CurrentChanged ignores notifications. SortRow sets
        /// it around ResetNumber so the rebuild cannot trigger OnCurrentChanged half-way; the
        /// caller then calls OnCurrentChanged once itself.
        /// </summary>
        private bool suspendBinding;
        /// <summary>選択を変更抑制するか</summary>
        private bool suspendSelectionChange;
        /// <summary>選択を変更中か</summary>
        private bool selectionChanging;
        /// <summary>クリップボードの操作対象</summary>
        private ClipboardData clipboardData;
        /// <summary>通常一覧でソートしている列</summary>
        private DataGridViewColumn sortedColumn;
        /// <summary>ソート順序</summary>
        private SortOrder sortOrder;
        /// <summary>画像ロードのカウンター</summary>
        private int usingCount;
        /// <summary>個人情報画面で編集を開始したときの名刺データ（操作履歴用）</summary>
        private NameCardData personalEditBeforeData;

        private System.Windows.Forms.ToolStripMenuItem zoomRatePlusToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomRateMinusToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        /// <summary>
        /// Row source for the list: DataBoundItem indexes it by position and reads the card from
        /// the BoundItem column. Its Count is the first figure in the toolbar's card count.
        /// </summary>
        private NameCardDataView nameCardDataView;
        /// <summary>
        /// Its DataSource is replaced by a new list whenever the current card changes;
        /// OnCurrentChanged inspects item 0 to tell whether the card is still the same one.
        /// </summary>
        private System.Windows.Forms.BindingSource personalNameCardDataBindingSource;
        private Controls.DataGridViewChaosColumn personalValueColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn personalHeaderTextColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn personalColumnNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn personalBoundDataColumn;
        /// <summary>
        /// Returned by GetDataGridViewContextMenuStrip for the personal grid, and for the list grid
        /// when SelectedRowCount is 0.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip singleContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem singleCutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem singleCopyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem singlePasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem singleDeleteToolStripMenuItem;
        /// <summary>
        /// Returned for the list grid when SelectedRowCount is above 0; its delete and company-edit
        /// items act on the cards returned by GetCheckedNameCardList.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip multiContextMenuStrip;
        private ToolStripMenuItem multiDeleteToolStripMenuItem;
        private ToolStripMenuItem multiEditCompanyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem multiMakeBackupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        /// <summary>
        /// Timer whose Tick compares the system clipboard text with clipboardData.Text and stops
        /// cut/copy tracking once they differ.
        /// </summary>
        private System.Windows.Forms.Timer clipboardWatcher;
        private ContextMenuStrip helpContextMenuStrip;
        private ToolStripMenuItem versionToolStripMenuItem;
        private ContextMenuStrip editContextMenuStrip;
        private ToolStripMenuItem undoToolStripMenuItem;
        private ToolStripMenuItem redoToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem cutToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ContextMenuStrip fileContextMenuStrip;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem closeToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem overwriteToolStripMenuItem;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem openBackupToolStripMenuItem;
        private ToolStripMenuItem makeBackupToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem exportToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem exitToolStripMenuItem;
        private DataGridViewCheckBoxColumn checkedColumn;
        private DataGridViewImageColumn starMarkColumn;
        private ShiftJisTextBoxColumn companyNameColumn;
        private ShiftJisTextBoxColumn companyNameKanaColumn;
        private ShiftJisTextBoxColumn nameColumn;
        private ShiftJisTextBoxColumn nameKanaColumn;
        private CalendarColumn bookingDateColumn;
        private ShiftJisTextBoxColumn memoColumn;
        private DataGridViewTextBoxColumn bookmarkColumn;
        private DataGridViewTextBoxColumn warehouseMarkColumn;
        private DataGridViewTextBoxColumn myListColumn;
        private DataGridViewTextBoxColumn backImageMarkColumn;
        private DataGridViewTextBoxColumn viewHistoryDateColumn;
        private DataGridViewCheckBoxColumn visibleColumn;
        private DataGridViewCheckBoxColumn isDeletedColumn;
        private DataGridViewTextBoxColumn boundItemColumn;
        private DataGridViewTextBoxColumn numberColumn;
        /// <summary>ツールチップのカーソル変更用</summary>
        private Cursor plusCursor;
        /// <summary>ツールチップのカーソル変更用</summary>
        private Cursor minusCursor;
        private bool isPartZoom;
        private bool isDataShowing;
        private bool checkOnAccept;

        /// <summary>
        /// Enabled only when it has at least one drop-down item (see SetFileMenuEnabled).
        /// </summary>
        public ToolStripMenuItem RecentFoldersToolStripMenuItem;

        /// <summary>明示的に破棄</summary>
        /// <param name="disposing">リソースが破棄されるなら true、破棄されないなら false。</param>
        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit Dispose call, not from the
            // finalizer path where disposing is false.
            if (disposing)
            {
                // Guarded because components can be null.
                if (components != null)
                    components.Dispose();
            }

            // The base form is always given the chance to release its own resources, whichever way
            // disposing is set.
            base.Dispose(disposing);
        }

        private ToolStripSeparator toolStripMenuItem2;

        /// <summary>
        /// Container that Dispose releases when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private ToolStripSeparator toolStripMenuItem1;

        private ToolStripMenuItem createSurfaceImageToolStripMenuItem;
        private ToolStripMenuItem createBackImageToolStripMenuItem;

        /// <summary>
        /// The image menu items whose names end in MenuItem, rather than ToolStripMenuItem, get
        /// their Enabled state copied from their ToolStripMenuItem twins at the end of
        /// SetEditMenuEnabled.
        /// </summary>
        private ContextMenuStrip cardImageContextMenuStrip;
        private ToolStripMenuItem createSurfaceImageMenuItem;
        private ToolStripMenuItem createBackImageMenuItem;

        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem swapImageMenuItem;
        private ToolStripMenuItem swapImageToolStripMenuItem;
        /// <summary>
        /// Its Enabled state is also the gate for drag-and-drop image swapping in
        /// UI01_MainForm_DragDrop.
        /// </summary>
        public ToolStripMenuItem batchSwapImageToolStripMenuItem;
        private ToolStripMenuItem batchSwapImageMenuItem;
        private ToolStripMenuItem importToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ContextMenuStrip createSurfaceImageMenuStrip;
        private ToolStripMenuItem redToolStripMenuItem;
        private ToolStripMenuItem greenToolStripMenuItem;
        private ToolStripMenuItem blueToolStripMenuItem;
        private ContextMenuStrip swapImageContextMenuStrip;
        private ToolStripMenuItem swpFrontToolStripMenuItem;

        private ToolStripMenuItem swapBackToolStripMenuItem;

        #region 定数

        /// <summary>個人情報画面に表示する項目（名刺一覧の列名）</summary>
        private static readonly string[] PersonalColumnNames = new string[]
        {
            NameCardDataColumnNames.StarMark,
            NameCardDataColumnNames.CompanyName,
            NameCardDataColumnNames.CompanyNameKana,
            NameCardDataColumnNames.Name,
            NameCardDataColumnNames.NameKana,
            NameCardDataColumnNames.BookingDate,
            NameCardDataColumnNames.Memo,
            NameCardDataColumnNames.Bookmark,
            NameCardDataColumnNames.WarehouseMark,
            NameCardDataColumnNames.MyList,
            NameCardDataColumnNames.BackImageMark,
            NameCardDataColumnNames.ViewHistoryDate
        };

        #endregion 定数

        #region 名刺データ

        /// <summary>
        /// 現在選択中の名刺データ（未選択ならnull）
        /// </summary>
        public NameCardData Current
        {
            // BindingSource.Position is -1 when there are no rows, and DataBoundItem turns that
            // into null. Callers therefore compare Current with null instead of checking row
            // counts.
            get { return this.DataBoundItem(this.nameCardDataBindingSource.Position); }
        }

        /// <summary>
        /// 名刺一覧の行にバインドされている名刺データを取得する
        /// </summary>
        /// <param name="rowIndex">名刺一覧の行位置</param>
        /// <returns>名刺データ（行が無ければnull）</returns>
        public NameCardData DataBoundItem(int rowIndex)
        {
            // Checked against the view rather than the grid. A position of -1, or one equal to
            // Count (e.g. index 5 when Count is 5), yields null instead of an indexer exception.
            if (rowIndex < 0 || rowIndex >= this.nameCardDataView.Count)
                return null;

            // The card object sits in the BoundItem column of the view row. The as-cast yields
            // null if that cell holds anything other than a NameCardData.
            return this.nameCardDataView[rowIndex][NameCardDataColumnNames.BoundItem] as NameCardData;
        }

        /// <summary>
        /// 選択中の名刺が変わったとき（名刺画像・番号・個人情報を表示し直す）
        /// </summary>
        private void OnCurrentChanged()
        {
            NameCardData data = this.Current;

            //個人情報　同じ名刺なら再描画のみ（値は名刺データから直接取得される）
            PersonalNameCardData first = null;
            // Row 0 stands for the whole personal list: every row was built from the same card, so
            // its BoundData tells which card is currently shown.
            if (this.personalNameCardDataBindingSource.Count > 0)
                first = this.personalNameCardDataBindingSource[0] as PersonalNameCardData;

            // The list is rebuilt only when the card differs, because replacing DataSource rebinds
            // every row. For the same card a repaint is enough, since each row reads its value
            // from the card itself.
            if (first == null || first.BoundData != data)
            {
                List<PersonalNameCardData> list = new List<PersonalNameCardData>();
                // With no current card the list stays empty, so the personal grid shows no rows.
                // Otherwise it gets one row per entry of PersonalColumnNames, twelve in all, in
                // that order.
                if (data != null)
                    foreach (string columnName in PersonalColumnNames)
                        list.Add(new PersonalNameCardData(data, columnName, 1));
                this.personalNameCardDataBindingSource.DataSource = list;
            }
            else
            {
                this.personalDataGridView.Invalidate();
            }

            // For example, a card whose Number is 12 shows No.12. With no selection the
            // placeholder No.---- is shown.
            this.numberToolStripLabel.Text = (data == null) ? "No.----" : "No." + data.Number.ToString();

            // Enabled states and the image both depend on Current, so they are refreshed after the
            // personal grid. SetNameCardImage also disposes the image that was shown before.
            this.SetControlEnabled();
            this.SetNameCardImage();
        }

        /// <summary>
        /// 名刺一覧を並べ替える
        /// </summary>
        /// <param name="column">並べ替える列（nullなら管理番号順）</param>
        /// <param name="toggle">同じ列なら並び順を反転するか</param>
        private void SortRow(DataGridViewColumn column, bool toggle)
        {
            // Sorting works through each card's Number. The null branch assigns it directly, the
            // other branch hands the property name and direction to UpdateNumber, and ResetNumber
            // below then rebuilds the view.
            DataManager manager = DataManager.Instance;

            // A null column restores management-number order. Cards are renumbered 1..n in
            // UsingList order (three cards get 1, 2, 3), and the direction is reset to ascending.
            if (column == null)
            {
                //管理番号順
                this.sortOrder = SortOrder.Ascending;
                List<NameCardData> list = manager.NameCardTable.UsingList;
                for (int i = 0; i < list.Count; i++)
                    list[i].Number = i + 1;
            }
            else
            {
                // With toggle true the order flips only when the same column is clicked again
                // while ascending; any other case becomes ascending. Clicking A, A, A gives
                // ascending, descending, ascending; then clicking B gives ascending. With toggle
                // false the previous direction is reused.
                if (toggle)
                {
                    if (column == this.sortedColumn && this.sortOrder == SortOrder.Ascending)
                        this.sortOrder = SortOrder.Descending;
                    else
                        this.sortOrder = SortOrder.Ascending;
                }
                // The column's DataPropertyName is the card property passed as the sort key, not
                // the grid column's Name.
                manager.NameCardTable.UpdateNumber(column.DataPropertyName, this.sortOrder);
            }

            //ソートグリフ
            if (this.sortedColumn != null && this.sortedColumn != column)
                this.sortedColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
            // Only the sorted column shows a glyph. The previous column's glyph was cleared just
            // above, and a null column leaves none.
            if (column != null)
                column.HeaderCell.SortGlyphDirection = this.sortOrder;
            // Remembered so the next header click on the same column can toggle, and so its glyph
            // can be cleared when another column is sorted.
            this.sortedColumn = column;

            // Mono は並べ替えで行を作り直すとき、消える行の選択を外した通知の中でチェック行が選び直され、消えた行が選択に残るので、その間は選択の同期を止める
            this.SuspendSelectionChange();
            // Set after selection changes are suspended, so CurrentChanged events raised while the
            // rows are recreated are ignored. The header-click caller runs OnCurrentChanged itself
            // afterwards.
            this.suspendBinding = true;
            try
            {
                this.nameCardDataView.ResetNumber();
            }
            finally
            {
                // Cleared in finally so an exception from ResetNumber cannot leave binding
                // notifications and selection sync switched off. They are resumed in the reverse
                // order of suspension.
                this.suspendBinding = false;
                this.ResumeSelectionChange();
            }
        }

        /// <summary>
        /// 名刺一覧・個人情報を再描画する
        /// </summary>
        private void InvalidateDataGridView()
        {
            // Both grids are repainted because personalDataGridView_CellFormatting picks its
            // selection colours from whichever control has focus.
            this.listDataGridView.Invalidate();
            this.personalDataGridView.Invalidate();
        }

        /// <summary>
        /// 最も内側のアクティブなコントロールを取得する
        /// </summary>
        /// <param name="control">探し始めるコントロール</param>
        /// <returns>アクティブなコントロール</returns>
        public static Control GetActiveControl(Control control)
        {
            // Walks down the chain of ContainerControl.ActiveControl, e.g. the form, then an inner
            // container, then the grid. It stops at the first control that is not a container or
            // has no active child, and returns the starting control itself when that is not a
            // container.
            ContainerControl container = control as ContainerControl;
            while (container != null && container.ActiveControl != null)
            {
                control = container.ActiveControl;
                container = control as ContainerControl;
            }
            return control;
        }

        /// <summary>
        /// 名刺一覧の列名に対応する列を取得する
        /// </summary>
        /// <param name="columnName">列名（DataPropertyName）</param>
        /// <returns>列（無ければnull）</returns>
        private DataGridViewColumn GetListColumn(string columnName)
        {
            // Matched on DataPropertyName, the same name the personal rows carry in ColumnName.
            // The first match wins, and null means the list has no such field.
            foreach (DataGridViewColumn column in this.listDataGridView.Columns)
            {
                if (column.DataPropertyName == columnName)
                    return column;
            }
            return null;
        }

        /// <summary>
        /// 個人情報画面で直接編集する項目か
        /// </summary>
        /// <param name="columnName">列名</param>
        /// <returns>会社名・読み・氏名・読み・登録日・メモならtrue</returns>
        private static bool IsPersonalEditColumn(string columnName)
        {
            // The other six entries of PersonalColumnNames (star, bookmark, warehouse, my list,
            // back image and view history) are never edited in place.
            // PersonalDataGridViewBeginEdit and the Delete key pass them to the list grid instead.
            return columnName == NameCardDataColumnNames.CompanyName ||
                columnName == NameCardDataColumnNames.CompanyNameKana ||
                columnName == NameCardDataColumnNames.Name ||
                columnName == NameCardDataColumnNames.NameKana ||
                columnName == NameCardDataColumnNames.BookingDate ||
                columnName == NameCardDataColumnNames.Memo;
        }

        /// <summary>
        /// チェックした名刺データを取得する
        /// </summary>
        private List<NameCardData> GetCheckedNameCardList()
        {
            List<NameCardData> list = new List<NameCardData>();
            // Scans DataManager's UsingList rather than nameCardDataView, in UsingList order. An
            // empty result means nothing is checked, and both bulk handlers return early on it.
            foreach (NameCardData data in DataManager.Instance.NameCardTable.UsingList)
            {
                if (data.Checked)
                    list.Add(data);
            }
            return list;
        }

        #endregion 名刺データ

        #region 画面の状態

        /// <summary>
        /// 表示・非表示の切り替えボタンの状態を設定する
        /// </summary>
        private void SetToggleButtonChecked()
        {
            FilterConditionData condition = DataManager.Instance.FilterConditionData;

            // The bookmark filter counts as on when at least one bookmark is listed, the my-list
            // filter when a MyList is set, and the star filter follows its flag.
            this.filterBookmarkToolStripButton.Checked = condition.BookmarkList.Count > 0;
            this.filterMyListToolStripButton.Checked = condition.MyList != null;
            this.filterStarToolStripButton.Checked = condition.StarMarkFlag;
        }

        /// <summary>
        /// メニュー・ツールバー・名刺画像表示の有効/無効を設定する
        /// </summary>
        private void SetControlEnabled()
        {
            // Nothing is cached; each sub-method reads DataManager and the grids afresh, so
            // calling this again simply recomputes every state.
            this.SetFileMenuEnabled();
            this.SetEditMenuEnabled();
            this.SetToolBarEnabled();
            this.SetImageViewEnabled();
        }

        /// <summary>
        /// ファイルメニューの有効/無効を設定する
        /// </summary>
        private void SetFileMenuEnabled()
        {
            DataManager manager = DataManager.Instance;
            // A folder counts as open when FolderName is non-empty. hasNameCard also needs
            // UsingCount above 0, so backup and export stay off for an open but empty folder.
            bool opened = !string.IsNullOrEmpty(manager.FolderName);
            bool hasNameCard = opened && manager.NameCardTable.UsingCount > 0;

            // Open, open backup and exit are enabled in every state, even with no folder open.
            this.openToolStripMenuItem.Enabled = true;
            this.closeToolStripMenuItem.Enabled = opened;
            this.overwriteToolStripMenuItem.Enabled = opened;
            this.saveAsToolStripMenuItem.Enabled = opened;
            this.openBackupToolStripMenuItem.Enabled = true;
            this.makeBackupToolStripMenuItem.Enabled = hasNameCard;
            this.importToolStripMenuItem.Enabled = opened;
            this.exportToolStripMenuItem.Enabled = hasNameCard;
            this.RecentFoldersToolStripMenuItem.Enabled = this.RecentFoldersToolStripMenuItem.DropDownItems.Count > 0;
            this.exitToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// 編集メニュー（名刺画像の右クリックメニューを含む）の有効/無効を設定する
        /// </summary>
        private void SetEditMenuEnabled()
        {
            DataManager manager = DataManager.Instance;
            bool opened = !string.IsNullOrEmpty(manager.FolderName);
            bool hasCurrent = this.Current != null;

            //切り取り・コピー・貼り付けは名刺一覧か個人情報にフォーカスがあるとき（セル編集中は除く）
            Control activeControl = GetActiveControl(this);
            // gridActive needs an open folder, focus resolved to one of the two grids, and at
            // least one row in that grid. Focus in the search box, or an empty list, disables cut,
            // copy and paste.
            bool gridActive = opened &&
                ((activeControl == this.listDataGridView && this.listDataGridView.RowCount > 0) ||
                 (activeControl == this.personalDataGridView && this.personalDataGridView.RowCount > 0));

            // Undo and redo follow the history table. SetToolBarEnabled gives the toolbar buttons
            // the same two values.
            this.undoToolStripMenuItem.Enabled = manager.OperationsHistoryTable.HasPrevious();
            this.redoToolStripMenuItem.Enabled = manager.OperationsHistoryTable.HasNext();
            this.cutToolStripMenuItem.Enabled = gridActive;
            this.copyToolStripMenuItem.Enabled = gridActive;
            this.pasteToolStripMenuItem.Enabled = gridActive;
            // Single-card image operations need a current card. Batch swap only needs an open
            // folder with at least one card in use.
            this.swapImageToolStripMenuItem.Enabled = hasCurrent;
            this.batchSwapImageToolStripMenuItem.Enabled = opened && manager.NameCardTable.UsingCount > 0;
            this.createSurfaceImageToolStripMenuItem.Enabled = hasCurrent;
            this.createBackImageToolStripMenuItem.Enabled = hasCurrent;

            // The context-menu twins copy Enabled from the menu items set just above, so both stay
            // in step.
            this.swapImageMenuItem.Enabled = this.swapImageToolStripMenuItem.Enabled;
            this.batchSwapImageMenuItem.Enabled = this.batchSwapImageToolStripMenuItem.Enabled;
            this.createSurfaceImageMenuItem.Enabled = this.createSurfaceImageToolStripMenuItem.Enabled;
            this.createBackImageMenuItem.Enabled = this.createBackImageToolStripMenuItem.Enabled;
        }

        /// <summary>
        /// ツールバーの有効/無効を設定する
        /// </summary>
        private void SetToolBarEnabled()
        {
            DataManager manager = DataManager.Instance;
            bool opened = !string.IsNullOrEmpty(manager.FolderName);
            FilterConditionData condition = manager.FilterConditionData;

            this.undoToolStripButton.Enabled = manager.OperationsHistoryTable.HasPrevious();
            this.redoToolStripButton.Enabled = manager.OperationsHistoryTable.HasNext();
            this.filterBookmarkToolStripButton.Enabled = opened;
            // Each clear button is enabled only when there is something to clear: a non-empty
            // bookmark list, or a MyList that is set.
            this.clearBookmarkToolStripButton.Enabled = opened && condition.BookmarkList.Count > 0;
            this.filterMyListToolStripButton.Enabled = opened;
            this.clearMyListToolStripButton.Enabled = opened && condition.MyList != null;
            this.filterStarToolStripButton.Enabled = opened;
            this.searchToolStripDropDownButton.Enabled = opened;
            this.searchKeywordToolStripTextBox.Enabled = opened;

            // Next and previous search need a stored search condition and at least one row in the
            // list grid. A condition with an empty filtered list keeps both buttons disabled.
            bool searchable = opened && manager.SearchConditionData.List.Count > 0 && this.listDataGridView.RowCount > 0;
            this.searchNextToolStripButton.Enabled = searchable;
            this.searchPrevToolStripButton.Enabled = searchable;
        }

        /// <summary>
        /// 名刺画像表示の有効/無効を設定する
        /// </summary>
        private void SetImageViewEnabled()
        {
            bool hasCurrent = this.Current != null;

            this.changeViewSideToolStripButton.Enabled = hasCurrent;
            this.zoomRateToolStripDropDownButton.Enabled = hasCurrent;
            this.zoomToolStripButton.Enabled = hasCurrent;
            // The navigation arrows depend on the grid having rows, while side switching and zoom
            // need a current card. With rows but Position -1 the arrows stay on while zoom is off.
            this.previousNameCardButton.Enabled = this.listDataGridView.RowCount > 0;
            this.nextNameCardButton.Enabled = this.listDataGridView.RowCount > 0;
        }

        /// <summary>
        /// ツールバーの枚数・シリアル番号を表示する
        /// </summary>
        private void SetToolBarText()
        {
            DataManager manager = DataManager.Instance;

            // With no folder the count shows a placeholder. Otherwise it shows the view's rows
            // over all in-use cards, e.g. 8/20枚 when the view holds 8 of 20 cards.
            if (string.IsNullOrEmpty(manager.FolderName))
                this.nameCardNumberToolStripLabel.Text = "----/----枚";
            else
                this.nameCardNumberToolStripLabel.Text = string.Format("{0}/{1}枚", this.nameCardDataView.Count, manager.NameCardTable.UsingCount);

            // A placeholder is shown both when there is no serial data and when its number is
            // empty.
            if (manager.SerialPasswordData == null || string.IsNullOrEmpty(manager.SerialPasswordData.SerialNumber))
                this.serialNumberToolStripLabel.Text = "-----------";
            else
                this.serialNumberToolStripLabel.Text = manager.SerialPasswordData.SerialNumber;

            // Clears the keyword box as part of every count refresh.
            this.searchKeywordToolStripTextBox_Clear();
        }

        /// <summary>
        /// 選択中の名刺の画像（表面または裏面）を表示する
        /// </summary>
        private void SetNameCardImage()
        {
            NameCardData data = this.Current;
            // When Checked, a back image is read only if BackImageMark equals
            // CommonConstants.OnMark. Otherwise no file is opened and the fallback image is shown.
            bool back = this.changeViewSideToolStripButton.Checked;
            Image image = null;

            if (data != null && (!back || data.BackImageMark == CommonConstants.OnMark))
            {
                try
                {
                    // The reader is disposed by the using block as soon as the image is read. The
                    // returned Image is kept and ends up in the picture box.
                    using (IO01_NameCardFileReader reader = new IO01_NameCardFileReader(data.FileName))
                    {
                        image = back ? reader.ReadBackImage() : reader.ReadFrontImage();
                    }
                }
                catch (Exception)
                {
                    // After a read failure the message is shown and image stays null, so the
                    // fallback image replaces the previous card's picture instead of leaving it on
                    // screen.
                    UI02_MessagePopup.ShowME08_ExtractNameCardImageFailed(this);
                }
            }

            //表示していた画像は名刺ごとに作成したものなので破棄する
            Image oldImage = this.cardImagePictureBox.Image;
            // The new image is assigned before the old one is disposed, so the picture box never
            // holds a disposed image. Resources.noimage is used whenever nothing was read.
            this.cardImagePictureBox.Image = image ?? global::LansaNo.AldaVik.Properties.Resources.noimage;
            if (oldImage != null)
                oldImage.Dispose();
        }

        #endregion 画面の状態

        #region 名刺一覧・個人情報の共通イベント

        /// <summary>
        /// 名刺一覧・個人情報にフォーカスが出入りしたとき（選択色を切り替える）
        /// </summary>
        private void DataGridView_EnterLeave(object sender, EventArgs e)
        {
            try
            {
                // Repaints both grids because CellFormatting picks selection colours from the
                // focused control. It also re-evaluates cut, copy and paste, which depend on the
                // same focus.
                this.InvalidateDataGridView();
                this.SetEditMenuEnabled();
            }
            catch (Exception)
            {
                // Exceptions in this and the other event handlers are reported with a generic
                // message instead of propagating out of the event.
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// セルの右クリックメニューが必要なとき
        /// </summary>
        private void DataGridView_CellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
        {
            try
            {
                // Header cells (RowIndex -1) get no menu, so the grid falls back to its default
                // behaviour.
                if (e.RowIndex >= 0)
                    e.ContextMenuStrip = this.GetDataGridViewContextMenuStrip(sender as DataGridView);
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// 行の右クリックメニューが必要なとき
        /// </summary>
        private void DataGridView_RowContextMenuStripNeeded(object sender, DataGridViewRowContextMenuStripNeededEventArgs e)
        {
            try
            {
                // Same rule as the cell handler: only data rows get a menu.
                if (e.RowIndex >= 0)
                    e.ContextMenuStrip = this.GetDataGridViewContextMenuStrip(sender as DataGridView);
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// 右クリックメニューを選ぶ（アプリケーションキーと同じ判定）
        /// </summary>
        /// <param name="targetDataGridView">名刺一覧または個人情報</param>
        /// <returns>複数選択なら一括操作メニュー、それ以外は単一操作メニュー</returns>
        private ContextMenuStrip GetDataGridViewContextMenuStrip(DataGridView targetDataGridView)
        {
            if (targetDataGridView == null)
                return null;

            //切り取り等はフォーカスのあるグリッドが対象
            if (!targetDataGridView.ContainsFocus)
                targetDataGridView.Focus();

            // When the list grid has selected rows, the bulk menu is returned at once, before any
            // single-item states are computed. A right-click in the personal grid always gets the
            // single menu.
            if (this.SelectedRowCount > 0 && targetDataGridView == this.listDataGridView)
                return this.multiContextMenuStrip;

            // Focus was moved just above, so the states computed now reflect the clicked grid
            // rather than the control that had focus before.
            this.SetEditMenuEnabled();

            this.singleCutToolStripMenuItem.Enabled = this.cutToolStripMenuItem.Enabled;
            this.singleCopyToolStripMenuItem.Enabled = this.copyToolStripMenuItem.Enabled;
            this.singlePasteToolStripMenuItem.Enabled = this.pasteToolStripMenuItem.Enabled;

            // Delete is hidden on the list grid and shown only for the personal grid.
            this.singleDeleteToolStripMenuItem.Visible = targetDataGridView != this.listDataGridView;

            return this.singleContextMenuStrip;
        }

        #endregion 名刺一覧・個人情報の共通イベント

        #region 名刺一覧イベント

        /// <summary>
        /// 名刺一覧の列ヘッダーがクリックされたとき（並べ替え）
        /// </summary>
        private void listDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Right and middle clicks, and clicks outside a data column (ColumnIndex -1), are
                // ignored.
                if (e.Button != MouseButtons.Left || e.ColumnIndex < 0)
                    return;

                DataGridViewColumn column = this.listDataGridView.Columns[e.ColumnIndex];
                // Only columns whose SortMode is Programmatic are sorted here. Columns with any
                // other mode are left alone.
                if (column.SortMode != DataGridViewColumnSortMode.Programmatic)
                    return;

                // toggle is true so a second click on the same column reverses the order.
                // OnCurrentChanged is called directly because suspendBinding hid the binding
                // events raised during the re-sort.
                this.SortRow(column, true);
                this.OnCurrentChanged();
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// 選択中の名刺が変わったとき
        /// </summary>
        private void nameCardDataBindingSource_CurrentChanged(object sender, EventArgs e)
        {
            try
            {
                // The flag is set by SortRow while rows are rebuilt; those notifications are
                // dropped, and the sorting caller refreshes afterwards.
                if (!this.suspendBinding)
                    this.OnCurrentChanged();
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        #endregion 名刺一覧イベント

        #region 個人情報イベント

        /// <summary>
        /// 個人情報のセルの編集開始時
        /// </summary>
        private void personalDataGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                    return;

                PersonalNameCardData data = this.personalDataGridView.Rows[e.RowIndex].DataBoundItem as PersonalNameCardData;
                // Rows with no bound item, or whose field is not one of the six editable ones, are
                // cancelled, so the grid never opens an editor for them.
                if (data == null || !IsPersonalEditColumn(data.ColumnName))
                {
                    e.Cancel = true;
                    return;
                }

                // クリップボード破棄
                this.ClipboardData = null;

                // Snapshot of the whole card before the edit. CellValueChanged compares it with
                // the card afterwards and passes both to AddOperationsHistory.
                this.personalEditBeforeData = data.BoundData.Clone() as NameCardData;
                // Cut, copy and paste depend on the grid not being in edit mode, so their states
                // are recomputed as the editor opens.
                this.SetEditMenuEnabled();
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// 個人情報のセルの値が確定したとき（操作履歴を登録し名刺一覧へ反映する）
        /// </summary>
        private void personalDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                NameCardData beforeData = this.personalEditBeforeData;
                // The snapshot is read and cleared at once, so one begin-edit yields at most one
                // history entry. A value change with no preceding CellBeginEdit finds null and
                // records nothing.
                this.personalEditBeforeData = null;

                if (beforeData == null || e.RowIndex < 0)
                    return;

                PersonalNameCardData item = this.personalDataGridView.Rows[e.RowIndex].DataBoundItem as PersonalNameCardData;
                if (item == null)
                    return;

                NameCardData data = item.BoundData;
                // Nothing is recorded when the row now belongs to another card (different
                // InternalId), or when Equals finds the card unchanged, e.g. text retyped to its
                // old value. This keeps empty undo steps out of the history.
                if (data.InternalId != beforeData.InternalId || data.Equals(beforeData))
                    return;

                this.AddOperationsHistory(beforeData, data);
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// 個人情報のセルの書式設定
        /// </summary>
        private void personalDataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                    return;

                PersonalNameCardData data = this.personalDataGridView.Rows[e.RowIndex].DataBoundItem as PersonalNameCardData;
                if (data == null)
                    return;

                //切り取り対象は灰色
                bool cut = false;
                // MappingTable maps a card's InternalId to the field names that were cut. A cell
                // turns grey only when its card is in the table and its field is in that card's
                // list; a missing card leaves list null.
                ClipboardData clipboardData = this.ClipboardData;
                if (clipboardData != null)
                {
                    List<string> list;
                    clipboardData.MappingTable.TryGetValue(data.BoundData.InternalId, out list);
                    cut = list != null && list.Contains(data.ColumnName);
                }
                e.CellStyle.BackColor = cut ? Color.Gainsboro : SystemColors.Window;

                //名刺一覧にフォーカスがあるときは選択色を付けない
                Control activeControl = GetActiveControl(this);
                // List-grid edit mode is counted as list focus as well, because the form's active
                // control may then be the editing control rather than the grid itself.
                if ((this.listDataGridView == activeControl) || this.listDataGridView.IsCurrentCellInEditMode)
                {
                    // Setting the selection colours equal to the normal ones makes the current
                    // personal cell look unselected while the list grid is in use.
                    e.CellStyle.SelectionBackColor = e.CellStyle.BackColor;
                    e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
                }
                else
                {
                    e.CellStyle.SelectionBackColor = SystemColors.Highlight;
                    e.CellStyle.SelectionForeColor = SystemColors.HighlightText;
                }

                if (e.Value is DateTime)
                {
                    // Dates are shown with CommonConstants.DateFormat. FormattingApplied tells the
                    // grid the value is already formatted text.
                    e.Value = ((DateTime)e.Value).ToString(CommonConstants.DateFormat);
                    e.FormattingApplied = true;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 個人情報のセルの検証（名刺一覧と同じく会社名・氏名とその読みは空にできない）
        /// </summary>
        private void personalDataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                if (e.ColumnIndex < 0 || e.RowIndex < 0)
                    return;

                PersonalNameCardData data = this.personalDataGridView.Rows[e.RowIndex].DataBoundItem as PersonalNameCardData;
                if (data == null)
                    return;

                // Full-width spaces are removed before the length test, so a value made only of
                // them counts as empty. Half-width spaces are not removed, so a single ordinary
                // space passes.
                if (e.FormattedValue == null || e.FormattedValue.ToString().Replace("　", "").Length == 0)
                {
                    if (data.ColumnName == NameCardDataColumnNames.CompanyName)
                        UI02_MessagePopup.ShowMW24_DisableEmptyCompanyName(this);
                    else if (data.ColumnName == NameCardDataColumnNames.CompanyNameKana)
                        UI02_MessagePopup.ShowMW25_DisableEmptyCompanyNameKana(this);
                    else if (data.ColumnName == NameCardDataColumnNames.Name)
                        UI02_MessagePopup.ShowMW26_DisableEmptyName(this);
                    else if (data.ColumnName == NameCardDataColumnNames.NameKana)
                        UI02_MessagePopup.ShowMW27_DisableEmptyNameKana(this);
                    else
                        return;
                    // Only the four required fields reach this line: company name, its reading,
                    // name and its reading. Cancel rejects the value and keeps the cell in edit;
                    // any other empty field is accepted through the early return.
                    e.Cancel = true;
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// 個人情報のセルがダブルクリックされたとき
        /// </summary>
        private void personalDataGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Only a left double-click on a data cell starts editing; header double-clicks are
                // ignored.
                if (e.Button == MouseButtons.Left && e.ColumnIndex >= 0 && e.RowIndex >= 0)
                    this.PersonalDataGridViewBeginEdit(e.RowIndex);
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// 個人情報の値の変換エラー
        /// </summary>
        private void personalDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// 個人情報でキーが押されたとき
        /// </summary>
        private void personalDataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                DataGridViewCell targetCell = this.personalDataGridView.CurrentCell;
                if (targetCell == null)
                    return;

                PersonalNameCardData data = this.personalDataGridView.Rows[targetCell.RowIndex].DataBoundItem as PersonalNameCardData;
                if (data == null)
                    return;

                // Delete and Backspace clear a text field by opening the editor and emptying its
                // text. The change then goes through the usual validation and the CellValueChanged
                // history path. The date field is excluded and is handled like the non-text fields
                // below.
                if (e.KeyData == Keys.Delete || e.KeyData == Keys.Back)
                {
                    if (IsPersonalEditColumn(data.ColumnName) && data.ColumnName != NameCardDataColumnNames.BookingDate)
                    {
                        this.personalDataGridView.BeginEdit(true);
                        // EditingControl stays null when BeginEdit did not open an editor, e.g.
                        // when CellBeginEdit cancelled it.
                        if (this.personalDataGridView.EditingControl != null)
                            this.personalDataGridView.EditingControl.Text = string.Empty;
                    }
                    else
                    {
                        //裏面・しおり・マイリストの削除は名刺一覧の処理で行う
                        DataGridViewColumn column = this.GetListColumn(data.ColumnName);
                        int rowIndex = this.nameCardDataBindingSource.Position;
                        // Forwarded only when the matching list column exists and is visible and
                        // the current position is a valid list row. The list cell is made current
                        // first so listDataGridView_KeyDown acts on that field of the same card.
                        if (column != null && column.Visible && rowIndex >= 0 && rowIndex < this.listDataGridView.RowCount)
                        {
                            this.listDataGridView.CurrentCell = this.listDataGridView[column.Index, rowIndex];
                            this.listDataGridView_KeyDown(this.listDataGridView, e);
                        }
                    }
                    // Set for every Delete or Backspace, even when nothing was forwarded, so the
                    // grid does no default handling of the key.
                    e.Handled = true;
                }
                else if (e.KeyData == Keys.F2 || e.KeyCode == Keys.Return)
                {
                    // F2 is compared through KeyData, so F2 with a modifier does not match. Return
                    // is compared through KeyCode, so Shift+Enter or Ctrl+Enter also starts
                    // editing.
                    this.PersonalDataGridViewBeginEdit(targetCell.RowIndex);
                    e.Handled = true;
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// 個人情報の選択が変わったとき
        /// </summary>
        private void personalDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Cut, copy and paste depend on which grid and rows are active, so they are
                // recomputed on every selection change.
                this.SetEditMenuEnabled();
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// 個人情報の項目の編集開始
        /// （文字・日付は個人情報で編集し、スター・倉庫設定・しおり・マイリストは名刺一覧と同じ処理を行う）
        /// </summary>
        /// <param name="rowIndex">個人情報の行位置</param>
        private void PersonalDataGridViewBeginEdit(int rowIndex)
        {
            PersonalNameCardData data = this.personalDataGridView.Rows[rowIndex].DataBoundItem as PersonalNameCardData;
            if (data == null)
                return;

            // The six text and date fields open the personal grid's own editor.
            if (IsPersonalEditColumn(data.ColumnName))
            {
                this.personalDataGridView.BeginEdit(true);
                return;
            }

            // Every other field is edited in the list grid: the column whose DataPropertyName
            // equals the field name, on the current card's row. Nothing happens if there is no
            // such column or no valid current row.
            DataGridViewColumn column = this.GetListColumn(data.ColumnName);
            int listRowIndex = this.nameCardDataBindingSource.Position;
            if (column != null && listRowIndex >= 0 && listRowIndex < this.listDataGridView.RowCount)
                this.ListDataGridViewBeginEdit(column.Index, listRowIndex);
        }

        #endregion 個人情報イベント

        #region 右クリックメニューイベント

        /// <summary>
        /// 単一操作メニューの削除が押されたとき（Deleteキーと同じ）
        /// （切り取り等と同じくフォーカスのあるグリッドが対象。Mono では SourceControl が設定されない）
        /// </summary>
        private void singleDeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                KeyEventArgs args = new KeyEventArgs(Keys.Delete);
                // A synthetic Delete key event goes to whichever grid holds focus, so menu and
                // keyboard deletion share one path. Anything other than personal-grid focus,
                // including focus elsewhere, goes to the list handler.
                if (this.personalDataGridView.ContainsFocus)
                    this.personalDataGridView_KeyDown(this.personalDataGridView, args);
                else
                    this.listDataGridView_KeyDown(this.listDataGridView, args);
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// 一括操作メニューの名刺の削除が押されたとき
        /// </summary>
        private void multiDeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                List<NameCardData> list = this.GetCheckedNameCardList();
                // With nothing checked it returns before asking for confirmation.
                if (list.Count == 0)
                    return;

                // Any answer other than Yes, including closing the dialog, leaves the cards
                // untouched.
                if (UI02_MessagePopup.ShowMQ12_DeleteNameCardData(this) != DialogResult.Yes)
                    return;

                // Cut/copy tracking is dropped before the cards change, as in the other edit
                // paths.
                this.ClipboardData = null;

                // One history entry covers the whole batch. Clones taken before and after
                // IsDeleted is set are appended in the same loop, so index i of BeforeList and of
                // AfterList refer to the same card. Cards are only flagged as deleted; none is
                // removed from UsingList here.
                OperationsHistoryData operations = new OperationsHistoryData();
                foreach (NameCardData data in list)
                {
                    operations.BeforeList.Add(data.Clone() as EditDataBase);
                    data.IsDeleted = true;
                    operations.AfterList.Add(data.Clone() as EditDataBase);
                }
                DataManager.Instance.OperationsHistoryTable.Add(operations);
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// 一括操作メニューの会社名の一括編集が押されたとき
        /// </summary>
        private void multiEditCompanyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                List<NameCardData> list = this.GetCheckedNameCardList();
                if (list.Count == 0)
                    return;

                UI19_EditCompanyNamePopup dialog = new UI19_EditCompanyNamePopup();
                DialogResult dialogResult = dialog.ShowDialog(this);
                dialog.Dispose();
                // Changes are applied only when the dialog returns OK and InputCompanyData is
                // non-null.
                if (dialogResult != DialogResult.OK || dialog.InputCompanyData == null)
                    return;

                this.ClipboardData = null;

                OperationsHistoryData operations = new OperationsHistoryData();
                // Every checked card gets the same company name and reading. With three checked
                // cards the entry holds three before-clones and three after-clones, so one undo
                // step reverts all of them.
                foreach (NameCardData data in list)
                {
                    operations.BeforeList.Add(data.Clone() as EditDataBase);
                    data.CompanyName = dialog.InputCompanyData.CompanyName;
                    data.CompanyNameKana = dialog.InputCompanyData.CompanyNameKana;
                    operations.AfterList.Add(data.Clone() as EditDataBase);
                }
                DataManager.Instance.OperationsHistoryTable.Add(operations);
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// 一括操作メニューのバックアップデータの作成が押されたとき
        /// </summary>
        private void multiMakeBackupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Forwards to the file menu's backup handler with the same sender and arguments.
            this.makeBackupToolStripMenuItem_Click(sender, e);
        }

        #endregion 右クリックメニューイベント

        #region ツールバー描画イベント

        /// <summary>
        /// ツールバーボタンの描画（枠、押下中は強調）
        /// </summary>
        private void ToolStripButton_Paint(object sender, PaintEventArgs e)
        {
            this.DrawToolStripButtonBorder(sender as ToolStripButton, e.Graphics, true);
        }

        /// <summary>
        /// 左右に並ぶボタンの左側の描画
        /// </summary>
        private void ToolStripLeftButton_Paint(object sender, PaintEventArgs e)
        {
            // Draws all four sides, like a plain button. Its right edge becomes the line shared
            // with the right-hand button of the pair.
            this.DrawToolStripButtonBorder(sender as ToolStripButton, e.Graphics, true);
        }

        /// <summary>
        /// 左右に並ぶボタンの右側の描画（左の枠は左側のボタンと共有する）
        /// </summary>
        private void ToolStripRightButton_Paint(object sender, PaintEventArgs e)
        {
            // Passes leftBorder false, so the left side has width 0 and the pair shows a single
            // dividing line instead of a double one.
            this.DrawToolStripButtonBorder(sender as ToolStripButton, e.Graphics, false);
        }

        /// <summary>
        /// 枠付きラベルの描画
        /// </summary>
        private void ToolStripBorderLabel_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                ToolStripItem item = sender as ToolStripItem;
                // A one-pixel ControlDark border around the item's bounds. Drawing errors are
                // swallowed so a paint failure does not surface as an error message.
                if (item != null)
                    ControlPaint.DrawBorder(e.Graphics, new Rectangle(Point.Empty, item.Size), SystemColors.ControlDark, ButtonBorderStyle.Solid);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// ツールバーボタンの枠を描画する
        /// </summary>
        /// <param name="button">ボタン</param>
        /// <param name="g">描画先</param>
        /// <param name="leftBorder">左の枠を描くか</param>
        private void DrawToolStripButtonBorder(ToolStripButton button, Graphics g, bool leftBorder)
        {
            try
            {
                if (button == null)
                    return;

                Rectangle rect = new Rectangle(Point.Empty, button.Size);
                // Enabled buttons get a ControlDark border and disabled ones ControlLight. Checked
                // overrides both with the highlight colour and a translucent fill at alpha 64 of
                // 255, about 25% opacity.
                Color color = button.Enabled ? SystemColors.ControlDark : SystemColors.ControlLight;
                if (button.Checked)
                {
                    color = SystemColors.Highlight;
                    // The brush is disposed by the using block after each fill.
                    using (SolidBrush brush = new SolidBrush(Color.FromArgb(64, SystemColors.Highlight)))
                    {
                        g.FillRectangle(brush, rect);
                    }
                }
                // DrawBorder takes the sides in the order left, top, right, bottom. Top, right and
                // bottom are always 1 pixel; the left is 1 or 0 depending on leftBorder.
                ControlPaint.DrawBorder(g, rect,
                    color, leftBorder ? 1 : 0, ButtonBorderStyle.Solid,
                    color, 1, ButtonBorderStyle.Solid,
                    color, 1, ButtonBorderStyle.Solid,
                    color, 1, ButtonBorderStyle.Solid);
            }
            catch (Exception)
            {
            }
        }

        #endregion ツールバー描画イベント

        #region フォームイベント

        /// <summary>
        /// クリップボードの監視（他で書き換えられたら切り取り・コピーの追跡をやめる）
        /// </summary>
        private void clipboardWatcher_Tick(object sender, EventArgs e)
        {
            // Returns before touching the clipboard when nothing is being tracked.
            if (this.clipboardData == null)
                return;

            try
            {
                // Tracking ends when the clipboard no longer holds Unicode text, or holds text
                // different from what this form placed there, e.g. after copying in another
                // application. Cells are then no longer formatted grey. Clipboard access can throw
                // while another process holds the clipboard, and that is ignored until the next
                // tick.
                if (!Clipboard.ContainsText(TextDataFormat.UnicodeText) ||
                    Clipboard.GetText(TextDataFormat.UnicodeText) != this.clipboardData.Text)
                    this.ClipboardData = null;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// ファイルがドラッグされてきたとき
        /// </summary>
        private void UI01_MainForm_DragEnter(object sender, DragEventArgs e)
        {
            try
            {
                // Any file drop is shown as Copy here; filtering by extension happens only in
                // DragDrop.
                e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// ファイルがドロップされたとき（画像ファイルで名刺画像を一括変更する）
        /// </summary>
        private void UI01_MainForm_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // A drop that carries no file list ends here without error.
                string[] fileNames = e.Data.GetData(DataFormats.FileDrop) as string[];
                if (fileNames == null)
                    return;

                List<string> imageFileNames = new List<string>();
                foreach (string fileName in fileNames)
                {
                    // The extension is upper-cased before it is looked up in
                    // NameCardImportFileConstants.checkExt, so card.jpg is looked up as .JPG.
                    if (Array.IndexOf(NameCardImportFileConstants.checkExt, Path.GetExtension(fileName).ToUpper()) >= 0)
                        imageFileNames.Add(fileName);
                }

                // Menu states are refreshed first because batch swap's Enabled state is the gate:
                // an open folder with at least one card in use.
                this.SetEditMenuEnabled();
                if (imageFileNames.Count > 0 && this.batchSwapImageToolStripMenuItem.Enabled)
                {
                    // Only the image paths that passed the extension check are passed on. Other
                    // dropped files are ignored, and a drop with no image file does nothing.
                    FN00_FunctionBase function = new FN27_SwapImageFunction();
                    function.Execute(this, imageFileNames.ToArray());
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        #endregion フォームイベント
    }
}
