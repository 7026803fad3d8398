/*
 * Shows a list of serial numbers with a radio-button column and returns the one the user picks.
 * The caller fills SerialNumberList before the dialog loads; Load sorts that list and binds it to
 * the grid, whose radio column edits each item's IsSelected. Each click on the radio column is
 * committed at once, which raises CellValueChanged. That handler scans the list for the selected
 * item and enables OK only when one is found. After the dialog closes, SelectedSerialNumber holds
 * that item or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using LansaNo.AldaVik.Data;

namespace LansaNo.AldaVik.Forms
{
    /// <summary>
    /// シリアル番号を選択するポップアップ画面です。
    /// </summary>
    public partial class UI20_SelectSerialNumberPopup : UI00_PopupBase
    {
        #region プロパティ
        /// <summary>
        /// 表示する一覧リストを取得、設定します。
        /// </summary>
        public List<SerialPasswordData> SerialNumberList
        {
            get { return serialNumberList; }
            // The list is kept by reference, not copied, so sorting on load reorders the caller's
            // own list.
            set { serialNumberList = value; }
        }

        /// <summary>
        /// 選択されたシリアル番号を取得します。
        /// </summary>
        public SerialPasswordData SelectedSerialNumber
        {
            // Null until an item is selected, and null again whenever no item has IsSelected set.
            get { return selectedSerialNumber; }
        }

        /// <summary>
        /// 一覧リスト
        /// </summary>
        private List<SerialPasswordData> serialNumberList;
	
        /// <summary>
        /// 選択されているシリアル番号
        /// </summary>
        private SerialPasswordData selectedSerialNumber;
	#endregion


	#region コンストラクタ
        /// <summary>
        /// 初期化を行います
        /// </summary>
        public UI20_SelectSerialNumberPopup()
        {
            InitializeComponent();

            serialNumberList = new List<SerialPasswordData>();
            // Starting with no selection matches the OK button, which begins disabled.
            selectedSerialNumber = null;
        }
	#endregion


	#region イベント

        /// <summary>
        /// 画面ロード時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectSerialNumberPopup_Load(object sender, EventArgs e)
        {
            try
            {
                // If the caller set the list to null, the grid stays empty and OK can never become
                // enabled.
                if (serialNumberList != null)
                {
                    // 並べ替え
                    serialNumberList.Sort();

                    // リストを表示します。
                    serialNumberBindingSource.DataSource = SerialNumberList;
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                // Setting DialogResult ends the modal dialog right after the error message.
                DialogResult = DialogResult.Cancel;
            }
        }

        #endregion


        #region シリアル番号テーブルイベント

        /// <summary>
        /// セルの値の変更後に発生するイベント。
        /// 選択されているシリアル番号を取得し、OKボタンの有効・無効を設定します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void serialNumberDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Cleared first so that deselecting every item disables OK again.
                selectedSerialNumber = null;

                // リストがあれば
                if (serialNumberList != null)
                {
                    // リストの値を順次検索します。
                    foreach (SerialPasswordData data in serialNumberList)
                    {
                        // 対象が選択されていれば、
                        if (data.IsSelected == true)
                        {
                            // 選択されているシリアル番号として保持します。
                            selectedSerialNumber = data;
                            // If several items are marked, the first one in sorted order becomes
                            // the selection.
                            break;
                        }
                    }
                }
                // OKボタンを、対象が選択されているときのみ、押せるように設定します。
                okButton.Enabled = selectedSerialNumber != null;
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// セルの変更状態が変わったときに発生するイベント。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void serialNumberDataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            try
            {
                //ラジオボタンが指定されているとき、変更状態をコミットする。
                if (this.serialNumberDataGridView.CurrentCellAddress.X == isSelectedColumn.Index)
                {
                    // Without this commit, the radio value would only be written back, and
                    // CellValueChanged raised, when the cell lost focus, so OK would lag behind
                    // the click.
                    if (this.serialNumberDataGridView.IsCurrentCellDirty)
                    {
                        this.serialNumberDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    }
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        #endregion

        /// <summary>
        /// データエラー発生時のイベント。エラーは無視します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void serialNumberDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

    }
}
