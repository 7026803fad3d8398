/*
 * Handles events on the main form for the card list grid, the card image viewer and its zoom
 * controls, the previous/next buttons and the personal data grid's painting. In the list grid,
 * keys clear text cells, drop the back image mark after confirmation, clear bookmarks or my-list
 * entries with an undo history record, toggle marks, open edit popups and show context menus. The
 * fields suspendSelectionChange and selectionChanging gate SelectionChanged, so that
 * ListSelectionUpdate (which re-selects rows whose check box is on) neither undoes a
 * ClearSelection nor recurses into itself. For zoom, the plus/minus items move the checked rate
 * one step, and each rate item's CheckedChanged resizes the picture around the view unless
 * isPartZoom is set; in that case the mouse-down handler resizes around the click point itself.
 * Most handlers catch every exception and show the generic error popup.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Constants;
using LansaNo.AldaVik.Data.View;

namespace LansaNo.AldaVik.Forms
{
	partial class UI01_MainForm
	{
		#region "名刺一覧データグリッド・ビューイベント"

		/// <summary>
		/// Runs before the grid's own key handling, so each branch sees the current cell as it was
		/// before the key moves it. Branches that set e.Handled stop the grid's default action for
		/// that key.
		/// </summary>
		private void listDataGridView_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				#region "データ削除の判定"

				if (e.KeyData == Keys.Delete || e.KeyData == Keys.Back)
				{
					DataGridViewCell targetCell = listDataGridView.CurrentCell;
					if (targetCell == null)
					{
						return;
					}

					// Text columns are cleared by opening the editor and emptying it. The value is
					// committed only when editing ends, and CellValidating then rejects a blank
					// company name, name or kana.
					if (targetCell.ColumnIndex == companyNameColumn.Index || targetCell.ColumnIndex == companyNameKanaColumn.Index || targetCell.ColumnIndex == nameColumn.Index || 
						targetCell.ColumnIndex == nameKanaColumn.Index || targetCell.ColumnIndex == memoColumn.Index)
					{
						listDataGridView.BeginEdit(true);
						if (listDataGridView.EditingControl != null)
						{
							listDataGridView.EditingControl.Text = string.Empty;
						}
					}
					else if (targetCell.ColumnIndex == backImageMarkColumn.Index)
					{
						// A back image is removed only when the cell holds OnMark and the user
						// confirms the popup. Otherwise the cell is left as it is.
						object data = targetCell.Value;
						if (data != null && ((int)data) == CommonConstants.OnMark)
						{
							if (UI02_MessagePopup.ShowMQ08_DeleteBackImage(this) == DialogResult.Yes)
							{
								targetCell.Value = CommonConstants.OffMark;
							}
						}
					}
					else if (targetCell.ColumnIndex == bookmarkColumn.Index)
					{
						// Undo record pattern: a clone taken before Bookmark.Clear goes into
						// BeforeList and a clone taken after goes into AfterList. Swapping this
						// order would store the cleared state as the "before" state. The clipboard
						// is dropped first so a stale copy is not pasted back. Nothing happens
						// when the card has no entries in UsingBookmark.
						NameCardData cardData = this.Current;

						if (cardData != null && cardData.UsingBookmark.Count > 0)
						{
							this.ClipboardData = null;

							OperationsHistoryData op = new OperationsHistoryData();
							op.BeforeList.Add(cardData.Clone() as EditDataBase);

							cardData.Bookmark.Clear();

							op.AfterList.Add(cardData.Clone() as EditDataBase);
							DataManager.Instance.OperationsHistoryTable.Add(op);
						}
					}
					else if (targetCell.ColumnIndex == myListColumn.Index)
					{
						// Same before/clear/after history pattern as the bookmark branch, applied
						// to the card's my-list entries.
						NameCardData cardData = this.Current;

						if (cardData != null && cardData.UsingMyList.Count > 0)
						{
							this.ClipboardData = null;

							OperationsHistoryData op = new OperationsHistoryData();
							op.BeforeList.Add(cardData.Clone() as EditDataBase);

							cardData.MyList.Clear();

							op.AfterList.Add(cardData.Clone() as EditDataBase);
							DataManager.Instance.OperationsHistoryTable.Add(op);
						}
					}
				}
				#endregion
				#region "フォーカスされているセルを編集モードにする判定"

				else if (e.KeyData == Keys.F2 || e.KeyCode == Keys.Return)
				{
					// F2 and Return both go to ListDataGridViewBeginEdit, which chooses per column
					// between toggling, editing or opening a popup. KeyCode is used for Return, so
					// Return with any modifier also matches.
					DataGridViewCell targetCell = listDataGridView.CurrentCell;
					if (targetCell == null)
					{
						return;
					}

					this.ListDataGridViewBeginEdit(targetCell.ColumnIndex, targetCell.RowIndex);
					// Marked as handled so the grid does not also run its own Return action
					// (moving to the next row).
					e.Handled = true;
				}
				#endregion
				#region "チェックボックス編集判定"

				else if (e.KeyData == Keys.Space)
				{
					DataGridViewCell targetCell = listDataGridView.CurrentCell;
					if (targetCell == null)
					{
						return;
					}

					// チェックボックスで、フォーカスセルなら
					if (targetCell.ColumnIndex == checkedColumn.Index)
					{
						// Only the bulk-check column reacts to Space. Handling it here keeps the
						// check box and the row selection in step.
						ListDataGridViewBeginEdit(targetCell.ColumnIndex, targetCell.RowIndex);
						e.Handled = true;
					}
				}
				#endregion
				#region "リストビューの選択をクリアする判定"

				else if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up || e.KeyCode == Keys.PageUp || e.KeyCode == Keys.PageDown)
				{
					// With Shift held the grid extends its selection, so the existing selection is
					// kept.
					if (e.Shift)
					{
						return;
					}

					DataGridViewCell targetCell = listDataGridView.CurrentCell;
					if (targetCell == null)
					{
						return;
					}

					// At the first row Up/PageUp, and at the last row Down/PageDown, do not move
					// the current cell, so the selection is left alone.
					if (targetCell.RowIndex <= 0)
					{
						if (e.KeyCode == Keys.Up || e.KeyCode == Keys.PageUp)
						{
							return;
						}
					}
					if (targetCell.RowIndex >= (listDataGridView.RowCount - 1))
					{
						if (e.KeyCode == Keys.Down || e.KeyCode == Keys.PageDown)
						{
							return;
						}
					}

					// 選択行をクリアする

					suspendSelectionChange = true;

					// suspendSelectionChange is raised around ClearSelection because
					// SelectionChanged would otherwise call ListSelectionUpdate and immediately
					// re-select the checked rows. The grid then selects the row it moves to as
					// part of its own key handling.
					listDataGridView.ClearSelection();

					suspendSelectionChange = false;
				}
				#endregion
				#region "右クリックメニュー表示判定"

				else if (e.KeyData == Keys.Apps)
				{
					// The Apps (menu) key shows a context menu anchored to the current cell
					// instead of the mouse position.
					DataGridViewCell targetCell = listDataGridView.CurrentCell;
					if (targetCell == null)
					{
						return;
					}

					DataGridView targetDataGridView = sender as DataGridView;
					if (targetDataGridView == null)
					{
						return;
					}

					int checkedCount = this.SelectedRowCount;

					// 右クリック表示位置を算出する (ただしセルが複数表示非表示となっている場合は、表示非表示を考慮する)
					Rectangle popupRectangle = targetDataGridView.GetCellDisplayRectangle(targetCell.ColumnIndex, targetCell.RowIndex, false);

					// When the cell's column is scrolled out of view, X is pinned to an edge. It
					// goes to the row header width if the column lies left of the first displayed
					// column, and to the grid's display width otherwise.
					if (!targetCell.OwningColumn.Displayed)
					{
						if (targetDataGridView.FirstDisplayedScrollingColumnIndex > targetCell.OwningColumn.Index)
						{
							popupRectangle.X = targetDataGridView.RowHeadersWidth;
						}
						else
						{
							popupRectangle.X = targetDataGridView.DisplayRectangle.Width;
						}
					}

					// Same edge pinning for rows: the top is just below the column headers, or the
					// bottom of the display area.
					if (!targetCell.OwningRow.Displayed)
					{
						if (targetDataGridView.FirstDisplayedScrollingRowIndex > targetCell.OwningRow.Index)
						{
							popupRectangle.Y = targetDataGridView.ColumnHeadersHeight;
						}
						else
						{
							popupRectangle.Y = targetDataGridView.DisplayRectangle.Height;
						}
					}

					// Keeps the anchor inside the grid. Example: display width 800 and a cell at X
					// 700 with width 200 gives Right 900; it becomes X 0 and width 800, so the
					// menu opens at X 800.
					if (popupRectangle.Right > targetDataGridView.DisplayRectangle.Width)
					{
						popupRectangle.X = 0;
						popupRectangle.Width = targetDataGridView.DisplayRectangle.Width;
					}

					if (popupRectangle.Bottom > targetDataGridView.DisplayRectangle.Height)
					{
						popupRectangle.Y = 0;
						popupRectangle.Height = targetDataGridView.DisplayRectangle.Height;
					}

					// If any rows are selected, the multi-row menu is used. Otherwise the
					// single-row menu is used, and its cut/copy/paste take their enabled state
					// from the main edit menu just refreshed by SetEditMenuEnabled, with Delete
					// hidden.
					if (checkedCount > 0 && targetDataGridView == listDataGridView)
					{
						multiContextMenuStrip.Show(targetDataGridView, popupRectangle.Right, popupRectangle.Bottom);
					}
					else
					{
						this.SetEditMenuEnabled();

						singleCutToolStripMenuItem.Enabled = cutToolStripMenuItem.Enabled;
						singleCopyToolStripMenuItem.Enabled = copyToolStripMenuItem.Enabled;
						singlePasteToolStripMenuItem.Enabled = pasteToolStripMenuItem.Enabled;

						singleDeleteToolStripMenuItem.Visible = false;

						singleContextMenuStrip.Show(targetDataGridView, popupRectangle.Right, popupRectangle.Bottom);
					}

					e.Handled = true;
				}
				#endregion
			}
			catch (Exception)
			{
				// Any failure in key handling is reported only through the generic error popup.
				UI02_MessagePopup.ShowMEXX_UnknownError(this);
			}
		}

		/// <summary>
		/// リストビューセルの編集開始
		/// </summary>
		/// <param name="columnIndex">カラム位置</param>
		/// <param name="rowIndex">行位置</param>
		private void ListDataGridViewBeginEdit(int columnIndex, int rowIndex)
		{
			try
			{
				// Indexer throws if either index is out of range; the catch below turns that into
				// the error popup.
				DataGridViewCell targetCell = listDataGridView[columnIndex, rowIndex];

				#region "星マーク・倉庫入庫マークなら"

				// Star and warehouse marks flip between OnMark and OffMark. A value that is null
				// or not an int is left unchanged, but the clipboard is still dropped.
				if (columnIndex == starMarkColumn.Index || columnIndex == warehouseMarkColumn.Index)
				{
					if (targetCell.Value != null && targetCell.Value is int)
					{
						if (((int)targetCell.Value) == CommonConstants.OnMark)
						{
							targetCell.Value = CommonConstants.OffMark;
						}
						else
						{
							targetCell.Value = CommonConstants.OnMark;
						}
					}
					// クリップボード破棄
					this.ClipboardData = null;
				}
				#endregion
				#region "会社名・会社名フリガナ・名前・名前フリガナ・予約日なら"

				else if (columnIndex == companyNameColumn.Index || columnIndex == companyNameKanaColumn.Index || columnIndex == nameColumn.Index
					 || columnIndex == nameKanaColumn.Index || columnIndex == bookingDateColumn.Index || columnIndex == memoColumn.Index)
				{
					// Text, kana, booking date and memo columns use the grid's normal editor;
					// BeginEdit(true) selects all of the existing text.
					listDataGridView.BeginEdit(true);
				}
				#endregion
				#region "ブックマークなら"

				else if (columnIndex == bookmarkColumn.Index)
				{
					// Opens the bookmark editor as a modal dialog on the current card and disposes
					// it once it closes. Nothing opens when there is no current card.
					NameCardData cardData = this.Current;

					if (cardData != null)
					{
						this.ClipboardData = null;

						UI17_EditBookmarkPopup dialog = new UI17_EditBookmarkPopup();
						dialog.TargetNameCardData = cardData;
						dialog.ShowDialog(this);
						dialog.Dispose();
					}
				}
				#endregion
				#region "マイリストなら"

				else if (columnIndex == myListColumn.Index)
				{
					NameCardData cardData = this.Current;

					if (cardData != null)
					{
						this.ClipboardData = null;

						UI18_EditMyListPopup dialog = new UI18_EditMyListPopup();
						dialog.TargetNameCardData = cardData;
						dialog.ShowDialog(this);
						dialog.Dispose();
					}
				}
				#endregion
				#region "一括操作チェックマークなら"

				else if (columnIndex == checkedColumn.Index)
				{
					// Flips the check box and mirrors it in the row's Selected flag. That
					// selection change raises SelectionChanged, which runs ListSelectionUpdate.
					targetCell.Value = !((bool)(targetCell.Value));
					listDataGridView.Rows[rowIndex].Selected = (bool)targetCell.Value;
				}
				#endregion
			}
			catch (Exception)
			{
				UI02_MessagePopup.ShowMEXX_UnknownError(this);
			}
		}

		/// <summary>
		/// suspendSelectionChange is set by callers and around ClearSelection. selectionChanging is
		/// set by ListSelectionUpdate itself, because it changes selection and would re-enter this
		/// handler.
		/// </summary>
		private void listDataGridView_SelectionChanged(object sender, EventArgs e)
		{
			// 選択セルがクリアできないため回避
			if (suspendSelectionChange)
			{
				return;
			}

			if (selectionChanging)
			{
				return;
			}

			try
			{
				this.ListSelectionUpdate();
			}
			catch (Exception)
			{
				UI02_MessagePopup.ShowMEXX_UnknownError(this);
			}
		}

		/// <summary>
		/// リスト(DataGridView)の選択行を、バックグラウンドで編集中のチェックボックス選択行と同期させる
		/// </summary>
		private void ListSelectionUpdate()
		{
			// DataGridViewのカレントセル(フォーカス枠)のデータと紐づいているチェックボックスの
			// 項目を一致させないと、カレントセル移動処理を行った際に、行のチェックボックスのremoveが
			// 行われ、データを誤認する可能性がある。
			// 例) 2行目にチェック入ってる1行目にフォーカスしてる状態でチェック外して2とと3のチェック付けて。
			//     下にフォーカス移動し1行目のチェック無し入れると3行目だけチェック有り、2行目は無しになる
			try
			{
				// Raised before the loop because each row.Selected = true raises SelectionChanged
				// again. The finally block lowers the flag even if the loop throws. The loop only
				// adds selection: a selected row whose box is off stays selected. true.Equals is
				// false for a null value, so rows with no value yet are skipped.
				selectionChanging = true;
				foreach (DataGridViewRow row in listDataGridView.Rows)
				{
					if (!row.Selected)
					{
						// チェックON済み行なら「選択」（一覧を消している途中の行は値が null）
						if (true.Equals(row.Cells[checkedColumn.Index].Value))
						{
							row.Selected = true;
						}
					}
				}
			}
			finally
			{
				selectionChanging = false;
			}
		}

		/// <summary>
		/// チェックボックス連動まで保留
		/// </summary>
		public void SuspendSelectionChange()
		{
			// Callers bracket batch changes with this and ResumeSelectionChange, so
			// SelectionChanged does no syncing in between.
			suspendSelectionChange = true;
		}

		/// <summary>
		/// 選択系行を通常通り実行する
		/// </summary>
		public void ResumeSelectionChange()
		{
			suspendSelectionChange = false;
			// Resuming runs one sync straight away, so rows checked during the suspension become
			// selected.
			this.ListSelectionUpdate();
		}

		private void listDataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			try
			{
				#region "ヘッダー行判定"

				// Index -1 denotes a header cell, which has no value to check.
				if (e.ColumnIndex < 0 || e.RowIndex < 0)
				{
					// ヘッダー行なら何もしない
					return;
				}
				#endregion

				if (e.ColumnIndex == companyNameColumn.Index || e.ColumnIndex == companyNameKanaColumn.Index || e.ColumnIndex == nameColumn.Index || e.ColumnIndex == nameKanaColumn.Index)
				{
					if (e.FormattedValue == null || e.FormattedValue.ToString() == string.Empty || e.FormattedValue.ToString().Replace("　", "").Length == 0)
					{
						if (e.ColumnIndex == companyNameColumn.Index)
						{
							UI02_MessagePopup.ShowMW24_DisableEmptyCompanyName(this);
						}
						else if (e.ColumnIndex == companyNameKanaColumn.Index)
						{
							UI02_MessagePopup.ShowMW25_DisableEmptyCompanyNameKana(this);
						}
						else if (e.ColumnIndex == nameColumn.Index)
						{
							UI02_MessagePopup.ShowMW26_DisableEmptyName(this);
						}
						else
						{
							UI02_MessagePopup.ShowMW27_DisableEmptyNameKana(this);
						}
						// Cancelling keeps the cell in edit mode, so the user cannot leave it
						// until the value is not blank.
						e.Cancel = true;
					}
				}
			}
			catch (Exception)
			{
				UI02_MessagePopup.ShowMEXX_UnknownError(this);
			}
		}

		/// <summary>
		/// リストセルの編集開始時の処理をする
		/// </summary>
		private void listDataGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			try
			{
				#region "ヘッダー行は何もしない"

				// Starting an edit on any data cell except the bulk-check column discards the
				// clipboard contents.
				if (e.RowIndex < 0 || e.ColumnIndex < 0)
				{
					// ヘッダー行なら何もしない
					return;
				}
				else if (e.ColumnIndex == checkedColumn.Index)
				{
					// チェックボックス行なら何もしない
					return;
				}
				#endregion

				// クリップボード破棄
				this.ClipboardData = null;

			}
			catch (Exception)
			{
				UI02_MessagePopup.ShowMEXX_UnknownError(this);
			}
		}

		private void listDataGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
		{
		}

		private void listDataGridView_RowLeave(object sender, DataGridViewCellEventArgs e)
		{
		}

		private void listDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
		}

		/// <summary>
		/// currentRowIndex holds the row that was current before this change. That row and the new
		/// one are both invalidated so their per-row drawing is refreshed. The range check covers
		/// an old row that no longer exists.
		/// </summary>
		private void listDataGridView_CurrentCellChanged(object sender, EventArgs e)
		{
			try
			{
				#region "行を再描画"

				if (currentRowIndex >= 0 && currentRowIndex < listDataGridView.RowCount)
				{
					listDataGridView.InvalidateRow(currentRowIndex);
				}

				DataGridViewCell targetCell = listDataGridView.CurrentCell;
				if (targetCell != null)
				{
					currentRowIndex = targetCell.RowIndex;

					if (currentRowIndex >= 0)
					{
						listDataGridView.InvalidateRow(targetCell.RowIndex);
					}
				}
				else
				{
					// -1 marks that there is no current row, so the next change has no old row to
					// repaint.
					currentRowIndex = -1;
					return;
				}
				#endregion

				// Horizontal follow-up: a hidden column is scrolled to the first position. A
				// column that is displayed but clipped is nudged one column at a time, at most 10
				// times, until it fits between the left and right edges of the display area.
				int displayColumnCount = listDataGridView.DisplayedColumnCount(false);
				if (displayColumnCount > 0)
				{
					if (!targetCell.Displayed)
					{
						listDataGridView.FirstDisplayedScrollingColumnIndex = targetCell.OwningColumn.Index;
					}
					else
					{
						// Example: if the cell's right edge is past the grid's right edge, the
						// first displayed column index goes up by one and the rectangles are
						// measured again on the next pass.
						for (int scrollCount = 1; scrollCount <= 10; scrollCount++)
						{
							Rectangle cellRect = listDataGridView.GetCellDisplayRectangle(targetCell.ColumnIndex, targetCell.RowIndex, false);
							Rectangle gridRect = listDataGridView.DisplayRectangle;
							if (cellRect.Left < gridRect.Left)
							{
								listDataGridView.FirstDisplayedScrollingColumnIndex--;
							}
							else if (cellRect.Right > gridRect.Right)
							{
								listDataGridView.FirstDisplayedScrollingColumnIndex++;
							}
							else
							{
								break;
							}
						}
					}
				}
			}
			catch (Exception)
			{
				UI02_MessagePopup.ShowMEXX_UnknownError(this);
			}
		}

		private void listDataGridView_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
		{
			// Moving over the header cell of the check column (row index below 0) forces that
			// header cell to be redrawn.
			if (e.ColumnIndex == checkedColumn.Index && e.RowIndex < 0)
			{
				listDataGridView.InvalidateCell(checkedColumn.HeaderCell);
			}
		}

		#endregion
		#region "名刺表示パネルイベント"

		private void centerImageViewPanel_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				LinearGradientBrush brush;
				int x;
				int y;
				int width;
				int height;

				// Nothing is drawn while the zoom button is disabled.
				if (zoomToolStripButton.Enabled == false)
				{
					return;
				}
				int borderWidth = 1;

				// The rectangle is one pixel larger than the picture box on every side, so the
				// fill shows as a 1-pixel silver frame around the image. Start and end colours are
				// the same, so the gradient brush gives a plain fill.
				x = cardImagePictureBox.Location.X - borderWidth;
				y = cardImagePictureBox.Location.Y - borderWidth;
				width = cardImagePictureBox.ClientSize.Width + (borderWidth * 2);
				height = cardImagePictureBox.ClientSize.Height + (borderWidth * 2);

				brush = new LinearGradientBrush(new Rectangle(x, y, width, height), Color.Silver, Color.Silver, LinearGradientMode.ForwardDiagonal);

				e.Graphics.FillRectangle(brush, x, y, width, height);
				brush.Dispose();
				brush = null;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// 表示サイズ変更時
		/// </summary>
		private void centerImageViewPanel_Resize(object sender, EventArgs e)
		{
			try
			{
				// Resizing the panel recentres the picture and repaints the frame drawn in the
				// Paint handler.
				SetNameCardImageLocation();
				centerImageViewPanel.Invalidate(false);
			}
			catch (Exception)
			{
				UI02_MessagePopup.ShowMEXX_UnknownError(this);
			}
		}

		#endregion
		#region "名刺表示イベント"

		private void cardImagePictureBox_Resize(object sender, EventArgs e)
		{
			try
			{
				SetNameCardImageLocation();
				centerImageViewPanel.Invalidate(false);
			}
			catch (Exception)
			{
				UI02_MessagePopup.ShowMEXX_UnknownError(this);
			}
		}

		/// <summary>
		/// PictureBoxを表示サイズに従って配地する
		/// </summary>
		private void SetNameCardImageLocation()
		{
			// Location inside an auto-scrolling panel is relative to the visible area, so the
			// current scroll offsets are subtracted after centring.
			int scrollX = centerImageViewPanel.HorizontalScroll.Value;
			int scrollY = centerImageViewPanel.VerticalScroll.Value;

			// Centres the picture with at least a 10-pixel margin. Example: panel 500 wide with
			// picture 364 gives x 68; with picture 728 the result is negative and becomes 10.
			int x = ((centerImageViewPanel.Width - cardImagePictureBox.Width) / 2);
			int y = ((centerImageViewPanel.Height - cardImagePictureBox.Height) / 2);

			x = x < 10 ? 10 : x;
			y = y < 10 ? 10 : y;

			x = x - scrollX;
			y = y - scrollY;

			cardImagePictureBox.Location = new Point(x, y);

			// Switching AutoScroll off and on again makes the panel re-evaluate its scroll bars
			// once the picture fits in at least one direction with its 10-pixel margins (20 in
			// total).
			if (cardImagePictureBox.Width + 20 <= centerImageViewPanel.Width || cardImagePictureBox.Height + 20 <= centerImageViewPanel.Height)
			{
				centerImageViewPanel.AutoScroll = false;
				centerImageViewPanel.AutoScroll = true;
			}
		}

		/// <summary>
		/// 名刺画像のサイズを拡大倍率に従って変更する
		/// </summary>
		private void SetNameCardImageSize(int x, int y)
		{
			// x and y are a click point on the picture, or -1,-1 when the zoom came from the menu.
			// They decide whether scrolling follows the click or keeps its relative position.
			Size changeSize;
			Size oldSize;

			oldSize = cardImagePictureBox.ClientSize;

			if (zoomRate25ToolStripMenuItem.Checked)
			{
				// Sizes scale with the rate from 364x220 at 100%. The final else covers the 200%
				// item and any other state.
				changeSize = new Size(91, 55);
			}
			else if (zoomRate50ToolStripMenuItem.Checked)
			{
				changeSize = new Size(182, 110);
			}
			else if (zoomRate100ToolStripMenuItem.Checked)
			{
				changeSize = new Size(364, 220);
			}
			else if (zoomRate150ToolStripMenuItem.Checked)
			{
				changeSize = new Size(546, 330);
			}
			else
			{
				changeSize = new Size(728, 440);
			}

			// Returns when the size is unchanged, leaving the scroll position untouched.
			if (changeSize.Height == oldSize.Height && changeSize.Width == oldSize.Width)
			{
				return;
			}

			// Scroll state is captured before resizing, because the new picture size changes the
			// panel's scroll range.
			bool horizontalVisible = centerImageViewPanel.HorizontalScroll.Visible;
			bool verticalVisible = centerImageViewPanel.VerticalScroll.Visible;

			int oldX = centerImageViewPanel.HorizontalScroll.Value;
			int oldY = centerImageViewPanel.VerticalScroll.Value;
			int oldMaxX = centerImageViewPanel.HorizontalScroll.Maximum;
			int oldMaxY = centerImageViewPanel.VerticalScroll.Maximum;
			int oldLargeX = centerImageViewPanel.HorizontalScroll.LargeChange;
			int oldLargeY = centerImageViewPanel.VerticalScroll.LargeChange;

			cardImagePictureBox.ClientSize = changeSize;

			int newX = 0;
			int newY = 0;

			if (centerImageViewPanel.HorizontalScroll.Visible)
			{
				// Click zoom: the click's share of the old width is applied to the new width, then
				// half the usable client width is subtracted so that point lands mid-view.
				// Example: old width 364, click at 182 (50%), new width 546 gives 273; with client
				// width 500, centerX is 240 and newX is 33.
				if (x >= 0 && y >= 0)
				{
					// 拡大縮小ボタン操作の場合（クリック位置はピクチャ上の位置なので、スクロール量は足さない）
					// 変更前のＰＩＣサイズに対するクリック位置をパーセントで求め
					float xPer = (float)x / (float)oldSize.Width;
					// 新しいピクチャサイズでの表示開始位置を算出する
					x = (int)(changeSize.Width * xPer);
					// 求めたい位置をここまでに計算し使用する
					int centerX = (centerImageViewPanel.ClientSize.Width - 20) / 2;
					newX = x - centerX;
				}
				else if (!horizontalVisible)
				{
					// When the bar has just appeared, the view starts centred within the scroll
					// range.
					newX = (centerImageViewPanel.HorizontalScroll.Maximum - centerImageViewPanel.HorizontalScroll.LargeChange) / 2;
				}
				else if (oldX > 0 && (oldMaxX - oldLargeX) > 0)
				{
					// When the bar was already visible, its relative position is kept. Example:
					// old value 100 of a range of 200 (Maximum minus LargeChange) is 0.5, applied
					// to the new range.
					float xPer = (float)oldX / (float)(oldMaxX - oldLargeX);
					newX = (int)((centerImageViewPanel.HorizontalScroll.Maximum - centerImageViewPanel.HorizontalScroll.LargeChange) * xPer);
				}
			}

			if (centerImageViewPanel.VerticalScroll.Visible)
			{
				if (x >= 0 && y >= 0)
				{
					// Vertical counterpart of the click-point calculation, using heights.
					float yPer = (float)y / (float)oldSize.Height;
					y = (int)(changeSize.Height * yPer);
					int centerY = (centerImageViewPanel.ClientSize.Height - 20) / 2;
					newY = y - centerY;
				}
				else if (!verticalVisible)
				{
					newY = (centerImageViewPanel.VerticalScroll.Maximum - centerImageViewPanel.VerticalScroll.LargeChange) / 2;
				}
				else if (oldY > 0 && (oldMaxY - oldLargeY) > 0)
				{
					float yPer = (float)oldY / (float)(oldMaxY - oldLargeY);
					newY = (int)((centerImageViewPanel.VerticalScroll.Maximum - centerImageViewPanel.VerticalScroll.LargeChange) * yPer);
				}
			}

			// Clamped to 0 through Maximum. AutoScrollPosition is given positive offsets and the
			// panel scrolls to them.
			if (newX < 0)
			{
				newX = 0;
			}
			if (newX > centerImageViewPanel.HorizontalScroll.Maximum)
			{
				newX = centerImageViewPanel.HorizontalScroll.Maximum;
			}
			if (newY < 0)
			{
				newY = 0;
			}
			if (newY > centerImageViewPanel.VerticalScroll.Maximum)
			{
				newY = centerImageViewPanel.VerticalScroll.Maximum;
			}

			centerImageViewPanel.AutoScrollPosition = new Point(newX, newY);
		}

		private void centerImageViewPanel_Click(object sender, EventArgs e)
		{
			try
			{
				// Clicking the panel or the picture moves focus to the panel.
				centerImageViewPanel.Focus();
			}
			catch (Exception)
			{
				UI02_MessagePopup.ShowMEXX_UnknownError(this);
			}
		}

		private void cardImagePictureBox_Click(object sender, EventArgs e)
		{
			try
			{
				centerImageViewPanel.Focus();
			}
			catch (Exception)
			{
				UI02_MessagePopup.ShowMEXX_UnknownError(this);
			}
		}

		private void cardImagePictureBox_MouseDown(object sender, MouseEventArgs e)
		{
			try
			{
				// Zoom by click applies only with the left button while zoom mode is on. The
				// cursor shape (plus or minus) decides the direction.
				if (e.Button == MouseButtons.Left && zoomToolStripButton.Checked)
				{
					try
					{
						// isPartZoom tells the rate CheckedChanged handler to skip its own resize,
						// so SetNameCardImageSize runs once, with the click point. The finally
						// block clears the flag on every path, including the early return and
						// exceptions.
						isPartZoom = true;
						if (cardImagePictureBox.Cursor == plusCursor)
						{
							zoomRatePlusToolStripMenuItem.PerformClick();
						}
						else if (cardImagePictureBox.Cursor == minusCursor)
						{
							zoomRateMinusToolStripMenuItem.PerformClick();
						}
						else
						{
							return;
						}
						SetNameCardImageSize(e.X, e.Y);
					}
					finally
					{
						isPartZoom = false;
					}
				}
			}
			catch (Exception)
			{
				UI02_MessagePopup.ShowMEXX_UnknownError(this);
			}
		}

		/// <summary>
		/// 表裏切り替えボタンクリック時（チェック反転のみ行う）
		/// </summary>
		private void changeViewSideToolStripButton_Click(object sender, EventArgs e)
		{
			try
			{
				// Enablement is refreshed first, so a click on a button that has just become
				// disabled does not flip the side.
				SetImageViewEnabled();
				if (changeViewSideToolStripButton.Enabled)
				{
					changeViewSideToolStripButton.Checked = !changeViewSideToolStripButton.Checked;
					SetNameCardImage();
				}
			}
			catch (Exception)
			{
				UI02_MessagePopup.ShowMEXX_UnknownError(this);
			}
		}

		/// <summary>
		/// 表裏切り替えボタン押下時に行う表示切り替え処理
		/// </summary>
		private void changeViewSideToolStripButton_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// Checked shows the front-side icon and label; unchecked shows the back-side ones.
				if (changeViewSideToolStripButton.Checked)
				{
					changeViewSideToolStripButton.Image = Properties.Resources.frontImageViewButton;
					changeViewSideToolStripButton.Text = " 表面表示";
				}
				else
				{
					changeViewSideToolStripButton.Image = Properties.Resources.backImageViewButton;
					changeViewSideToolStripButton.Text = " 裏面表示";
				}
			}
			catch (Exception)
			{
				UI02_MessagePopup.ShowMEXX_UnknownError(this);
			}
		}

		private void zoomRateToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				ToolStripMenuItem item = sender as ToolStripMenuItem;

				// Only the item becoming checked acts; the matching uncheck events are ignored.
				// The drop-down shows the checked item's text.
				if (item != null && item.Checked)
				{
					zoomRateToolStripDropDownButton.Text = item.Text;

					if (!this.isPartZoom)
					{
						// -1,-1 means no click point, so scrolling keeps its relative position or
						// centres.
						SetNameCardImageSize(-1, -1);
					}
				}
			}
			catch (Exception)
			{
				UI02_MessagePopup.ShowMEXX_UnknownError(this);
			}
		}

		private void zoomRateToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				ToolStripMenuItem item = sender as ToolStripMenuItem;

				// Makes the rate items behave as a single choice: every other rate item is
				// unchecked first, then this one is checked, which raises CheckedChanged. The
				// plus/minus items are excluded, and clicking the already-checked item does
				// nothing.
				if (item != null && item.Checked == false)
				{
					foreach (ToolStripItem dropDownItem in zoomRateToolStripDropDownButton.DropDownItems)
					{
						ToolStripMenuItem menuItem = dropDownItem as ToolStripMenuItem;
						if (menuItem != null)
						{
							if (menuItem != zoomRatePlusToolStripMenuItem && menuItem != zoomRateMinusToolStripMenuItem)
							{
								if (menuItem != item)
								{
									menuItem.Checked = false;
								}
							}
						}
					}
					item.Checked = true;
				}
			}
			catch (Exception)
			{
				UI02_MessagePopup.ShowMEXX_UnknownError(this);
			}
		}

		private void zoomRatePlusToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				// Steps up one rate. At 200% nothing changes. Unchecking first means the uncheck
				// event is ignored, and the check on the next item triggers the resize.
				if (zoomRate25ToolStripMenuItem.Checked)
				{
					zoomRate25ToolStripMenuItem.Checked = false;
					zoomRate50ToolStripMenuItem.Checked = true;
				}
				else if (zoomRate50ToolStripMenuItem.Checked)
				{
					zoomRate50ToolStripMenuItem.Checked = false;
					zoomRate100ToolStripMenuItem.Checked = true;
				}
				else if (zoomRate100ToolStripMenuItem.Checked)
				{
					zoomRate100ToolStripMenuItem.Checked = false;
					zoomRate150ToolStripMenuItem.Checked = true;
				}
				else if (zoomRate150ToolStripMenuItem.Checked)
				{
					zoomRate150ToolStripMenuItem.Checked = false;
					zoomRate200ToolStripMenuItem.Checked = true;
				}
			}
			catch (Exception)
			{
				UI02_MessagePopup.ShowMEXX_UnknownError(this);
			}
		}

		private void zoomRateMinusToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				// Steps down one rate, with the same uncheck-then-check order. At 25% nothing
				// changes.
				if (zoomRate200ToolStripMenuItem.Checked)
				{
					zoomRate200ToolStripMenuItem.Checked = false;
					zoomRate150ToolStripMenuItem.Checked = true;
				}
				else if (zoomRate150ToolStripMenuItem.Checked)
				{
					zoomRate150ToolStripMenuItem.Checked = false;
					zoomRate100ToolStripMenuItem.Checked = true;
				}
				else if (zoomRate100ToolStripMenuItem.Checked)
				{
					zoomRate100ToolStripMenuItem.Checked = false;
					zoomRate50ToolStripMenuItem.Checked = true;
				}
				else if (zoomRate50ToolStripMenuItem.Checked)
				{
					zoomRate50ToolStripMenuItem.Checked = false;
					zoomRate25ToolStripMenuItem.Checked = true;
				}
			}
			catch (Exception)
			{
				UI02_MessagePopup.ShowMEXX_UnknownError(this);
			}
		}

		private void zoomToolStripButton_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (zoomToolStripButton.Checked)
				{
					// MouseDown compares the cursor with plusCursor and minusCursor, so leaving
					// zoom mode resets it to Default and clicks no longer zoom.
					cardImagePictureBox.Cursor = plusCursor;
				}
				else
				{
					cardImagePictureBox.Cursor = Cursors.Default;
				}
			}
			catch (Exception)
			{
				UI02_MessagePopup.ShowMEXX_UnknownError(this);
			}
		}

		private void UI01_MainForm_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				// Holding Alt in zoom mode switches to the zoom-out cursor; KeyUp switches back to
				// plus once Alt is released.
				if (e.Alt && zoomToolStripButton.Checked)
				{
					cardImagePictureBox.Cursor = minusCursor;
				}
			}
			catch (Exception)
			{
				UI02_MessagePopup.ShowMEXX_UnknownError(this);
			}
		}

		private void UI01_MainForm_KeyUp(object sender, KeyEventArgs e)
		{
			try
			{
				if (!e.Alt && zoomToolStripButton.Checked)
				{
					cardImagePictureBox.Cursor = plusCursor;
				}
			}
			catch (Exception)
			{
				UI02_MessagePopup.ShowMEXX_UnknownError(this);
			}
		}

		/// <summary>
		/// 戻るボタンフォーカス時
		/// </summary>
		private void moveButton_Enter(object sender, EventArgs e)
		{
			try
			{
				Button colorButton = sender as Button;
				if (colorButton != null)
				{
					colorButton.UseVisualStyleBackColor = false;
					// Blends the highlight colour towards white at half opacity: each channel is
					// 0.4 × highlight + 153, so it stays within 153 to 255. Example: highlight (0,
					// 120, 215) gives (153, 201, 239).
					colorButton.BackColor = Color.FromArgb(
						128,
						(int)(SystemColors.Highlight.R * 0.4 + 153),
						(int)(SystemColors.Highlight.G * 0.4 + 153),
						(int)(SystemColors.Highlight.B * 0.4 + 153));
				}
			}
			catch (Exception)
			{
				UI02_MessagePopup.ShowMEXX_UnknownError(this);
			}
		}

		/// <summary>
		/// 戻るボタンがフォーカスを失ったとき
		/// </summary>
		private void previousNameCardButton_Leave(object sender, EventArgs e)
		{
			try
			{
				Button colorButton = sender as Button;
				if (colorButton != null)
				{
					// Restores the default look set aside on Enter.
					colorButton.BackColor = SystemColors.Control;
					colorButton.UseVisualStyleBackColor = true;
				}
			}
			catch (Exception)
			{
				UI02_MessagePopup.ShowMEXX_UnknownError(this);
			}
		}

		/// <summary>
		/// 戻るボタンクリック時の処理
		/// </summary>
		private void previousNameCardButton_Click(object sender, EventArgs e)
		{
			try
			{
				this.MoveCurrentCell(false);
			}
			catch (Exception)
			{
				UI02_MessagePopup.ShowMEXX_UnknownError(this);
			}
		}

		/// <summary>
		/// 進むボタンクリック時の処理
		/// </summary>
		private void nextNameCardButton_Click(object sender, EventArgs e)
		{
			try
			{
				this.MoveCurrentCell(true);
			}
			catch (Exception)
			{
				UI02_MessagePopup.ShowMEXX_UnknownError(this);
			}
		}

		/// <summary>
		/// 現在のリストセルを前後に移動する
		/// </summary>
		/// <param name="next">進むならTrue、戻るならFalse</param>
		private void MoveCurrentCell(bool next)
		{
			// Moves the current row one step and wraps at either end, keeping the same column.
			// Example with 5 rows: next from row 4 goes to row 0; previous from row 0 goes to row
			// 4. Nothing happens without a current cell.
			DataGridViewCell currentCell = listDataGridView.CurrentCell;

			if (currentCell == null)
			{
				return;
			}

			int previousIndex = currentCell.RowIndex;

			int startLine;
			int endLine;
			int move;

			// 移動位置を算出
			if (next)
			{
				startLine = 0;
				endLine = listDataGridView.Rows.Count - 1;
				move = 1;
			}
			else
			{
				endLine = 0;
				startLine = listDataGridView.Rows.Count - 1;
				move = -1;
			}

			int currentIndex;

			if (previousIndex == endLine)
			{
				currentIndex = startLine;
			}
			else
			{
				currentIndex = previousIndex + move;
			}

			// This ClearSelection is not suspended, so SelectionChanged re-selects checked rows.
			// Only the new current cell is then selected explicitly.
			listDataGridView.ClearSelection();
			listDataGridView.CurrentCell = listDataGridView[currentCell.ColumnIndex, currentIndex];
			listDataGridView.CurrentCell.Selected = true;

			// Scrolls only when the new row is off screen, putting it at the top.
			if (!listDataGridView.CurrentCell.Displayed)
			{
				// 現在のセルが表示されていなければ表示位置を変更する
				int displayedRows = listDataGridView.DisplayedRowCount(false);
				if (displayedRows > 0)
				{
					// 行スクロール位置を変更する
					listDataGridView.FirstDisplayedScrollingRowIndex = currentIndex;
				}
			}
		}

		#endregion
		#region "個人情報グリッドイベント"

		private void personalDataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			try
			{
				// Only data rows whose bound item is PersonalNameCardData are drawn here; the rest
				// fall through to default painting.
				if (e.RowIndex < 0)
				{
					return;
				}

				PersonalNameCardData data = personalDataGridView.Rows[e.RowIndex].DataBoundItem as PersonalNameCardData;
				if (data == null)
				{
					return;
				}

				if (e.ColumnIndex < 0)
				{
					// The row header is drawn only on rows with SubNumber 1. The star mark row
					// shows the star image centred; other rows show HeaderText 20 pixels from the
					// left, vertically centred. Setting Handled stops the default header drawing.
					if (data.SubNumber == 1)
					{
						e.Paint(e.ClipBounds, DataGridViewPaintParts.All);

						if (data.ColumnName == NameCardDataColumnNames.StarMark)
						{
							// 星マーク位置は中央
							Image image = Properties.Resources.starMarkImage;
							int imageX = e.CellBounds.X + ((e.CellBounds.Width - image.Width) / 2);
							int imageY = e.CellBounds.Y + ((e.CellBounds.Height - image.Height) / 2);
							e.Graphics.DrawImage(image, imageX, imageY);
						}
						else
						{
							// ヘッダー位置は左ぞろえ
							Rectangle rect = new Rectangle(e.CellBounds.X + 20, e.CellBounds.Y, e.CellBounds.Width - 20, e.CellBounds.Height);
							TextRenderer.DrawText(e.Graphics, data.HeaderText, e.CellStyle.Font, rect, e.CellStyle.ForeColor, TextFormatFlags.VerticalCenter);
						}
						e.Handled = true;
					}
				}

				// 星マークは画像を表示する
				if (e.ColumnIndex == personalValueColumn.Index && data.ColumnName == NameCardDataColumnNames.StarMark)
				{
					// The value cell of the star mark row paints its background, border, focus and
					// selection but not its content, then draws the card's star image 3 pixels
					// from the left, vertically centred.
					Image image = data.BoundData.StarMarkImage;
					DataGridViewPaintParts part =
						DataGridViewPaintParts.Background |
						DataGridViewPaintParts.Border |
						DataGridViewPaintParts.Focus |
						DataGridViewPaintParts.SelectionBackground;
					e.Paint(e.ClipBounds, part);
					Rectangle rect = new Rectangle(e.CellBounds.X + 3, e.CellBounds.Y + ((e.CellBounds.Height - image.Height) / 2), image.Width, image.Height);
					e.Graphics.DrawImage(image, rect);
					e.Handled = true;
				}
			}
			catch (Exception)
			{
			}
		}
		#endregion
	}
}
