using System.ComponentModel;
using System.Windows.Forms;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.View;
using LansaNo.AldaVik.Forms.Controls;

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
        public System.Windows.Forms.ToolStripButton changeViewSideToolStripButton;

        private System.Windows.Forms.Label borderLineLabel;
        private System.Windows.Forms.Panel borderLinePanel;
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
        private System.Windows.Forms.ToolStripLabel dataSizeCaptionToolStripLabel;
        private System.Windows.Forms.ToolStripLabel dataSizeToolStripLabel;
        private System.Windows.Forms.ToolStripLabel nameCardNumberToolStripLabel;
        private System.Windows.Forms.ToolStripLabel numberToolStripLabel;
        private ToolStripShiftJisTextBox searchKeywordToolStripTextBox;
        private System.Windows.Forms.ToolStripMenuItem allToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem companyNameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem personNameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem memoToolStripMenuItem;
        private System.Windows.Forms.BindingSource nameCardDataBindingSource;
        #endregion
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

        private System.Windows.Forms.ToolStripMenuItem zoomRatePlusToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomRateMinusToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private NameCardDataView nameCardDataView;
        private System.Windows.Forms.BindingSource personalNameCardDataBindingSource;
        private Controls.DataGridViewChaosColumn personalValueColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn personalHeaderTextColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn personalColumnNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn personalBoundDataColumn;
        private System.Windows.Forms.ContextMenuStrip singleContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem singleCutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem singleCopyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem singlePasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem singleDeleteToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip multiContextMenuStrip;
        private ToolStripMenuItem multiDeleteToolStripMenuItem;
        private ToolStripMenuItem multiEditCompanyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem multiMakeBackupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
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

        public ToolStripMenuItem RecentFoldersToolStripMenuItem;

        /// <summary>明示的に破棄</summary>
        /// <param name="disposing">リソースが破棄されるなら true、破棄されないなら false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        private ToolStripSeparator toolStripMenuItem2;

        private System.ComponentModel.IContainer components;

        private ToolStripSeparator toolStripMenuItem1;

        private ToolStripMenuItem createSurfaceImageToolStripMenuItem;
        private ToolStripMenuItem createBackImageToolStripMenuItem;

        private ContextMenuStrip cardImageContextMenuStrip;
        private ToolStripMenuItem createSurfaceImageMenuItem;
        private ToolStripMenuItem createBackImageMenuItem;

        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem swapImageMenuItem;
        private ToolStripMenuItem swapImageToolStripMenuItem;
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
    }
}
