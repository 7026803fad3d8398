/*
 * Lets the user pick one in-use my-list as a filter. On load, every in-use list is flagged checked
 * or unchecked by comparing its name with the current filter's my-list, and the lists are bound to
 * the grid. A change in the check column is committed at once. On an OK close, the first checked
 * entry becomes SelectedMyList. Escape cancels the dialog, and an exception shows the
 * unknown-error popup.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Constants;

namespace LansaNo.AldaVik.Forms
{
	public partial class UI16_SelectFilteringMyListPopup : LansaNo.AldaVik.Forms.UI00_PopupBase
	{
		/// <summary>
		/// Stays null after a cancel, and also after OK if no row is checked.
		/// </summary>
		private MyListData selectedMyList;

		public MyListData SelectedMyList
		{
			get
			{
				return this.selectedMyList;
			}
		}

		public UI16_SelectFilteringMyListPopup()
		{
			this.InitializeComponent();
			this.selectedMyList = null;
		}

		private void UI16_SelectFilteringMyListPopup_FormClosed(object sender, FormClosedEventArgs e)
		{
			try
			{
				// Reset first, so a cancel or a failure never leaves an earlier choice.
				this.selectedMyList = null;
				if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					// Only the first checked entry is taken, so if several are checked the later
					// ones are ignored.
					foreach (object list in this.myListDataBindingSource.List)
					{
						MyListData myListDatum = list as MyListData;
						if (myListDatum == null || !myListDatum.Checked)
						{
							continue;
						}
						this.selectedMyList = myListDatum;
						break;
					}
				}
			}
			catch (Exception)
			{
				UI02_MessagePopup.ShowMEXX_UnknownError(this);
				this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			}
		}

		private void UI16_SelectFilteringMyListPopup_Load(object sender, EventArgs e)
		{
			try
			{
				DataManager instance = DataManager.Instance;
				MyListData myList = instance.FilterConditionData.MyList;
				// The Checked flags are written onto these same list objects, which stay bound to
				// the grid.
				List<MyListData> usingList = instance.MyListTable.UsingList;
				foreach (MyListData myListDatum in usingList)
				{
					// Matching is by Name, so every list sharing the filter's name gets checked,
					// and a null filter list unchecks them all.
					if (myList != null && myList.Name == myListDatum.Name)
					{
						myListDatum.Checked = true;
					}
					else
					{
						myListDatum.Checked = false;
					}
				}
				this.myListDataBindingSource.DataSource = usingList;
			}
			catch (Exception)
			{
				UI02_MessagePopup.ShowMEXX_UnknownError(this);
				this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			}
		}

		private void myListDataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			try
			{
				// Commits the edit while the cell is still current, so a check change reaches the
				// bound data right away.
				if (this.myListDataGridView.CurrentCellAddress.X == this.checkedColumn.Index && this.myListDataGridView.IsCurrentCellDirty)
				{
					this.myListDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
				}
			}
			catch (Exception)
			{
				UI02_MessagePopup.ShowMEXX_UnknownError(this);
			}
		}

		/// <summary>
		/// With an empty handler, the grid does not show its default data-error dialog.
		/// </summary>
		private void myListDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			bool handled;
			try
			{
				// Only an Escape key-down is intercepted, and every other message goes to the base
				// handling.
				if (msg.Msg != WindowsConstants.WM_KEYDOWN || keyData != Keys.Escape)
				{
					handled = base.ProcessCmdKey(ref msg, keyData);
				}
				else
				{
					// Setting DialogResult on the modal form closes it, and FormClosed then leaves
					// SelectedMyList null.
					this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
					handled = true;
				}
			}
			catch (Exception)
			{
				UI02_MessagePopup.ShowMEXX_UnknownError(this);
				// After an error the key is reported as not handled.
				handled = false;
			}
			return handled;
		}
	}
}
