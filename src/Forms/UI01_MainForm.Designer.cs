namespace LansaNo.AldaVik.Forms
{
    partial class UI01_MainForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ToolStripButton returnToolStripButton1;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UI01_MainForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            this.menuBarMenuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.overwriteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.openBackupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.makeBackupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.RecentFoldersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.swapImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.swapImageContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.swpFrontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.swapBackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.batchSwapImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.createSurfaceImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createSurfaceImageMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.redToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.greenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.blueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createBackImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.versionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createSurfaceImageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listDataGridView = new LansaNo.AldaVik.Forms.Controls.IgnoreEnterDataGridView();
            this.checkedColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.starMarkColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.companyNameColumn = new LansaNo.AldaVik.Forms.Controls.ShiftJisTextBoxColumn();
            this.companyNameKanaColumn = new LansaNo.AldaVik.Forms.Controls.ShiftJisTextBoxColumn();
            this.nameColumn = new LansaNo.AldaVik.Forms.Controls.ShiftJisTextBoxColumn();
            this.nameKanaColumn = new LansaNo.AldaVik.Forms.Controls.ShiftJisTextBoxColumn();
            this.bookingDateColumn = new LansaNo.AldaVik.Forms.Controls.CalendarColumn();
            this.memoColumn = new LansaNo.AldaVik.Forms.Controls.ShiftJisTextBoxColumn();
            this.bookmarkColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.warehouseMarkColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.myListColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.backImageMarkColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.viewHistoryDateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.visibleColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.isDeletedColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.boundItemColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.numberColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nameCardDataBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.nameCardDataView = new LansaNo.AldaVik.Data.View.NameCardDataView();
            this.mainSplitContainer = new System.Windows.Forms.SplitContainer();
            this.bottomCenterPanel = new System.Windows.Forms.Panel();
            this.bottomCenterSplitContainer = new System.Windows.Forms.SplitContainer();
            this.imageViewPanel = new System.Windows.Forms.Panel();
            this.imageCenterPanel = new System.Windows.Forms.Panel();
            this.borderLineLabel = new System.Windows.Forms.Label();
            this.centerImageViewPanel = new System.Windows.Forms.Panel();
            this.cardImagePictureBox = new System.Windows.Forms.PictureBox();
            this.cardImageContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.swapImageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.batchSwapImageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.createBackImageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageTopToolStrip = new System.Windows.Forms.ToolStrip();
            this.numberToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.imageBottomToolStrip = new System.Windows.Forms.ToolStrip();
            this.changeViewSideToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.zoomRateToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.zoomRatePlusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomRateMinusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.zoomRate200ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomRate150ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomRate100ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomRate50ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomRate25ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomRateToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.zoomToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.borderLinePanel = new System.Windows.Forms.Panel();
            this.personalDataGridView = new LansaNo.AldaVik.Forms.Controls.IgnoreEnterDataGridView();
            this.personalValueColumn = new LansaNo.AldaVik.Forms.Controls.DataGridViewChaosColumn();
            this.personalHeaderTextColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.personalColumnNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.personalBoundDataColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.personalNameCardDataBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.bottomRightPanel = new System.Windows.Forms.Panel();
            this.nextNameCardButton = new System.Windows.Forms.Button();
            this.bottomLeftPanel = new System.Windows.Forms.Panel();
            this.previousNameCardButton = new System.Windows.Forms.Button();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.undoToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.redoToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.filterBookmarkToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.clearBookmarkToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.filterMyListToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.clearMyListToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.filterStarToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.searchToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.allToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.companyNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.personNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.memoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchKeywordToolStripTextBox = new LansaNo.AldaVik.Forms.Controls.ToolStripShiftJisTextBox();
            this.searchNextToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.searchPrevToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.nameCardNumberCaptionToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.nameCardNumberToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.serialNumberCaptionToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.serialNumberToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.singleContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.singleCutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.singleCopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.singlePasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.singleDeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.multiContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.multiDeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.multiEditCompanyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.multiMakeBackupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clipboardWatcher = new System.Windows.Forms.Timer(this.components);
            returnToolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.menuBarMenuStrip.SuspendLayout();
            this.fileContextMenuStrip.SuspendLayout();
            this.editContextMenuStrip.SuspendLayout();
            this.swapImageContextMenuStrip.SuspendLayout();
            this.createSurfaceImageMenuStrip.SuspendLayout();
            this.helpContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameCardDataBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameCardDataView)).BeginInit();
            this.mainSplitContainer.Panel1.SuspendLayout();
            this.mainSplitContainer.Panel2.SuspendLayout();
            this.mainSplitContainer.SuspendLayout();
            this.bottomCenterPanel.SuspendLayout();
            this.bottomCenterSplitContainer.Panel1.SuspendLayout();
            this.bottomCenterSplitContainer.Panel2.SuspendLayout();
            this.bottomCenterSplitContainer.SuspendLayout();
            this.imageViewPanel.SuspendLayout();
            this.imageCenterPanel.SuspendLayout();
            this.centerImageViewPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cardImagePictureBox)).BeginInit();
            this.cardImageContextMenuStrip.SuspendLayout();
            this.imageTopToolStrip.SuspendLayout();
            this.imageBottomToolStrip.SuspendLayout();
            this.borderLinePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.personalDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.personalNameCardDataBindingSource)).BeginInit();
            this.bottomRightPanel.SuspendLayout();
            this.bottomLeftPanel.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.singleContextMenuStrip.SuspendLayout();
            this.multiContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // returnToolStripButton1
            // 
            returnToolStripButton1.AutoSize = false;
            returnToolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            returnToolStripButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            returnToolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            returnToolStripButton1.Margin = new System.Windows.Forms.Padding(0);
            returnToolStripButton1.Name = "returnToolStripButton1";
            returnToolStripButton1.Size = new System.Drawing.Size(46, 37);
            returnToolStripButton1.Text = "returnToolStripButton";
            // 
            // menuBarMenuStrip
            // 
            this.menuBarMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuBarMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuBarMenuStrip.Name = "menuBarMenuStrip";
            this.menuBarMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.menuBarMenuStrip.Size = new System.Drawing.Size(1016, 24);
            this.menuBarMenuStrip.TabIndex = 0;
            this.menuBarMenuStrip.Text = "menuBarMenuStrip";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDown = this.fileContextMenuStrip;
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(83, 20);
            this.fileToolStripMenuItem.Text = "ファイル(&F)";
            this.fileToolStripMenuItem.DropDownOpening += new System.EventHandler(this.fileToolStripMenuItem_DropDownOpening);
            // 
            // fileContextMenuStrip
            // 
            this.fileContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.closeToolStripMenuItem,
            this.toolStripSeparator8,
            this.overwriteToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripSeparator9,
            this.openBackupToolStripMenuItem,
            this.makeBackupToolStripMenuItem,
            this.toolStripSeparator10,
            this.importToolStripMenuItem,
            this.exportToolStripMenuItem,
            this.toolStripMenuItem2,
            this.RecentFoldersToolStripMenuItem,
            this.toolStripSeparator11,
            this.exitToolStripMenuItem});
            this.fileContextMenuStrip.Name = "fileContextMenuStrip";
            this.fileContextMenuStrip.OwnerItem = this.fileToolStripMenuItem;
            this.fileContextMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.fileContextMenuStrip.ShowImageMargin = false;
            this.fileContextMenuStrip.Size = new System.Drawing.Size(208, 254);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.openToolStripMenuItem.Text = "開く(&O)";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.closeToolStripMenuItem.Text = "閉じる(&C)";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(204, 6);
            // 
            // overwriteToolStripMenuItem
            // 
            this.overwriteToolStripMenuItem.Name = "overwriteToolStripMenuItem";
            this.overwriteToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.overwriteToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.overwriteToolStripMenuItem.Text = "上書き保存(&S)";
            this.overwriteToolStripMenuItem.Click += new System.EventHandler(this.overwriteToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.saveAsToolStripMenuItem.Text = "別名で保存(&A)";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(204, 6);
            // 
            // openBackupToolStripMenuItem
            // 
            this.openBackupToolStripMenuItem.Name = "openBackupToolStripMenuItem";
            this.openBackupToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.openBackupToolStripMenuItem.Text = "バックアップデータの展開(&R)";
            this.openBackupToolStripMenuItem.Click += new System.EventHandler(this.openBackupToolStripMenuItem_Click);
            // 
            // makeBackupToolStripMenuItem
            // 
            this.makeBackupToolStripMenuItem.Name = "makeBackupToolStripMenuItem";
            this.makeBackupToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.makeBackupToolStripMenuItem.Text = "バックアップデータの作成(&B)";
            this.makeBackupToolStripMenuItem.Click += new System.EventHandler(this.makeBackupToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(204, 6);
            // 
            // importToolStripMenuItem
            // 
            this.importToolStripMenuItem.Name = "importToolStripMenuItem";
            this.importToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.importToolStripMenuItem.Text = "データ取り込み";
            this.importToolStripMenuItem.Click += new System.EventHandler(this.importToolStripMenuItem_Click);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.exportToolStripMenuItem.Text = "データ書き出し";
            this.exportToolStripMenuItem.Click += new System.EventHandler(this.exportExcelToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(204, 6);
            // 
            // RecentFoldersToolStripMenuItem
            // 
            this.RecentFoldersToolStripMenuItem.Name = "RecentFoldersToolStripMenuItem";
            this.RecentFoldersToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.RecentFoldersToolStripMenuItem.Text = "最近使ったフォルダ";
            this.RecentFoldersToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.RecentFoldersToolStripMenuItem_DropDownItemClicked);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(204, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.exitToolStripMenuItem.Text = "終了(&X)";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDown = this.editContextMenuStrip;
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.editToolStripMenuItem.Text = "編集(&E)";
            this.editToolStripMenuItem.DropDownOpening += new System.EventHandler(this.editToolStripMenuItem_DropDownOpening);
            // 
            // editContextMenuStrip
            // 
            this.editContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoToolStripMenuItem,
            this.redoToolStripMenuItem,
            this.toolStripSeparator12,
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.toolStripSeparator5,
            this.swapImageToolStripMenuItem,
            this.batchSwapImageToolStripMenuItem,
            this.toolStripMenuItem1,
            this.createSurfaceImageToolStripMenuItem,
            this.createBackImageToolStripMenuItem});
            this.editContextMenuStrip.Name = "editContextMenuStrip";
            this.editContextMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.editContextMenuStrip.ShowImageMargin = false;
            this.editContextMenuStrip.Size = new System.Drawing.Size(154, 220);
            // 
            // undoToolStripMenuItem
            // 
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.undoToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.undoToolStripMenuItem.Text = "元に戻す(&U)";
            this.undoToolStripMenuItem.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
            // 
            // redoToolStripMenuItem
            // 
            this.redoToolStripMenuItem.Name = "redoToolStripMenuItem";
            this.redoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.redoToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.redoToolStripMenuItem.Text = "繰り返し(&R)";
            this.redoToolStripMenuItem.Click += new System.EventHandler(this.redoToolStripMenuItem_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(150, 6);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.cutToolStripMenuItem.Text = "切り取り(&T)";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.copyToolStripMenuItem.Text = "コピー(&C)";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.pasteToolStripMenuItem.Text = "貼り付け(&P)";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(150, 6);
            // 
            // swapImageToolStripMenuItem
            // 
            this.swapImageToolStripMenuItem.DropDown = this.swapImageContextMenuStrip;
            this.swapImageToolStripMenuItem.Name = "swapImageToolStripMenuItem";
            this.swapImageToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.swapImageToolStripMenuItem.Text = "名刺画像の変更";
            // 
            // swapImageContextMenuStrip
            // 
            this.swapImageContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.swpFrontToolStripMenuItem,
            this.swapBackToolStripMenuItem});
            this.swapImageContextMenuStrip.Name = "helpContextMenuStrip";
            this.swapImageContextMenuStrip.OwnerItem = this.swapImageMenuItem;
            this.swapImageContextMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.swapImageContextMenuStrip.ShowImageMargin = false;
            this.swapImageContextMenuStrip.Size = new System.Drawing.Size(128, 70);
            // 
            // swpFrontToolStripMenuItem
            // 
            this.swpFrontToolStripMenuItem.Name = "swpFrontToolStripMenuItem";
            this.swpFrontToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.swpFrontToolStripMenuItem.Text = "表面";
            this.swpFrontToolStripMenuItem.Click += new System.EventHandler(this.swapImageToolStripMenuItem_Click);
            // 
            // swapBackToolStripMenuItem
            // 
            this.swapBackToolStripMenuItem.Name = "swapBackToolStripMenuItem";
            this.swapBackToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.swapBackToolStripMenuItem.Text = "裏面";
            this.swapBackToolStripMenuItem.Click += new System.EventHandler(this.swapImageToolStripMenuItem_Click);
            // 
            // batchSwapImageToolStripMenuItem
            // 
            this.batchSwapImageToolStripMenuItem.Name = "batchSwapImageToolStripMenuItem";
            this.batchSwapImageToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.batchSwapImageToolStripMenuItem.Text = "名刺画像の一括変更";
            this.batchSwapImageToolStripMenuItem.Click += new System.EventHandler(this.batchSwapImageToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(150, 6);
            // 
            // createSurfaceImageToolStripMenuItem
            // 
            this.createSurfaceImageToolStripMenuItem.DropDown = this.createSurfaceImageMenuStrip;
            this.createSurfaceImageToolStripMenuItem.Name = "createSurfaceImageToolStripMenuItem";
            this.createSurfaceImageToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.createSurfaceImageToolStripMenuItem.Text = "表面画像の作成";
            // 
            // createSurfaceImageMenuStrip
            // 
            this.createSurfaceImageMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.redToolStripMenuItem,
            this.greenToolStripMenuItem,
            this.blueToolStripMenuItem});
            this.createSurfaceImageMenuStrip.Name = "helpContextMenuStrip";
            this.createSurfaceImageMenuStrip.OwnerItem = this.createSurfaceImageMenuItem;
            this.createSurfaceImageMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.createSurfaceImageMenuStrip.ShowImageMargin = false;
            this.createSurfaceImageMenuStrip.Size = new System.Drawing.Size(58, 70);
            // 
            // redToolStripMenuItem
            // 
            this.redToolStripMenuItem.Name = "redToolStripMenuItem";
            this.redToolStripMenuItem.Size = new System.Drawing.Size(57, 22);
            this.redToolStripMenuItem.Text = "赤";
            this.redToolStripMenuItem.Click += new System.EventHandler(this.createSurfaceImageRedToolStripMenuItem_Click);
            // 
            // greenToolStripMenuItem
            // 
            this.greenToolStripMenuItem.Name = "greenToolStripMenuItem";
            this.greenToolStripMenuItem.Size = new System.Drawing.Size(57, 22);
            this.greenToolStripMenuItem.Text = "緑";
            this.greenToolStripMenuItem.Click += new System.EventHandler(this.createSurfaceImageGreenToolStripMenuItem_Click);
            // 
            // blueToolStripMenuItem
            // 
            this.blueToolStripMenuItem.Name = "blueToolStripMenuItem";
            this.blueToolStripMenuItem.Size = new System.Drawing.Size(57, 22);
            this.blueToolStripMenuItem.Text = "青";
            this.blueToolStripMenuItem.Click += new System.EventHandler(this.createSurfaceImageBlueToolStripMenuItem_Click);
            // 
            // createBackImageToolStripMenuItem
            // 
            this.createBackImageToolStripMenuItem.Name = "createBackImageToolStripMenuItem";
            this.createBackImageToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.createBackImageToolStripMenuItem.Text = "裏面画像の作成";
            this.createBackImageToolStripMenuItem.Visible = false;
            this.createBackImageToolStripMenuItem.Click += new System.EventHandler(this.createBackImageToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDown = this.helpContextMenuStrip;
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(71, 20);
            this.helpToolStripMenuItem.Text = "ヘルプ(&H)";
            // 
            // helpContextMenuStrip
            // 
            this.helpContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.versionToolStripMenuItem});
            this.helpContextMenuStrip.Name = "helpContextMenuStrip";
            this.helpContextMenuStrip.OwnerItem = this.helpToolStripMenuItem;
            this.helpContextMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.helpContextMenuStrip.ShowImageMargin = false;
            this.helpContextMenuStrip.Size = new System.Drawing.Size(148, 26);
            // 
            // versionToolStripMenuItem
            // 
            this.versionToolStripMenuItem.Name = "versionToolStripMenuItem";
            this.versionToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.versionToolStripMenuItem.Text = "バージョン情報(&A)";
            this.versionToolStripMenuItem.Click += new System.EventHandler(this.versionToolStripMenuItem_Click);
            // 
            // createSurfaceImageMenuItem
            // 
            this.createSurfaceImageMenuItem.DropDown = this.createSurfaceImageMenuStrip;
            this.createSurfaceImageMenuItem.Name = "createSurfaceImageMenuItem";
            this.createSurfaceImageMenuItem.Size = new System.Drawing.Size(153, 22);
            this.createSurfaceImageMenuItem.Text = "表面画像の作成";
            // 
            // listDataGridView
            // 
            this.listDataGridView.AllowUserToAddRows = false;
            this.listDataGridView.AllowUserToDeleteRows = false;
            this.listDataGridView.AllowUserToResizeRows = false;
            this.listDataGridView.AutoGenerateColumns = false;
            this.listDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listDataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.listDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.listDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.checkedColumn,
            this.starMarkColumn,
            this.companyNameColumn,
            this.companyNameKanaColumn,
            this.nameColumn,
            this.nameKanaColumn,
            this.bookingDateColumn,
            this.memoColumn,
            this.bookmarkColumn,
            this.warehouseMarkColumn,
            this.myListColumn,
            this.backImageMarkColumn,
            this.viewHistoryDateColumn,
            this.visibleColumn,
            this.isDeletedColumn,
            this.boundItemColumn,
            this.numberColumn});
            this.listDataGridView.DataSource = this.nameCardDataBindingSource;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.listDataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.listDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.listDataGridView.Location = new System.Drawing.Point(0, 0);
            this.listDataGridView.Name = "listDataGridView";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.listDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.listDataGridView.RowHeadersWidth = 60;
            this.listDataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.listDataGridView.RowTemplate.Height = 21;
            this.listDataGridView.ShowCellErrors = false;
            this.listDataGridView.ShowEditingIcon = false;
            this.listDataGridView.ShowRowErrors = false;
            this.listDataGridView.Size = new System.Drawing.Size(1012, 326);
            this.listDataGridView.TabIndex = 0;
            this.listDataGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.listDataGridView_CellMouseClick);
            this.listDataGridView.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.listDataGridView_CellBeginEdit);
            this.listDataGridView.Enter += new System.EventHandler(this.DataGridView_EnterLeave);
            this.listDataGridView.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.listDataGridView_RowEnter);
            this.listDataGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.listDataGridView_ColumnHeaderMouseClick);
            this.listDataGridView.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.listDataGridView_RowPrePaint);
            this.listDataGridView.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.listDataGridView_CellMouseMove);
            this.listDataGridView.Leave += new System.EventHandler(this.DataGridView_EnterLeave);
            this.listDataGridView.CellContextMenuStripNeeded += new System.Windows.Forms.DataGridViewCellContextMenuStripNeededEventHandler(this.DataGridView_CellContextMenuStripNeeded);
            this.listDataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.listDataGridView_CellFormatting);
            this.listDataGridView.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.listDataGridView_RowLeave);
            this.listDataGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.listDataGridView_CellValidating);
            this.listDataGridView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.listDataGridView_CellPainting);
            this.listDataGridView.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.listDataGridView_CellMouseDoubleClick);
            this.listDataGridView.RowContextMenuStripNeeded += new System.Windows.Forms.DataGridViewRowContextMenuStripNeededEventHandler(this.DataGridView_RowContextMenuStripNeeded);
            this.listDataGridView.CurrentCellChanged += new System.EventHandler(this.listDataGridView_CurrentCellChanged);
            this.listDataGridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.listDataGridView_CurrentCellDirtyStateChanged);
            this.listDataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.listDataGridView_DataError);
            this.listDataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listDataGridView_KeyDown);
            this.listDataGridView.SelectionChanged += new System.EventHandler(this.listDataGridView_SelectionChanged);
            // 
            // checkedColumn
            // 
            this.checkedColumn.DataPropertyName = "Checked";
            this.checkedColumn.HeaderText = "";
            this.checkedColumn.Name = "checkedColumn";
            this.checkedColumn.ReadOnly = true;
            this.checkedColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.checkedColumn.Width = 24;
            // 
            // starMarkColumn
            // 
            this.starMarkColumn.DataPropertyName = "StarMark";
            this.starMarkColumn.HeaderText = "　";
            this.starMarkColumn.Name = "starMarkColumn";
            this.starMarkColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.starMarkColumn.Width = 40;
            // 
            // companyNameColumn
            // 
            this.companyNameColumn.AcceptKeys = LansaNo.AldaVik.Forms.Controls.AcceptKeys.Pitrec;
            this.companyNameColumn.DataPropertyName = "CompanyName";
            this.companyNameColumn.HeaderText = "会社名";
            this.companyNameColumn.Name = "companyNameColumn";
            this.companyNameColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.companyNameColumn.ShiftJisMaxLength = 48;
            // 
            // companyNameKanaColumn
            // 
            this.companyNameKanaColumn.AcceptKeys = LansaNo.AldaVik.Forms.Controls.AcceptKeys.PitrecKana;
            this.companyNameKanaColumn.DataPropertyName = "CompanyNameKana";
            this.companyNameKanaColumn.HeaderText = "読み";
            this.companyNameKanaColumn.Name = "companyNameKanaColumn";
            this.companyNameKanaColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.companyNameKanaColumn.ShiftJisMaxLength = 48;
            this.companyNameKanaColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // nameColumn
            // 
            this.nameColumn.AcceptKeys = LansaNo.AldaVik.Forms.Controls.AcceptKeys.Pitrec;
            this.nameColumn.DataPropertyName = "Name";
            this.nameColumn.HeaderText = "氏名";
            this.nameColumn.Name = "nameColumn";
            this.nameColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.nameColumn.ShiftJisMaxLength = 48;
            // 
            // nameKanaColumn
            // 
            this.nameKanaColumn.AcceptKeys = LansaNo.AldaVik.Forms.Controls.AcceptKeys.PitrecKana;
            this.nameKanaColumn.DataPropertyName = "NameKana";
            this.nameKanaColumn.HeaderText = "読み";
            this.nameKanaColumn.Name = "nameKanaColumn";
            this.nameKanaColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.nameKanaColumn.ShiftJisMaxLength = 48;
            this.nameKanaColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // bookingDateColumn
            // 
            this.bookingDateColumn.DataPropertyName = "BookingDate";
            dataGridViewCellStyle4.Format = "yyyy年MM月dd日　HH：mm：ss";
            this.bookingDateColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.bookingDateColumn.HeaderText = "登録日";
            this.bookingDateColumn.MaxDate = new System.DateTime(2050, 12, 31, 23, 59, 59, 0);
            this.bookingDateColumn.MinDate = new System.DateTime(1975, 1, 1, 0, 0, 0, 0);
            this.bookingDateColumn.Name = "bookingDateColumn";
            this.bookingDateColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.bookingDateColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // memoColumn
            // 
            this.memoColumn.AcceptKeys = LansaNo.AldaVik.Forms.Controls.AcceptKeys.Pitrec;
            this.memoColumn.DataPropertyName = "Memo";
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.memoColumn.DefaultCellStyle = dataGridViewCellStyle5;
            this.memoColumn.DisplayLineCount = 8;
            this.memoColumn.HeaderText = "メモ";
            this.memoColumn.Name = "memoColumn";
            this.memoColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.memoColumn.ShiftJisMaxLength = 400;
            this.memoColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.memoColumn.Width = 200;
            // 
            // bookmarkColumn
            // 
            this.bookmarkColumn.DataPropertyName = "Bookmark";
            this.bookmarkColumn.HeaderText = "しおり";
            this.bookmarkColumn.Name = "bookmarkColumn";
            this.bookmarkColumn.ReadOnly = true;
            this.bookmarkColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // warehouseMarkColumn
            // 
            this.warehouseMarkColumn.DataPropertyName = "WarehouseMark";
            this.warehouseMarkColumn.HeaderText = "倉庫設定";
            this.warehouseMarkColumn.Name = "warehouseMarkColumn";
            this.warehouseMarkColumn.ReadOnly = true;
            this.warehouseMarkColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // myListColumn
            // 
            this.myListColumn.DataPropertyName = "MyList";
            this.myListColumn.HeaderText = "マイリスト";
            this.myListColumn.Name = "myListColumn";
            this.myListColumn.ReadOnly = true;
            this.myListColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // backImageMarkColumn
            // 
            this.backImageMarkColumn.DataPropertyName = "BackImageMark";
            this.backImageMarkColumn.HeaderText = "裏面";
            this.backImageMarkColumn.Name = "backImageMarkColumn";
            this.backImageMarkColumn.ReadOnly = true;
            this.backImageMarkColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // viewHistoryDateColumn
            // 
            this.viewHistoryDateColumn.DataPropertyName = "ViewHistoryDate";
            dataGridViewCellStyle6.Format = "yyyy年MM月dd日　HH：mm：ss";
            this.viewHistoryDateColumn.DefaultCellStyle = dataGridViewCellStyle6;
            this.viewHistoryDateColumn.HeaderText = "閲覧履歴";
            this.viewHistoryDateColumn.Name = "viewHistoryDateColumn";
            this.viewHistoryDateColumn.ReadOnly = true;
            this.viewHistoryDateColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // visibleColumn
            // 
            this.visibleColumn.DataPropertyName = "Visible";
            this.visibleColumn.HeaderText = "表示フラグ";
            this.visibleColumn.Name = "visibleColumn";
            this.visibleColumn.ReadOnly = true;
            this.visibleColumn.Visible = false;
            // 
            // isDeletedColumn
            // 
            this.isDeletedColumn.DataPropertyName = "IsDeleted";
            this.isDeletedColumn.HeaderText = "削除フラグ";
            this.isDeletedColumn.Name = "isDeletedColumn";
            this.isDeletedColumn.ReadOnly = true;
            this.isDeletedColumn.Visible = false;
            // 
            // boundItemColumn
            // 
            this.boundItemColumn.DataPropertyName = "BoundItem";
            this.boundItemColumn.HeaderText = "バインドデータ";
            this.boundItemColumn.Name = "boundItemColumn";
            this.boundItemColumn.ReadOnly = true;
            this.boundItemColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.boundItemColumn.Visible = false;
            // 
            // numberColumn
            // 
            this.numberColumn.DataPropertyName = "Number";
            this.numberColumn.HeaderText = "Number";
            this.numberColumn.Name = "numberColumn";
            this.numberColumn.Visible = false;
            // 
            // nameCardDataBindingSource
            // 
            this.nameCardDataBindingSource.DataSource = this.nameCardDataView;
            this.nameCardDataBindingSource.CurrentChanged += new System.EventHandler(this.nameCardDataBindingSource_CurrentChanged);
            // 
            // nameCardDataView
            // 
            this.nameCardDataView.RowFilter = "(Visible = True) AND (IsDeleted = False)";
            this.nameCardDataView.Sort = "Number";
            // 
            // mainSplitContainer
            // 
            this.mainSplitContainer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.mainSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainSplitContainer.Location = new System.Drawing.Point(0, 50);
            this.mainSplitContainer.Margin = new System.Windows.Forms.Padding(0);
            this.mainSplitContainer.Name = "mainSplitContainer";
            this.mainSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // mainSplitContainer.Panel1
            // 
            this.mainSplitContainer.Panel1.Controls.Add(this.listDataGridView);
            this.mainSplitContainer.Panel1MinSize = 0;
            // 
            // mainSplitContainer.Panel2
            // 
            this.mainSplitContainer.Panel2.Controls.Add(this.bottomCenterPanel);
            this.mainSplitContainer.Panel2.Controls.Add(this.bottomRightPanel);
            this.mainSplitContainer.Panel2.Controls.Add(this.bottomLeftPanel);
            this.mainSplitContainer.Panel2MinSize = 120;
            this.mainSplitContainer.Size = new System.Drawing.Size(1016, 681);
            this.mainSplitContainer.SplitterDistance = 330;
            this.mainSplitContainer.TabIndex = 2;
            this.mainSplitContainer.TabStop = false;
            // 
            // bottomCenterPanel
            // 
            this.bottomCenterPanel.Controls.Add(this.bottomCenterSplitContainer);
            this.bottomCenterPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bottomCenterPanel.Location = new System.Drawing.Point(40, 0);
            this.bottomCenterPanel.Name = "bottomCenterPanel";
            this.bottomCenterPanel.Size = new System.Drawing.Size(932, 343);
            this.bottomCenterPanel.TabIndex = 2;
            // 
            // bottomCenterSplitContainer
            // 
            this.bottomCenterSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bottomCenterSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.bottomCenterSplitContainer.Name = "bottomCenterSplitContainer";
            // 
            // bottomCenterSplitContainer.Panel1
            // 
            this.bottomCenterSplitContainer.Panel1.Controls.Add(this.imageViewPanel);
            this.bottomCenterSplitContainer.Panel1.Padding = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.bottomCenterSplitContainer.Panel1MinSize = 100;
            // 
            // bottomCenterSplitContainer.Panel2
            // 
            this.bottomCenterSplitContainer.Panel2.Controls.Add(this.borderLinePanel);
            this.bottomCenterSplitContainer.Panel2.Padding = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.bottomCenterSplitContainer.Panel2MinSize = 100;
            this.bottomCenterSplitContainer.Size = new System.Drawing.Size(932, 343);
            this.bottomCenterSplitContainer.SplitterDistance = 437;
            this.bottomCenterSplitContainer.TabIndex = 0;
            this.bottomCenterSplitContainer.TabStop = false;
            // 
            // imageViewPanel
            // 
            this.imageViewPanel.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.imageViewPanel.Controls.Add(this.imageCenterPanel);
            this.imageViewPanel.Controls.Add(this.imageTopToolStrip);
            this.imageViewPanel.Controls.Add(this.imageBottomToolStrip);
            this.imageViewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageViewPanel.Location = new System.Drawing.Point(0, 10);
            this.imageViewPanel.Name = "imageViewPanel";
            this.imageViewPanel.Padding = new System.Windows.Forms.Padding(1);
            this.imageViewPanel.Size = new System.Drawing.Size(437, 323);
            this.imageViewPanel.TabIndex = 2;
            // 
            // imageCenterPanel
            // 
            this.imageCenterPanel.Controls.Add(this.borderLineLabel);
            this.imageCenterPanel.Controls.Add(this.centerImageViewPanel);
            this.imageCenterPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageCenterPanel.Location = new System.Drawing.Point(1, 26);
            this.imageCenterPanel.Name = "imageCenterPanel";
            this.imageCenterPanel.Size = new System.Drawing.Size(435, 271);
            this.imageCenterPanel.TabIndex = 2;
            // 
            // borderLineLabel
            // 
            this.borderLineLabel.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.borderLineLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.borderLineLabel.Location = new System.Drawing.Point(0, 270);
            this.borderLineLabel.Name = "borderLineLabel";
            this.borderLineLabel.Size = new System.Drawing.Size(435, 1);
            this.borderLineLabel.TabIndex = 1;
            // 
            // centerImageViewPanel
            // 
            this.centerImageViewPanel.AutoScroll = true;
            this.centerImageViewPanel.AutoScrollMargin = new System.Drawing.Size(5, 5);
            this.centerImageViewPanel.BackColor = System.Drawing.SystemColors.Window;
            this.centerImageViewPanel.Controls.Add(this.cardImagePictureBox);
            this.centerImageViewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.centerImageViewPanel.Location = new System.Drawing.Point(0, 0);
            this.centerImageViewPanel.Name = "centerImageViewPanel";
            this.centerImageViewPanel.Padding = new System.Windows.Forms.Padding(10);
            this.centerImageViewPanel.Size = new System.Drawing.Size(435, 271);
            this.centerImageViewPanel.TabIndex = 0;
            this.centerImageViewPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.centerImageViewPanel_Paint);
            this.centerImageViewPanel.Click += new System.EventHandler(this.centerImageViewPanel_Click);
            this.centerImageViewPanel.Resize += new System.EventHandler(this.centerImageViewPanel_Resize);
            // 
            // cardImagePictureBox
            // 
            this.cardImagePictureBox.ContextMenuStrip = this.cardImageContextMenuStrip;
            this.cardImagePictureBox.Image = global::LansaNo.AldaVik.Properties.Resources.noimage;
            this.cardImagePictureBox.Location = new System.Drawing.Point(35, 20);
            this.cardImagePictureBox.Name = "cardImagePictureBox";
            this.cardImagePictureBox.Size = new System.Drawing.Size(364, 220);
            this.cardImagePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.cardImagePictureBox.TabIndex = 0;
            this.cardImagePictureBox.TabStop = false;
            this.cardImagePictureBox.Click += new System.EventHandler(this.cardImagePictureBox_Click);
            this.cardImagePictureBox.Resize += new System.EventHandler(this.cardImagePictureBox_Resize);
            this.cardImagePictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cardImagePictureBox_MouseDown);
            // 
            // cardImageContextMenuStrip
            // 
            this.cardImageContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.swapImageMenuItem,
            this.batchSwapImageMenuItem,
            this.toolStripMenuItem3,
            this.createSurfaceImageMenuItem,
            this.createBackImageMenuItem});
            this.cardImageContextMenuStrip.Name = "cardImageContextMenuStrip";
            this.cardImageContextMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.cardImageContextMenuStrip.ShowImageMargin = false;
            this.cardImageContextMenuStrip.Size = new System.Drawing.Size(154, 120);
            // 
            // swapImageMenuItem
            // 
            this.swapImageMenuItem.DropDown = this.swapImageContextMenuStrip;
            this.swapImageMenuItem.Name = "swapImageMenuItem";
            this.swapImageMenuItem.Size = new System.Drawing.Size(153, 22);
            this.swapImageMenuItem.Text = "名刺画像の変更";
            // 
            // batchSwapImageMenuItem
            // 
            this.batchSwapImageMenuItem.Name = "batchSwapImageMenuItem";
            this.batchSwapImageMenuItem.Size = new System.Drawing.Size(153, 22);
            this.batchSwapImageMenuItem.Text = "名刺画像の一括変更";
            this.batchSwapImageMenuItem.Click += new System.EventHandler(this.batchSwapImageToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(150, 6);
            // 
            // createBackImageMenuItem
            // 
            this.createBackImageMenuItem.Name = "createBackImageMenuItem";
            this.createBackImageMenuItem.Size = new System.Drawing.Size(153, 22);
            this.createBackImageMenuItem.Text = "裏面画像の作成";
            this.createBackImageMenuItem.Visible = false;
            this.createBackImageMenuItem.Click += new System.EventHandler(this.createBackImageToolStripMenuItem_Click);
            // 
            // imageTopToolStrip
            // 
            this.imageTopToolStrip.AllowMerge = false;
            this.imageTopToolStrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(242)))), ((int)(((byte)(248)))));
            this.imageTopToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.imageTopToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.numberToolStripLabel});
            this.imageTopToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.imageTopToolStrip.Location = new System.Drawing.Point(1, 1);
            this.imageTopToolStrip.Name = "imageTopToolStrip";
            this.imageTopToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.imageTopToolStrip.Size = new System.Drawing.Size(435, 25);
            this.imageTopToolStrip.TabIndex = 0;
            // 
            // numberToolStripLabel
            // 
            this.numberToolStripLabel.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.numberToolStripLabel.Name = "numberToolStripLabel";
            this.numberToolStripLabel.Size = new System.Drawing.Size(47, 22);
            this.numberToolStripLabel.Text = "No.----";
            // 
            // imageBottomToolStrip
            // 
            this.imageBottomToolStrip.AllowMerge = false;
            this.imageBottomToolStrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(242)))), ((int)(((byte)(248)))));
            this.imageBottomToolStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.imageBottomToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.imageBottomToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.changeViewSideToolStripButton,
            this.zoomRateToolStripDropDownButton,
            this.zoomRateToolStripLabel,
            this.zoomToolStripButton});
            this.imageBottomToolStrip.Location = new System.Drawing.Point(1, 297);
            this.imageBottomToolStrip.Name = "imageBottomToolStrip";
            this.imageBottomToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.imageBottomToolStrip.Size = new System.Drawing.Size(435, 25);
            this.imageBottomToolStrip.TabIndex = 1;
            this.imageBottomToolStrip.Text = "toolStrip1";
            // 
            // changeViewSideToolStripButton
            // 
            this.changeViewSideToolStripButton.AutoToolTip = false;
            this.changeViewSideToolStripButton.Image = global::LansaNo.AldaVik.Properties.Resources.backImageViewButton;
            this.changeViewSideToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.changeViewSideToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.changeViewSideToolStripButton.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.changeViewSideToolStripButton.Name = "changeViewSideToolStripButton";
            this.changeViewSideToolStripButton.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.changeViewSideToolStripButton.Size = new System.Drawing.Size(77, 22);
            this.changeViewSideToolStripButton.Text = " 裏面表示";
            this.changeViewSideToolStripButton.CheckedChanged += new System.EventHandler(this.changeViewSideToolStripButton_CheckedChanged);
            this.changeViewSideToolStripButton.Paint += new System.Windows.Forms.PaintEventHandler(this.ToolStripButton_Paint);
            this.changeViewSideToolStripButton.Click += new System.EventHandler(this.changeViewSideToolStripButton_Click);
            // 
            // zoomRateToolStripDropDownButton
            // 
            this.zoomRateToolStripDropDownButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.zoomRateToolStripDropDownButton.AutoToolTip = false;
            this.zoomRateToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.zoomRateToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zoomRatePlusToolStripMenuItem,
            this.zoomRateMinusToolStripMenuItem,
            this.toolStripSeparator4,
            this.zoomRate200ToolStripMenuItem,
            this.zoomRate150ToolStripMenuItem,
            this.zoomRate100ToolStripMenuItem,
            this.zoomRate50ToolStripMenuItem,
            this.zoomRate25ToolStripMenuItem});
            this.zoomRateToolStripDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("zoomRateToolStripDropDownButton.Image")));
            this.zoomRateToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zoomRateToolStripDropDownButton.Name = "zoomRateToolStripDropDownButton";
            this.zoomRateToolStripDropDownButton.Size = new System.Drawing.Size(42, 22);
            this.zoomRateToolStripDropDownButton.Text = "100%";
            // 
            // zoomRatePlusToolStripMenuItem
            // 
            this.zoomRatePlusToolStripMenuItem.Name = "zoomRatePlusToolStripMenuItem";
            this.zoomRatePlusToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl +";
            this.zoomRatePlusToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.zoomRatePlusToolStripMenuItem.Text = "拡大";
            this.zoomRatePlusToolStripMenuItem.Click += new System.EventHandler(this.zoomRatePlusToolStripMenuItem_Click);
            // 
            // zoomRateMinusToolStripMenuItem
            // 
            this.zoomRateMinusToolStripMenuItem.Name = "zoomRateMinusToolStripMenuItem";
            this.zoomRateMinusToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl -";
            this.zoomRateMinusToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.zoomRateMinusToolStripMenuItem.Text = "縮小";
            this.zoomRateMinusToolStripMenuItem.Click += new System.EventHandler(this.zoomRateMinusToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(132, 6);
            // 
            // zoomRate200ToolStripMenuItem
            // 
            this.zoomRate200ToolStripMenuItem.Name = "zoomRate200ToolStripMenuItem";
            this.zoomRate200ToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.zoomRate200ToolStripMenuItem.Text = "200%";
            this.zoomRate200ToolStripMenuItem.CheckedChanged += new System.EventHandler(this.zoomRateToolStripMenuItem_CheckedChanged);
            this.zoomRate200ToolStripMenuItem.Click += new System.EventHandler(this.zoomRateToolStripMenuItem_Click);
            // 
            // zoomRate150ToolStripMenuItem
            // 
            this.zoomRate150ToolStripMenuItem.Name = "zoomRate150ToolStripMenuItem";
            this.zoomRate150ToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.zoomRate150ToolStripMenuItem.Text = "150%";
            this.zoomRate150ToolStripMenuItem.CheckedChanged += new System.EventHandler(this.zoomRateToolStripMenuItem_CheckedChanged);
            this.zoomRate150ToolStripMenuItem.Click += new System.EventHandler(this.zoomRateToolStripMenuItem_Click);
            // 
            // zoomRate100ToolStripMenuItem
            // 
            this.zoomRate100ToolStripMenuItem.Checked = true;
            this.zoomRate100ToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.zoomRate100ToolStripMenuItem.Name = "zoomRate100ToolStripMenuItem";
            this.zoomRate100ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D0)));
            this.zoomRate100ToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.zoomRate100ToolStripMenuItem.Text = "100%";
            this.zoomRate100ToolStripMenuItem.CheckedChanged += new System.EventHandler(this.zoomRateToolStripMenuItem_CheckedChanged);
            this.zoomRate100ToolStripMenuItem.Click += new System.EventHandler(this.zoomRateToolStripMenuItem_Click);
            // 
            // zoomRate50ToolStripMenuItem
            // 
            this.zoomRate50ToolStripMenuItem.Name = "zoomRate50ToolStripMenuItem";
            this.zoomRate50ToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.zoomRate50ToolStripMenuItem.Text = " 50%";
            this.zoomRate50ToolStripMenuItem.CheckedChanged += new System.EventHandler(this.zoomRateToolStripMenuItem_CheckedChanged);
            this.zoomRate50ToolStripMenuItem.Click += new System.EventHandler(this.zoomRateToolStripMenuItem_Click);
            // 
            // zoomRate25ToolStripMenuItem
            // 
            this.zoomRate25ToolStripMenuItem.Name = "zoomRate25ToolStripMenuItem";
            this.zoomRate25ToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.zoomRate25ToolStripMenuItem.Text = " 25%";
            this.zoomRate25ToolStripMenuItem.CheckedChanged += new System.EventHandler(this.zoomRateToolStripMenuItem_CheckedChanged);
            this.zoomRate25ToolStripMenuItem.Click += new System.EventHandler(this.zoomRateToolStripMenuItem_Click);
            // 
            // zoomRateToolStripLabel
            // 
            this.zoomRateToolStripLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.zoomRateToolStripLabel.Name = "zoomRateToolStripLabel";
            this.zoomRateToolStripLabel.Size = new System.Drawing.Size(53, 22);
            this.zoomRateToolStripLabel.Text = "拡大率：";
            // 
            // zoomToolStripButton
            // 
            this.zoomToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.zoomToolStripButton.CheckOnClick = true;
            this.zoomToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoomToolStripButton.Image = global::LansaNo.AldaVik.Properties.Resources.extensionImage;
            this.zoomToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.zoomToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zoomToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            this.zoomToolStripButton.Name = "zoomToolStripButton";
            this.zoomToolStripButton.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.zoomToolStripButton.Size = new System.Drawing.Size(24, 22);
            this.zoomToolStripButton.ToolTipText = "選択箇所を拡大";
            this.zoomToolStripButton.CheckedChanged += new System.EventHandler(this.zoomToolStripButton_CheckedChanged);
            this.zoomToolStripButton.Paint += new System.Windows.Forms.PaintEventHandler(this.ToolStripButton_Paint);
            // 
            // borderLinePanel
            // 
            this.borderLinePanel.Controls.Add(this.personalDataGridView);
            this.borderLinePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.borderLinePanel.Location = new System.Drawing.Point(0, 10);
            this.borderLinePanel.Name = "borderLinePanel";
            this.borderLinePanel.Size = new System.Drawing.Size(491, 323);
            this.borderLinePanel.TabIndex = 3;
            // 
            // personalDataGridView
            // 
            this.personalDataGridView.AllowUserToAddRows = false;
            this.personalDataGridView.AllowUserToDeleteRows = false;
            this.personalDataGridView.AllowUserToResizeColumns = false;
            this.personalDataGridView.AllowUserToResizeRows = false;
            this.personalDataGridView.AutoGenerateColumns = false;
            this.personalDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.personalDataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.personalDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.personalDataGridView.ColumnHeadersVisible = false;
            this.personalDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.personalValueColumn,
            this.personalHeaderTextColumn,
            this.personalColumnNameColumn,
            this.personalBoundDataColumn});
            this.personalDataGridView.DataSource = this.personalNameCardDataBindingSource;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.personalDataGridView.DefaultCellStyle = dataGridViewCellStyle8;
            this.personalDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.personalDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.personalDataGridView.Location = new System.Drawing.Point(0, 0);
            this.personalDataGridView.Name = "personalDataGridView";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.personalDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.personalDataGridView.RowHeadersWidth = 100;
            this.personalDataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.personalDataGridView.RowTemplate.Height = 21;
            this.personalDataGridView.ShowCellErrors = false;
            this.personalDataGridView.ShowEditingIcon = false;
            this.personalDataGridView.ShowRowErrors = false;
            this.personalDataGridView.Size = new System.Drawing.Size(491, 323);
            this.personalDataGridView.TabIndex = 0;
            this.personalDataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.personalDataGridView_CellValueChanged);
            this.personalDataGridView.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.personalDataGridView_CellBeginEdit);
            this.personalDataGridView.Enter += new System.EventHandler(this.DataGridView_EnterLeave);
            this.personalDataGridView.Leave += new System.EventHandler(this.DataGridView_EnterLeave);
            this.personalDataGridView.CellContextMenuStripNeeded += new System.Windows.Forms.DataGridViewCellContextMenuStripNeededEventHandler(this.DataGridView_CellContextMenuStripNeeded);
            this.personalDataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.personalDataGridView_CellFormatting);
            this.personalDataGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.personalDataGridView_CellValidating);
            this.personalDataGridView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.personalDataGridView_CellPainting);
            this.personalDataGridView.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.personalDataGridView_CellMouseDoubleClick);
            this.personalDataGridView.RowContextMenuStripNeeded += new System.Windows.Forms.DataGridViewRowContextMenuStripNeededEventHandler(this.DataGridView_RowContextMenuStripNeeded);
            this.personalDataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.personalDataGridView_DataError);
            this.personalDataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.personalDataGridView_KeyDown);
            this.personalDataGridView.SelectionChanged += new System.EventHandler(this.personalDataGridView_SelectionChanged);
            // 
            // personalValueColumn
            // 
            this.personalValueColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.personalValueColumn.DataPropertyName = "Value";
            this.personalValueColumn.HeaderText = "";
            this.personalValueColumn.Name = "personalValueColumn";
            // 
            // personalHeaderTextColumn
            // 
            this.personalHeaderTextColumn.DataPropertyName = "HeaderText";
            this.personalHeaderTextColumn.HeaderText = "HeaderText";
            this.personalHeaderTextColumn.Name = "personalHeaderTextColumn";
            this.personalHeaderTextColumn.Visible = false;
            // 
            // personalColumnNameColumn
            // 
            this.personalColumnNameColumn.DataPropertyName = "ColumnName";
            this.personalColumnNameColumn.HeaderText = "ColumnName";
            this.personalColumnNameColumn.Name = "personalColumnNameColumn";
            this.personalColumnNameColumn.Visible = false;
            // 
            // personalBoundDataColumn
            // 
            this.personalBoundDataColumn.DataPropertyName = "BoundData";
            this.personalBoundDataColumn.HeaderText = "BoundData";
            this.personalBoundDataColumn.Name = "personalBoundDataColumn";
            this.personalBoundDataColumn.Visible = false;
            // 
            // personalNameCardDataBindingSource
            // 
            this.personalNameCardDataBindingSource.DataSource = typeof(Data.PersonalNameCardData);
            // 
            // bottomRightPanel
            // 
            this.bottomRightPanel.Controls.Add(this.nextNameCardButton);
            this.bottomRightPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.bottomRightPanel.Location = new System.Drawing.Point(972, 0);
            this.bottomRightPanel.Name = "bottomRightPanel";
            this.bottomRightPanel.Size = new System.Drawing.Size(40, 343);
            this.bottomRightPanel.TabIndex = 1;
            // 
            // nextNameCardButton
            // 
            this.nextNameCardButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.nextNameCardButton.Image = global::LansaNo.AldaVik.Properties.Resources.nextCardButton;
            this.nextNameCardButton.Location = new System.Drawing.Point(5, 121);
            this.nextNameCardButton.Name = "nextNameCardButton";
            this.nextNameCardButton.Size = new System.Drawing.Size(30, 100);
            this.nextNameCardButton.TabIndex = 0;
            this.toolTip.SetToolTip(this.nextNameCardButton, "次の名刺を表示");
            this.nextNameCardButton.UseVisualStyleBackColor = true;
            this.nextNameCardButton.Click += new System.EventHandler(this.nextNameCardButton_Click);
            this.nextNameCardButton.Leave += new System.EventHandler(this.previousNameCardButton_Leave);
            this.nextNameCardButton.Enter += new System.EventHandler(this.moveButton_Enter);
            // 
            // bottomLeftPanel
            // 
            this.bottomLeftPanel.Controls.Add(this.previousNameCardButton);
            this.bottomLeftPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.bottomLeftPanel.Location = new System.Drawing.Point(0, 0);
            this.bottomLeftPanel.Name = "bottomLeftPanel";
            this.bottomLeftPanel.Size = new System.Drawing.Size(40, 343);
            this.bottomLeftPanel.TabIndex = 0;
            // 
            // previousNameCardButton
            // 
            this.previousNameCardButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.previousNameCardButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.previousNameCardButton.Image = global::LansaNo.AldaVik.Properties.Resources.previousCardButton;
            this.previousNameCardButton.Location = new System.Drawing.Point(5, 121);
            this.previousNameCardButton.Name = "previousNameCardButton";
            this.previousNameCardButton.Size = new System.Drawing.Size(30, 100);
            this.previousNameCardButton.TabIndex = 0;
            this.toolTip.SetToolTip(this.previousNameCardButton, "前の名刺を表示");
            this.previousNameCardButton.UseVisualStyleBackColor = true;
            this.previousNameCardButton.Click += new System.EventHandler(this.previousNameCardButton_Click);
            this.previousNameCardButton.Leave += new System.EventHandler(this.previousNameCardButton_Leave);
            this.previousNameCardButton.Enter += new System.EventHandler(this.moveButton_Enter);
            // 
            // toolStrip
            // 
            this.toolStrip.AllowMerge = false;
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoToolStripButton,
            this.redoToolStripButton,
            this.toolStripSeparator1,
            this.filterBookmarkToolStripButton,
            this.clearBookmarkToolStripButton,
            this.filterMyListToolStripButton,
            this.clearMyListToolStripButton,
            this.filterStarToolStripButton,
            this.toolStripSeparator2,
            this.searchToolStripDropDownButton,
            this.searchKeywordToolStripTextBox,
            this.searchNextToolStripButton,
            this.searchPrevToolStripButton,
            this.toolStripSeparator3,
            this.nameCardNumberCaptionToolStripLabel,
            this.nameCardNumberToolStripLabel,
            this.serialNumberCaptionToolStripLabel,
            this.serialNumberToolStripLabel});
            this.toolStrip.Location = new System.Drawing.Point(0, 24);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip.Size = new System.Drawing.Size(1016, 26);
            this.toolStrip.TabIndex = 1;
            // 
            // undoToolStripButton
            // 
            this.undoToolStripButton.AutoSize = false;
            this.undoToolStripButton.Image = global::LansaNo.AldaVik.Properties.Resources.undoButton;
            this.undoToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.undoToolStripButton.Margin = new System.Windows.Forms.Padding(10, 1, 0, 3);
            this.undoToolStripButton.Name = "undoToolStripButton";
            this.undoToolStripButton.Size = new System.Drawing.Size(30, 22);
            this.undoToolStripButton.ToolTipText = "元に戻す";
            this.undoToolStripButton.Paint += new System.Windows.Forms.PaintEventHandler(this.ToolStripButton_Paint);
            this.undoToolStripButton.Click += new System.EventHandler(this.undoToolStripButton_Click);
            // 
            // redoToolStripButton
            // 
            this.redoToolStripButton.AutoSize = false;
            this.redoToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.redoToolStripButton.Image = global::LansaNo.AldaVik.Properties.Resources.redoButton;
            this.redoToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.redoToolStripButton.Margin = new System.Windows.Forms.Padding(5, 1, 0, 3);
            this.redoToolStripButton.Name = "redoToolStripButton";
            this.redoToolStripButton.Size = new System.Drawing.Size(30, 22);
            this.redoToolStripButton.ToolTipText = "繰り返し";
            this.redoToolStripButton.Paint += new System.Windows.Forms.PaintEventHandler(this.ToolStripButton_Paint);
            this.redoToolStripButton.Click += new System.EventHandler(this.redoToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 26);
            // 
            // filterBookmarkToolStripButton
            // 
            this.filterBookmarkToolStripButton.AutoToolTip = false;
            this.filterBookmarkToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.filterBookmarkToolStripButton.Margin = new System.Windows.Forms.Padding(5, 1, 0, 3);
            this.filterBookmarkToolStripButton.Name = "filterBookmarkToolStripButton";
            this.filterBookmarkToolStripButton.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.filterBookmarkToolStripButton.Size = new System.Drawing.Size(109, 22);
            this.filterBookmarkToolStripButton.Text = "しおりで絞り込み";
            this.filterBookmarkToolStripButton.Paint += new System.Windows.Forms.PaintEventHandler(this.ToolStripLeftButton_Paint);
            this.filterBookmarkToolStripButton.Click += new System.EventHandler(this.filterBookmarkToolStripButton_Click);
            // 
            // clearBookmarkToolStripButton
            // 
            this.clearBookmarkToolStripButton.AutoToolTip = false;
            this.clearBookmarkToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.clearBookmarkToolStripButton.Enabled = false;
            this.clearBookmarkToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 3);
            this.clearBookmarkToolStripButton.Name = "clearBookmarkToolStripButton";
            this.clearBookmarkToolStripButton.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.clearBookmarkToolStripButton.Size = new System.Drawing.Size(49, 22);
            this.clearBookmarkToolStripButton.Text = "クリア";
            this.clearBookmarkToolStripButton.Paint += new System.Windows.Forms.PaintEventHandler(this.ToolStripRightButton_Paint);
            this.clearBookmarkToolStripButton.Click += new System.EventHandler(this.clearBookmarkToolStripButton_Click);
            // 
            // filterMyListToolStripButton
            // 
            this.filterMyListToolStripButton.AutoToolTip = false;
            this.filterMyListToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.filterMyListToolStripButton.Margin = new System.Windows.Forms.Padding(5, 1, 0, 3);
            this.filterMyListToolStripButton.Name = "filterMyListToolStripButton";
            this.filterMyListToolStripButton.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.filterMyListToolStripButton.Size = new System.Drawing.Size(97, 22);
            this.filterMyListToolStripButton.Text = "マイリスト表示";
            this.filterMyListToolStripButton.Paint += new System.Windows.Forms.PaintEventHandler(this.ToolStripLeftButton_Paint);
            this.filterMyListToolStripButton.Click += new System.EventHandler(this.filterMyListToolStripButton_Click);
            // 
            // clearMyListToolStripButton
            // 
            this.clearMyListToolStripButton.AutoToolTip = false;
            this.clearMyListToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.clearMyListToolStripButton.Enabled = false;
            this.clearMyListToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 3);
            this.clearMyListToolStripButton.Name = "clearMyListToolStripButton";
            this.clearMyListToolStripButton.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.clearMyListToolStripButton.Size = new System.Drawing.Size(49, 22);
            this.clearMyListToolStripButton.Text = "クリア";
            this.clearMyListToolStripButton.Paint += new System.Windows.Forms.PaintEventHandler(this.ToolStripRightButton_Paint);
            this.clearMyListToolStripButton.Click += new System.EventHandler(this.clearMyListToolStripButton_Click);
            // 
            // filterStarToolStripButton
            // 
            this.filterStarToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.filterStarToolStripButton.Image = global::LansaNo.AldaVik.Properties.Resources.starMarkImage;
            this.filterStarToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.filterStarToolStripButton.Margin = new System.Windows.Forms.Padding(5, 1, 0, 3);
            this.filterStarToolStripButton.Name = "filterStarToolStripButton";
            this.filterStarToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.filterStarToolStripButton.ToolTipText = "スター名刺のみ表示";
            this.filterStarToolStripButton.Paint += new System.Windows.Forms.PaintEventHandler(this.ToolStripButton_Paint);
            this.filterStarToolStripButton.Click += new System.EventHandler(this.filterStarToolStripButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.toolStripSeparator2.MergeIndex = 8;
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 26);
            // 
            // searchToolStripDropDownButton
            // 
            this.searchToolStripDropDownButton.AutoToolTip = false;
            this.searchToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.allToolStripMenuItem,
            this.companyNameToolStripMenuItem,
            this.personNameToolStripMenuItem,
            this.memoToolStripMenuItem});
            this.searchToolStripDropDownButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.searchToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.searchToolStripDropDownButton.Margin = new System.Windows.Forms.Padding(5, 1, 0, 3);
            this.searchToolStripDropDownButton.MergeIndex = 9;
            this.searchToolStripDropDownButton.Name = "searchToolStripDropDownButton";
            this.searchToolStripDropDownButton.Size = new System.Drawing.Size(84, 22);
            this.searchToolStripDropDownButton.Text = "検索:すべて";
            this.searchToolStripDropDownButton.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            // 
            // allToolStripMenuItem
            // 
            this.allToolStripMenuItem.Checked = true;
            this.allToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.allToolStripMenuItem.Name = "allToolStripMenuItem";
            this.allToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
            this.allToolStripMenuItem.Text = "すべて";
            this.allToolStripMenuItem.Click += new System.EventHandler(this.searchToolStripMenuItem_Click);
            // 
            // companyNameToolStripMenuItem
            // 
            this.companyNameToolStripMenuItem.Name = "companyNameToolStripMenuItem";
            this.companyNameToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
            this.companyNameToolStripMenuItem.Text = "会社名";
            this.companyNameToolStripMenuItem.Click += new System.EventHandler(this.searchToolStripMenuItem_Click);
            // 
            // personNameToolStripMenuItem
            // 
            this.personNameToolStripMenuItem.Name = "personNameToolStripMenuItem";
            this.personNameToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
            this.personNameToolStripMenuItem.Text = "氏名";
            this.personNameToolStripMenuItem.Click += new System.EventHandler(this.searchToolStripMenuItem_Click);
            // 
            // memoToolStripMenuItem
            // 
            this.memoToolStripMenuItem.Name = "memoToolStripMenuItem";
            this.memoToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
            this.memoToolStripMenuItem.Text = "メモ";
            this.memoToolStripMenuItem.Click += new System.EventHandler(this.searchToolStripMenuItem_Click);
            // 
            // searchKeywordToolStripTextBox
            // 
            this.searchKeywordToolStripTextBox.AutoSize = false;
            this.searchKeywordToolStripTextBox.ForeColor = System.Drawing.SystemColors.GrayText;
            this.searchKeywordToolStripTextBox.Margin = new System.Windows.Forms.Padding(1, 0, 1, 1);
            this.searchKeywordToolStripTextBox.MergeIndex = 0;
            this.searchKeywordToolStripTextBox.Name = "searchKeywordToolStripTextBox";
            this.searchKeywordToolStripTextBox.Size = new System.Drawing.Size(105, 19);
            this.searchKeywordToolStripTextBox.Tag = "True";
            this.searchKeywordToolStripTextBox.Text = "キーワードを入力";
            this.searchKeywordToolStripTextBox.Leave += new System.EventHandler(this.searchKeywordToolStripTextBox_Leave);
            this.searchKeywordToolStripTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchKeywordToolStripTextBox_KeyDown);
            this.searchKeywordToolStripTextBox.Enter += new System.EventHandler(this.searchKeywordToolStripTextBox_Enter);
            this.searchKeywordToolStripTextBox.TextChanged += new System.EventHandler(this.searchKeywordToolStripTextBox_TextChanged);
            // 
            // searchNextToolStripButton
            // 
            this.searchNextToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.searchNextToolStripButton.Image = global::LansaNo.AldaVik.Properties.Resources.nextSearchImage;
            this.searchNextToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.searchNextToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.searchNextToolStripButton.Margin = new System.Windows.Forms.Padding(4, 1, 0, 3);
            this.searchNextToolStripButton.Name = "searchNextToolStripButton";
            this.searchNextToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.searchNextToolStripButton.ToolTipText = "次を検索";
            this.searchNextToolStripButton.Paint += new System.Windows.Forms.PaintEventHandler(this.ToolStripButton_Paint);
            this.searchNextToolStripButton.Click += new System.EventHandler(this.searchNextToolStripButton_Click);
            // 
            // searchPrevToolStripButton
            // 
            this.searchPrevToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.searchPrevToolStripButton.Image = global::LansaNo.AldaVik.Properties.Resources.previousSearchImage;
            this.searchPrevToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.searchPrevToolStripButton.Margin = new System.Windows.Forms.Padding(2, 1, 0, 3);
            this.searchPrevToolStripButton.Name = "searchPrevToolStripButton";
            this.searchPrevToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.searchPrevToolStripButton.ToolTipText = "前を検索";
            this.searchPrevToolStripButton.Paint += new System.Windows.Forms.PaintEventHandler(this.ToolStripButton_Paint);
            this.searchPrevToolStripButton.Click += new System.EventHandler(this.searchPrevToolStripButton_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 26);
            // 
            // nameCardNumberCaptionToolStripLabel
            // 
            this.nameCardNumberCaptionToolStripLabel.Margin = new System.Windows.Forms.Padding(5, 1, 0, 3);
            this.nameCardNumberCaptionToolStripLabel.Name = "nameCardNumberCaptionToolStripLabel";
            this.nameCardNumberCaptionToolStripLabel.Size = new System.Drawing.Size(35, 22);
            this.nameCardNumberCaptionToolStripLabel.Text = "枚数:";
            // 
            // nameCardNumberToolStripLabel
            // 
            this.nameCardNumberToolStripLabel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.nameCardNumberToolStripLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.nameCardNumberToolStripLabel.Margin = new System.Windows.Forms.Padding(0, 1, 0, 3);
            this.nameCardNumberToolStripLabel.Name = "nameCardNumberToolStripLabel";
            this.nameCardNumberToolStripLabel.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.nameCardNumberToolStripLabel.Size = new System.Drawing.Size(75, 22);
            this.nameCardNumberToolStripLabel.Text = "----/----枚";
            this.nameCardNumberToolStripLabel.Paint += new System.Windows.Forms.PaintEventHandler(this.ToolStripBorderLabel_Paint);
            // 
            // serialNumberCaptionToolStripLabel
            // 
            this.serialNumberCaptionToolStripLabel.Margin = new System.Windows.Forms.Padding(5, 1, 0, 3);
            this.serialNumberCaptionToolStripLabel.Name = "serialNumberCaptionToolStripLabel";
            this.serialNumberCaptionToolStripLabel.Size = new System.Drawing.Size(83, 22);
            this.serialNumberCaptionToolStripLabel.Text = "シリアル番号:";
            // 
            // serialNumberToolStripLabel
            // 
            this.serialNumberToolStripLabel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.serialNumberToolStripLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.serialNumberToolStripLabel.Margin = new System.Windows.Forms.Padding(0, 1, 0, 3);
            this.serialNumberToolStripLabel.Name = "serialNumberToolStripLabel";
            this.serialNumberToolStripLabel.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.serialNumberToolStripLabel.Size = new System.Drawing.Size(75, 22);
            this.serialNumberToolStripLabel.Text = "-----------";
            this.serialNumberToolStripLabel.Paint += new System.Windows.Forms.PaintEventHandler(this.ToolStripBorderLabel_Paint);
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.HeaderText = "";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.Width = 20;
            // 
            // singleContextMenuStrip
            // 
            this.singleContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.singleCutToolStripMenuItem,
            this.singleCopyToolStripMenuItem,
            this.singlePasteToolStripMenuItem,
            this.singleDeleteToolStripMenuItem});
            this.singleContextMenuStrip.Name = "singleContextMenuStrip";
            this.singleContextMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.singleContextMenuStrip.ShowImageMargin = false;
            this.singleContextMenuStrip.Size = new System.Drawing.Size(112, 92);
            // 
            // singleCutToolStripMenuItem
            // 
            this.singleCutToolStripMenuItem.Name = "singleCutToolStripMenuItem";
            this.singleCutToolStripMenuItem.Size = new System.Drawing.Size(111, 22);
            this.singleCutToolStripMenuItem.Text = "切り取り(&T)";
            this.singleCutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // singleCopyToolStripMenuItem
            // 
            this.singleCopyToolStripMenuItem.Name = "singleCopyToolStripMenuItem";
            this.singleCopyToolStripMenuItem.Size = new System.Drawing.Size(111, 22);
            this.singleCopyToolStripMenuItem.Text = "コピー(&C)";
            this.singleCopyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // singlePasteToolStripMenuItem
            // 
            this.singlePasteToolStripMenuItem.Name = "singlePasteToolStripMenuItem";
            this.singlePasteToolStripMenuItem.Size = new System.Drawing.Size(111, 22);
            this.singlePasteToolStripMenuItem.Text = "貼り付け(&P)";
            this.singlePasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // singleDeleteToolStripMenuItem
            // 
            this.singleDeleteToolStripMenuItem.Name = "singleDeleteToolStripMenuItem";
            this.singleDeleteToolStripMenuItem.Size = new System.Drawing.Size(111, 22);
            this.singleDeleteToolStripMenuItem.Text = "削除(&D)";
            this.singleDeleteToolStripMenuItem.Click += new System.EventHandler(this.singleDeleteToolStripMenuItem_Click);
            // 
            // multiContextMenuStrip
            // 
            this.multiContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.multiDeleteToolStripMenuItem,
            this.multiEditCompanyToolStripMenuItem,
            this.multiMakeBackupToolStripMenuItem});
            this.multiContextMenuStrip.Name = "multiContextMenuStrip";
            this.multiContextMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.multiContextMenuStrip.ShowImageMargin = false;
            this.multiContextMenuStrip.Size = new System.Drawing.Size(208, 70);
            // 
            // multiDeleteToolStripMenuItem
            // 
            this.multiDeleteToolStripMenuItem.Name = "multiDeleteToolStripMenuItem";
            this.multiDeleteToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.multiDeleteToolStripMenuItem.Text = "名刺の削除(&D)";
            this.multiDeleteToolStripMenuItem.Click += new System.EventHandler(this.multiDeleteToolStripMenuItem_Click);
            // 
            // multiEditCompanyToolStripMenuItem
            // 
            this.multiEditCompanyToolStripMenuItem.Name = "multiEditCompanyToolStripMenuItem";
            this.multiEditCompanyToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.multiEditCompanyToolStripMenuItem.Text = "会社名の一括編集(&C)";
            this.multiEditCompanyToolStripMenuItem.Click += new System.EventHandler(this.multiEditCompanyToolStripMenuItem_Click);
            // 
            // multiMakeBackupToolStripMenuItem
            // 
            this.multiMakeBackupToolStripMenuItem.Name = "multiMakeBackupToolStripMenuItem";
            this.multiMakeBackupToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.multiMakeBackupToolStripMenuItem.Text = "バックアップデータの作成(&B)";
            this.multiMakeBackupToolStripMenuItem.Click += new System.EventHandler(this.multiMakeBackupToolStripMenuItem_Click);
            // 
            // clipboardWatcher
            // 
            this.clipboardWatcher.Enabled = true;
            this.clipboardWatcher.Interval = 500;
            this.clipboardWatcher.Tick += new System.EventHandler(this.clipboardWatcher_Tick);
            // 
            // UI01_MainForm
            // 
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1016, 731);
            this.Controls.Add(this.mainSplitContainer);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuBarMenuStrip);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuBarMenuStrip;
            this.Name = "UI01_MainForm";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.UI01_MainForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.UI01_MainForm_DragEnter);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.UI01_MainForm_KeyUp);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UI01_MainForm_KeyDown);
            this.menuBarMenuStrip.ResumeLayout(false);
            this.menuBarMenuStrip.PerformLayout();
            this.fileContextMenuStrip.ResumeLayout(false);
            this.editContextMenuStrip.ResumeLayout(false);
            this.swapImageContextMenuStrip.ResumeLayout(false);
            this.createSurfaceImageMenuStrip.ResumeLayout(false);
            this.helpContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameCardDataBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameCardDataView)).EndInit();
            this.mainSplitContainer.Panel1.ResumeLayout(false);
            this.mainSplitContainer.Panel2.ResumeLayout(false);
            this.mainSplitContainer.ResumeLayout(false);
            this.bottomCenterPanel.ResumeLayout(false);
            this.bottomCenterSplitContainer.Panel1.ResumeLayout(false);
            this.bottomCenterSplitContainer.Panel2.ResumeLayout(false);
            this.bottomCenterSplitContainer.ResumeLayout(false);
            this.imageViewPanel.ResumeLayout(false);
            this.imageViewPanel.PerformLayout();
            this.imageCenterPanel.ResumeLayout(false);
            this.centerImageViewPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cardImagePictureBox)).EndInit();
            this.cardImageContextMenuStrip.ResumeLayout(false);
            this.imageTopToolStrip.ResumeLayout(false);
            this.imageTopToolStrip.PerformLayout();
            this.imageBottomToolStrip.ResumeLayout(false);
            this.imageBottomToolStrip.PerformLayout();
            this.borderLinePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.personalDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.personalNameCardDataBindingSource)).EndInit();
            this.bottomRightPanel.ResumeLayout(false);
            this.bottomLeftPanel.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.singleContextMenuStrip.ResumeLayout(false);
            this.multiContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
