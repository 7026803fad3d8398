/*
 * Shows a modal list of groups of card numbers that the caller has found to be duplicates, and
 * lets the user choose to integrate them (OK) or cancel. The caller sets IsBackup and
 * SameNameCardNumbersList before showing the form. The Load handler reads both: one picks the top
 * message and the other fills one grid row per group. The result comes back only through
 * DialogResult, which is set by the two buttons or forced to Cancel when loading fails.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;

namespace LansaNo.AldaVik.Forms
{
	#region UI04_ConfirmSameNameCardPopupクラス
	/// <summary>
	/// UI04_ConfirmSameNameCardPopupクラス
	/// </summary>
	public class UI04_ConfirmSameNameCardPopup : UI00_PopupBase
	{
		#region フィールド

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Label topMessageLabel1;
		private System.Windows.Forms.Button integrateButton;
		private System.Windows.Forms.Label centerMessageLabel1;
		private System.Windows.Forms.DataGridView sameNameCardDataGridView;
		private System.Windows.Forms.Label topMessageLabel2;
		private System.Windows.Forms.Label centerMessageLabel2;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Panel borderPanel;
		private System.Windows.Forms.DataGridViewTextBoxColumn sameNameCardNumberColumn;

		private bool isBackup;
		/// <summary>
		/// Each array is one group of card numbers. Null entries and empty arrays are skipped when
		/// the grid is filled.
		/// </summary>
		private List<int[]> sameNameCardNumbersList;

		#endregion

		#region デストラクタ
		/// <summary>
		/// 使用されている全てのリソースをクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region InitializeComponent
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle cellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			this.topMessageLabel1 = new System.Windows.Forms.Label();
			this.centerMessageLabel1 = new System.Windows.Forms.Label();
			this.integrateButton = new System.Windows.Forms.Button();
			this.sameNameCardDataGridView = new System.Windows.Forms.DataGridView();
			this.sameNameCardNumberColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.centerMessageLabel2 = new System.Windows.Forms.Label();
			this.topMessageLabel2 = new System.Windows.Forms.Label();
			this.cancelButton = new System.Windows.Forms.Button();
			this.borderPanel = new System.Windows.Forms.Panel();
			this.topPanel.SuspendLayout();
			this.bottomPanel.SuspendLayout();
			this.centerPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sameNameCardDataGridView)).BeginInit();
			this.borderPanel.SuspendLayout();
			this.SuspendLayout();
			//
			// topPanel
			//
			this.topPanel.Controls.Add(this.topMessageLabel2);
			this.topPanel.Controls.Add(this.topMessageLabel1);
			this.topPanel.Size = new System.Drawing.Size(494, 50);
			//
			// bottomPanel
			//
			this.bottomPanel.Controls.Add(this.cancelButton);
			this.bottomPanel.Controls.Add(this.centerMessageLabel2);
			this.bottomPanel.Controls.Add(this.integrateButton);
			this.bottomPanel.Controls.Add(this.centerMessageLabel1);
			this.bottomPanel.Location = new System.Drawing.Point(0, 231);
			this.bottomPanel.Size = new System.Drawing.Size(494, 80);
			this.bottomPanel.TabIndex = 2;
			//
			// centerPanel
			//
			this.centerPanel.Controls.Add(this.borderPanel);
			this.centerPanel.Size = new System.Drawing.Size(494, 181);
			this.centerPanel.TabIndex = 1;
			//
			//topMessageLabel1
			//
			this.topMessageLabel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.topMessageLabel1.Location = new System.Drawing.Point(20, 5);
			this.topMessageLabel1.Name = "topMessageLabel1";
			this.topMessageLabel1.Size = new System.Drawing.Size(454, 20);
			this.topMessageLabel1.TabIndex = 0;
			this.topMessageLabel1.Text = "登録情報が同一の名刺が存在するため、保存することができません。";
			this.topMessageLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//centerMessageLabel1
			//
			this.centerMessageLabel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.centerMessageLabel1.Location = new System.Drawing.Point(20, 5);
			this.centerMessageLabel1.Name = "centerMessageLabel1";
			this.centerMessageLabel1.Size = new System.Drawing.Size(454, 20);
			this.centerMessageLabel1.TabIndex = 0;
			this.centerMessageLabel1.Text = "「同一名刺データを統合する」を選択すると、同一の名刺データを一つの";
			this.centerMessageLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//integrateButton
			//
			this.integrateButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.integrateButton.Location = new System.Drawing.Point(87, 49);
			this.integrateButton.Name = "integrateButton";
			this.integrateButton.Size = new System.Drawing.Size(200, 23);
			this.integrateButton.TabIndex = 2;
			this.integrateButton.Text = "同一名刺データを統合する(&O)";
			this.integrateButton.UseVisualStyleBackColor = true;
			//
			//sameNameCardDataGridView
			//
			this.sameNameCardDataGridView.AllowUserToAddRows = false;
			this.sameNameCardDataGridView.AllowUserToDeleteRows = false;
			this.sameNameCardDataGridView.AllowUserToResizeColumns = false;
			this.sameNameCardDataGridView.AllowUserToResizeRows = false;
			this.sameNameCardDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.sameNameCardDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.sameNameCardDataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
			this.sameNameCardDataGridView.ColumnHeadersVisible = false;
			this.sameNameCardDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.sameNameCardNumberColumn});
			this.sameNameCardDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sameNameCardDataGridView.Location = new System.Drawing.Point(0, 0);
			this.sameNameCardDataGridView.Name = "sameNameCardDataGridView";
			this.sameNameCardDataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
			this.sameNameCardDataGridView.RowTemplate.Height = 42;
			this.sameNameCardDataGridView.ShowCellErrors = false;
			this.sameNameCardDataGridView.ShowEditingIcon = false;
			this.sameNameCardDataGridView.ShowRowErrors = false;
			this.sameNameCardDataGridView.Size = new System.Drawing.Size(414, 171);
			this.sameNameCardDataGridView.TabIndex = 0;
			this.sameNameCardDataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.sameNameCardDataGridView_DataError);
			//
			//sameNameCardNumberColumn
			//
			this.sameNameCardNumberColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			cellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			cellStyle.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			cellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.sameNameCardNumberColumn.DefaultCellStyle = cellStyle;
			this.sameNameCardNumberColumn.HeaderText = "同一名刺番号";
			this.sameNameCardNumberColumn.Name = "sameNameCardNumberColumn";
			this.sameNameCardNumberColumn.ReadOnly = true;
			//
			//centerMessageLabel2
			//
			this.centerMessageLabel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.centerMessageLabel2.Location = new System.Drawing.Point(20, 25);
			this.centerMessageLabel2.Name = "centerMessageLabel2";
			this.centerMessageLabel2.Size = new System.Drawing.Size(454, 20);
			this.centerMessageLabel2.TabIndex = 1;
			this.centerMessageLabel2.Text = "名刺データとして統合します。";
			this.centerMessageLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//topMessageLabel2
			//
			this.topMessageLabel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.topMessageLabel2.Location = new System.Drawing.Point(20, 25);
			this.topMessageLabel2.Name = "topMessageLabel2";
			this.topMessageLabel2.Size = new System.Drawing.Size(454, 20);
			this.topMessageLabel2.TabIndex = 1;
			this.topMessageLabel2.Text = "登録情報を変更するか、データを削除・統合してください。";
			this.topMessageLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//cancelButton
			//
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(307, 49);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(100, 23);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "キャンセル(&C)";
			this.cancelButton.UseVisualStyleBackColor = true;
			//
			//borderPanel
			//
			this.borderPanel.Controls.Add(this.sameNameCardDataGridView);
			this.borderPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.borderPanel.Location = new System.Drawing.Point(40, 5);
			this.borderPanel.Name = "borderPanel";
			this.borderPanel.Size = new System.Drawing.Size(414, 171);
			this.borderPanel.TabIndex = 1;
			//
			//ConfirmSameNameCardPopup
			//
			this.AcceptButton = this.integrateButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(494, 311);
			this.Name = "UI04_ConfirmSameNameCardPopup";
			this.Load += new System.EventHandler(this.ConfirmSameNameCardPopup_Load);
			this.topPanel.ResumeLayout(false);
			this.bottomPanel.ResumeLayout(false);
			this.centerPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.sameNameCardDataGridView)).EndInit();
			this.borderPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// バックアップ操作かどうかを取得/設定します
		/// </summary>
		public bool IsBackup
		{
			set
			{
				this.isBackup = value;
			}
			get
			{
				return this.isBackup;
			}
		}

		/// <summary>
		/// 同一名刺番号の一覧を取得/設定します
		/// </summary>
		public List<int[]> SameNameCardNumbersList
		{
			set
			{
				this.sameNameCardNumbersList = value;
			}
			get
			{
				return this.sameNameCardNumbersList;
			}
		}
		#endregion

		#region コンストラクタ
		/// <summary>
		/// UI04_ConfirmSameNameCardPopupオブジェクトのデフォルトインスタンスを初期化します。
		/// </summary>
		public UI04_ConfirmSameNameCardPopup()
		{
			InitializeComponent();
			// Starts with an empty list, so a form shown without setting the property displays an
			// empty grid.
			this.sameNameCardNumbersList = new List<int[]>();
		}
		#endregion

		#region イベント

		/// <summary>
		/// ロードイベント
		/// </summary>
		private void ConfirmSameNameCardPopup_Load(object sender, EventArgs e)
		{
			try
			{
				// Only the message text changes here; the buttons and their results are the same
				// for backup and save.
				if (this.isBackup)
				{
					this.topMessageLabel1.Text = "登録情報が同一の名刺が存在するため、" +
						"バックアップデータを作成できません。";
				}
				else
				{
					this.topMessageLabel1.Text = "登録情報が同一の名刺が存在するため、" +
						"保存することができません。";
				}

				if (this.sameNameCardNumbersList != null)
				{
					// 同一名刺番号の一覧を作成
					foreach (int[] sameNameCardNumbers in this.sameNameCardNumbersList)
					{
						if (sameNameCardNumbers != null &&
							0 < sameNameCardNumbers.Length)
						{
							// Array.Sort reorders the caller's array in place. For {12, 3, 7} the
							// row reads "No.3 : No.7 : No.12".
							Array.Sort(sameNameCardNumbers);

							StringBuilder nameCardNumberText = new StringBuilder();
							nameCardNumberText.Append("No.");
							nameCardNumberText.Append(sameNameCardNumbers[0]);
							for (int i = 1; i < sameNameCardNumbers.Length; i++)
							{
								nameCardNumberText.Append(" : No.");
								nameCardNumberText.Append(sameNameCardNumbers[i]);
							}

							// 同一名刺番号の表示
							this.sameNameCardDataGridView.Rows.Add(new object[] {
							nameCardNumberText.ToString() });

						}
					}

					// 見出し列
					{
						// Headers are numbered from the grid rows rather than from the list, so
						// skipped groups leave no gaps in the numbering.
						for (int i = 0; i < this.sameNameCardDataGridView.Rows.Count; i++)
						{
							int n = i + 1;

							this.sameNameCardDataGridView.Rows[i].HeaderCell.Value =
								"同一名刺(" + n.ToString() + ")";
						}
					}
				}
			}
			catch (Exception)
			{
				UI02_MessagePopup.ShowMEXX_UnknownError(this);
				// Setting DialogResult on a modal form closes it, so a failed load returns Cancel
				// to the caller.
				this.DialogResult = DialogResult.Cancel;
			}
		}

		/// <summary>
		/// Grid data errors are swallowed here, and with ShowCellErrors and ShowRowErrors off
		/// nothing is displayed for them.
		/// </summary>
		private void sameNameCardDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			return;
		}
		#endregion
	}
	#endregion
}
