/*
 * Lets the user tick the companies to include in a backup. On load it walks the cards in
 * DataManager.Instance.NameCardTable.UsingList and builds one unticked CompanyData per new company
 * name or kana. It sorts them with CompanyDataComparer and binds them to the grid. Checkbox clicks
 * are committed at once, so CellValueChanged fires on each click and keeps OK enabled only while
 * something is ticked. OK copies the ticked entries into SelectedCompanyList, which the caller
 * reads after the dialog closes. A failure on load or on OK shows the unknown-error message and
 * turns the result into Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LansaNo.AldaVik.Data;

namespace LansaNo.AldaVik.Forms
{
	/// <summary>
	/// ==================================================
	/// ポップアップ画面
	/// バックアップの作成時に出す会社選択ポップアップ
	/// Ver2.0.0 会社選択ポップアップ表示機能
	/// ==================================================
	/// </summary>
	public class UI10_SelectBackupCompanyPopup : UI00_PopupBase
	{
		/// <summary>
		/// 使用するリソース
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// リソースを使用しているかのチェック
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.topMessageLabel = new System.Windows.Forms.Label();
			this.companyNameDataGridView = new System.Windows.Forms.DataGridView();
			this.checkedColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.companyNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.checkedDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.companyNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.companyNameKanaDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.companyDataBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.borderPanel = new System.Windows.Forms.Panel();
			this.topPanel.SuspendLayout();
			this.bottomPanel.SuspendLayout();
			this.centerPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.companyNameDataGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.companyDataBindingSource)).BeginInit();
			this.borderPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// topPanel
			// 
			this.topPanel.Controls.Add(this.topMessageLabel);
			this.topPanel.Size = new System.Drawing.Size(414, 30);
			// 
			// bottomPanel
			// 
			this.bottomPanel.Controls.Add(this.cancelButton);
			this.bottomPanel.Controls.Add(this.okButton);
			this.bottomPanel.Location = new System.Drawing.Point(0, 211);
			this.bottomPanel.Size = new System.Drawing.Size(414, 40);
			this.bottomPanel.TabIndex = 2;
			// 
			// centerPanel
			// 
			this.centerPanel.Controls.Add(this.borderPanel);
			this.centerPanel.Location = new System.Drawing.Point(0, 30);
			this.centerPanel.Size = new System.Drawing.Size(414, 181);
			this.centerPanel.TabIndex = 1;
			// 
			// topMessageLabel
			// 
			this.topMessageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.topMessageLabel.Location = new System.Drawing.Point(20, 5);
			this.topMessageLabel.Name = "topMessageLabel";
			this.topMessageLabel.Size = new System.Drawing.Size(374, 20);
			this.topMessageLabel.TabIndex = 0;
			this.topMessageLabel.Text = "バックアップを作成する会社を選んでください。";
			this.topMessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// companyNameDataGridView
			// 
			this.companyNameDataGridView.AllowUserToAddRows = false;
			this.companyNameDataGridView.AllowUserToDeleteRows = false;
			this.companyNameDataGridView.AllowUserToResizeColumns = false;
			this.companyNameDataGridView.AllowUserToResizeRows = false;
			this.companyNameDataGridView.AutoGenerateColumns = false;
			this.companyNameDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.companyNameDataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
			this.companyNameDataGridView.ColumnHeadersVisible = false;
			this.companyNameDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.checkedColumn,
            this.companyNameColumn,
            this.checkedDataGridViewCheckBoxColumn,
            this.companyNameDataGridViewTextBoxColumn,
            this.companyNameKanaDataGridViewTextBoxColumn});
			this.companyNameDataGridView.DataSource = this.companyDataBindingSource;
			this.companyNameDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.companyNameDataGridView.Location = new System.Drawing.Point(0, 0);
			this.companyNameDataGridView.Name = "companyNameDataGridView";
			this.companyNameDataGridView.RowHeadersVisible = false;
			this.companyNameDataGridView.RowTemplate.Height = 21;
			this.companyNameDataGridView.Size = new System.Drawing.Size(334, 171);
			this.companyNameDataGridView.TabIndex = 0;
			this.companyNameDataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.companyViewDataGridView_CellValueChanged);
			this.companyNameDataGridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.companyViewDataGridView_CurrentCellDirtyStateChanged);
			this.companyNameDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.companyViewDataGridView_CellContentClick);
			this.companyNameDataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.companyNameDataGridView_DataError);
			// 
			// checkedColumn
			// 
			this.checkedColumn.DataPropertyName = "Checked";
			this.checkedColumn.HeaderText = "";
			this.checkedColumn.Name = "checkedColumn";
			this.checkedColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.checkedColumn.Width = 24;
			// 
			// companyNameColumn
			// 
			this.companyNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.companyNameColumn.DataPropertyName = "CompanyName";
			this.companyNameColumn.HeaderText = "";
			this.companyNameColumn.Name = "companyNameColumn";
			this.companyNameColumn.ReadOnly = true;
			this.companyNameColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			// 
			// checkedDataGridViewCheckBoxColumn
			// 
			this.checkedDataGridViewCheckBoxColumn.DataPropertyName = "Checked";
			this.checkedDataGridViewCheckBoxColumn.HeaderText = "Checked";
			this.checkedDataGridViewCheckBoxColumn.Name = "checkedDataGridViewCheckBoxColumn";
			this.checkedDataGridViewCheckBoxColumn.Visible = false;
			// 
			// companyNameDataGridViewTextBoxColumn
			// 
			this.companyNameDataGridViewTextBoxColumn.DataPropertyName = "CompanyName";
			this.companyNameDataGridViewTextBoxColumn.HeaderText = "CompanyName";
			this.companyNameDataGridViewTextBoxColumn.Name = "companyNameDataGridViewTextBoxColumn";
			this.companyNameDataGridViewTextBoxColumn.Visible = false;
			// 
			// companyNameKanaDataGridViewTextBoxColumn
			// 
			this.companyNameKanaDataGridViewTextBoxColumn.DataPropertyName = "CompanyNameKana";
			this.companyNameKanaDataGridViewTextBoxColumn.HeaderText = "CompanyNameKana";
			this.companyNameKanaDataGridViewTextBoxColumn.Name = "companyNameKanaDataGridViewTextBoxColumn";
			this.companyNameKanaDataGridViewTextBoxColumn.Visible = false;
			// 
			// companyDataBindingSource
			// 
			this.companyDataBindingSource.DataSource = typeof(LansaNo.AldaVik.Data.CompanyData);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(217, 9);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(100, 23);
			this.cancelButton.TabIndex = 1;
			this.cancelButton.Text = "キャンセル(&C)";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(97, 9);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(100, 23);
			this.okButton.TabIndex = 0;
			this.okButton.Text = "OK(&O)";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// borderPanel
			// 
			this.borderPanel.Controls.Add(this.companyNameDataGridView);
			this.borderPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.borderPanel.Location = new System.Drawing.Point(40, 5);
			this.borderPanel.Name = "borderPanel";
			this.borderPanel.Size = new System.Drawing.Size(334, 171);
			this.borderPanel.TabIndex = 1;
			// 
			// UI10_SelectBackupCompanyPopup
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(414, 251);
			this.Name = "UI10_SelectBackupCompanyPopup";
			this.Text = "バックアップデータの作成";
			this.Load += new System.EventHandler(this.SelectCompanyOnBackupPopup_Load);
			this.topPanel.ResumeLayout(false);
			this.bottomPanel.ResumeLayout(false);
			this.centerPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.companyNameDataGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.companyDataBindingSource)).EndInit();
			this.borderPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private Label topMessageLabel;
		private DataGridView companyNameDataGridView;
		private Button cancelButton;
		private Button okButton;
		private Panel borderPanel;
		private BindingSource companyDataBindingSource;
		private DataGridViewCheckBoxColumn checkedColumn;
		private DataGridViewTextBoxColumn companyNameColumn;
		/// <summary>
		/// Filled only by the OK handler and cleared there first, so it holds the ticks from the
		/// last OK click and stays empty when the dialog is cancelled.
		/// </summary>
		private List<CompanyData> selectedCompanyList;
		private DataGridViewCheckBoxColumn checkedDataGridViewCheckBoxColumn;
		private DataGridViewTextBoxColumn companyNameDataGridViewTextBoxColumn;
		private DataGridViewTextBoxColumn companyNameKanaDataGridViewTextBoxColumn;


		public List<CompanyData> SelectedCompanyList
        {
			get
			{ 
				return selectedCompanyList;
			}
        }
		public UI10_SelectBackupCompanyPopup() : base()
		{
			InitializeComponent();

			//初期化
			selectedCompanyList = new List<CompanyData>();
		}

		#region 設定事項
		//画面読込時
		private void SelectCompanyOnBackupPopup_Load(object sender, EventArgs e)
		{

			try
			{
				List<string> companyNameList = new List<string>();
				List<string> companyNameKanaList = new List<string>();
				List<CompanyData> allCompanyList = new List<CompanyData>();

				DataManager dataManager = DataManager.Instance;
				List<NameCardData> nameCardList = dataManager.NameCardTable.UsingList;
				
				foreach(NameCardData nameCard in nameCardList)
                {
					// A card is skipped only when its company name and its kana have both been
					// seen already. Otherwise both values are recorded and a new entry is added.
					if(!companyNameList.Contains(nameCard.CompanyName)  ||
						!companyNameKanaList.Contains(nameCard.CompanyNameKana))
                    {
						companyNameList.Add(nameCard.CompanyName);
						companyNameKanaList.Add(nameCard.CompanyNameKana);

						CompanyData companyData = new CompanyData();
						companyData.Checked = false;
						companyData.CompanyName = nameCard.CompanyName;
						companyData.CompanyNameKana = nameCard.CompanyNameKana;
						allCompanyList.Add(companyData);
                    }
                }

				allCompanyList.Sort(new Data.Comparer.CompanyDataComparer());

				// Replaces the design-time type with the real list, which fills the grid's bound
				// columns.
				companyDataBindingSource.DataSource = allCompanyList;

				// 開いた時点ではどの会社も選ばれていないため、OK は押せないようにする
				okButton.Enabled = false;
			}
			catch (Exception)
			{
				// Setting DialogResult on the shown dialog closes it, so a load failure ends as
				// Cancel.
				UI02_MessagePopup.ShowMEXX_UnknownError(this);
				this.DialogResult = DialogResult.Cancel;
			}
		}

		/// <summary>
		/// okbuttonのEnabledを対応
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void companyViewDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				// Rescans the whole bound list on every change and stops at the first ticked
				// entry. For example, ticking the second of three companies breaks out there and
				// enables OK; unticking it again leaves none ticked, which disables OK.
				bool companyCheck = false;
				foreach(object obj in companyDataBindingSource.List)
                {
					CompanyData companyData = obj as CompanyData;
					if (companyData != null)
					{
						if(companyData.Checked)
                        {
							companyCheck = true;
							break;
                        }
					}
                }

				okButton.Enabled = companyCheck;
			}
			catch (Exception)
			{
				UI02_MessagePopup.ShowMEXX_UnknownError(this);
			}
		}

		/// <summary>
		/// チェックボックスの選択時に1回クリックで情報変更
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void companyViewDataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			try
			{
				//チェックが変更されたらセルの画面表示を更新
				if (companyNameDataGridView.CurrentCellAddress.X == this.checkedColumn.Index &&
					companyNameDataGridView.IsCurrentCellDirty)
				{
					// A checkbox click only marks the cell dirty. Committing here writes the value
					// to CompanyData.Checked right away, so CellValueChanged runs on the click
					// rather than when the cell is left.
					companyNameDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
				}
			}
			catch (Exception)
			{
				UI02_MessagePopup.ShowMEXX_UnknownError(this);
			}
		}

		/// <summary>
		/// チェックボックスのクリックで値を確定する（Mono はクリックで CurrentCellDirtyStateChanged を起こさないため）
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void companyViewDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				if (e.ColumnIndex == this.checkedColumn.Index && companyNameDataGridView.IsCurrentCellInEditMode)
				{
					companyNameDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
				}
			}
			catch (Exception)
			{
				UI02_MessagePopup.ShowMEXX_UnknownError(this);
			}
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			try
			{
				//選択したデータを出力
				selectedCompanyList.Clear();
				// Collects the ticked entries in grid order; they are the same objects bound to
				// the grid, not copies.
				foreach (object obj in companyDataBindingSource.List)
				{
					CompanyData companyData = obj as CompanyData;
					if (companyData != null)
					{
						if (companyData.Checked)
						{
							selectedCompanyList.Add(companyData);
						}
					}
				}
			}
			catch (Exception)
			{
				UI02_MessagePopup.ShowMEXX_UnknownError(this);
				// The button sets OK before its Click handler runs, so this overrides it and the
				// caller sees Cancel.
				this.DialogResult = DialogResult.Cancel;
			}

		}
		#endregion 設定事項




		/// <summary>
		/// Handling DataError with an empty body stops the grid from showing its default error
		/// dialog, and the error is dropped.
		/// </summary>
		private void companyNameDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
		}
	}
}
