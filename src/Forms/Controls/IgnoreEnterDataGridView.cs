/*
 * Extends DataGridView so that pressing Enter while a cell is being edited runs the grid's
 * Validating handlers and, unless they cancel, commits the edit instead of the default move to the
 * next row. It also keeps the grid's IME mode in step with the shared GlobalArea.ImeMode value. It
 * can swallow exceptions thrown during mouse-down handling when IgnoreMouseDownError is set. On
 * the Mono runtime it raises CellContextMenuStripNeeded itself on right-click, so cell context
 * menus still appear there.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace LansaNo.AldaVik.Forms.Controls
{
    public class IgnoreEnterDataGridView : DataGridView
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// クリーンアップ
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナーサポートに必要なメソッドです。
        /// このメソッドの内容はコードエディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// マウスクリック時の例外を無視するか、通知するかどうかを取得／設定する。
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool IgnoreMouseDownError { get; set; }

        /// <summary>
        /// IgnoreEnterDataGridViewの新しいインスタンスを初期化する。
        /// </summary>
        public IgnoreEnterDataGridView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// キーボード入力を処理する。
        /// </summary>
        /// <param name="keyData">キーボード入力値を表す列挙型</param>
        /// <returns></returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Only Enter during an edit is intercepted; returning true marks the key as handled
            // even when validation is cancelled, so the grid never moves to the next row on Enter.
            if (keyData == Keys.Return && this.IsCurrentCellInEditMode)
            {
                CancelEventArgs ce = new CancelEventArgs(false);
                this.OnValidating(ce);
                // A Validating handler that sets Cancel leaves the cell in edit mode with its
                // uncommitted value.
                if (ce.Cancel == false)
                {
                    this.EndEdit();
                }
                return true;
            }
            else
            {
                return base.ProcessDialogKey(keyData);
            }
        }

        /// <summary>
        /// DataGridView でキーボード入力を処理する。
        /// </summary>
        /// <param name="e">キーボードイベントのデータ</param>
        /// <returns></returns>
        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            // Repeats the Enter handling of ProcessDialogKey for keys routed through the grid's
            // own key path, so Enter is caught on either route.
            if (e.KeyCode == Keys.Return && this.IsCurrentCellInEditMode)
            {
                CancelEventArgs ce = new CancelEventArgs(false);
                this.OnValidating(ce);
                if (ce.Cancel == false)
                {
                    this.EndEdit();
                }
                return true;
            }
            else
            {
                return base.ProcessDataGridViewKey(e);
            }
        }

        /// <summary>
        /// ImeModeプロパティを変更したときに発生するイベント。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnImeModeChanged(EventArgs e)
        {
            base.OnImeModeChanged(e);

            // NoControl is treated as unset: the grid takes the mode last stored in GlobalArea.
            // Any other mode is written to GlobalArea, so a later reset to NoControl restores it.
            if (ImeMode == ImeMode.NoControl)
            {
                ImeMode = GlobalArea.ImeMode;
            }
            else
            {
                GlobalArea.ImeMode = ImeMode;
            }
        }

        /// <summary>
        /// マウスボタンが押されたときに発生するイベント。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                base.OnMouseDown(e);
            }
            catch
            {
                // Exceptions from the base mouse-down handling are dropped only when
                // IgnoreMouseDownError is true; otherwise the bare throw rethrows them with their
                // original stack.
                if (IgnoreMouseDownError == false)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// セルがクリックされたときに発生するイベント。
        /// （Mono はセルの右クリックメニューを CellContextMenuStripNeeded で問い合わせないので、右クリックで問い合わせて表示する）
        /// </summary>
        /// <param name="e"></param>
        protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseClick(e);

            // Type.GetType("Mono.Runtime") returns non-null only under Mono. Negative indexes mean
            // a header was clicked and are skipped, because the event args need a real cell.
            if (e.Button == MouseButtons.Right && e.ColumnIndex >= 0 && e.RowIndex >= 0 && Type.GetType("Mono.Runtime") != null)
            {
                DataGridViewCellContextMenuStripNeededEventArgs args = new DataGridViewCellContextMenuStripNeededEventArgs(e.ColumnIndex, e.RowIndex);
                OnCellContextMenuStripNeeded(args);
                if (args.ContextMenuStrip != null)
                {
                    // The menu is shown at the current cursor position converted to grid
                    // coordinates, not at the click location carried in e.
                    args.ContextMenuStrip.Show(this, PointToClient(Control.MousePosition));
                }
            }
        }

    }
}
