/*
 * A DataView over a NameCardDataTable in which each row mirrors one NameCardData. Add copies a
 * card's fields into a new row and stores the card object itself in BoundItem. The ResetBindings
 * overloads and ResetNumber later find rows through BoundItem and copy the object's current values
 * back. A change made to a NameCardData therefore shows in the view only after one of these
 * refresh methods runs.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace LansaNo.AldaVik.Data.View
{
	/// <summary>
	/// ==================================================
	/// 名刺管理用ビュー
	/// ==================================================
	/// </summary>
	public class NameCardDataView : DataView
	{		
		// コンストラクタ
		public NameCardDataView()
		{
			// Only rows with Visible true and IsDeleted false appear, ordered by Number, so a
			// refresh that flips either flag makes the row leave or re-enter the view.
			Table = new NameCardDataTable("NameCardDataTable");
			RowFilter = "(Visible = True) AND (IsDeleted = False)";
			Sort = "Number";
		}


		// 追加
		public void Add(NameCardData data)
		{
			// NewRow only creates a row with the table's columns. The row joins the table, and the
			// view, when Rows.Add runs after all values are set.
			DataRow row = Table.NewRow();

			row.BeginEdit();
			row["Number"] = data.Number;
			row["Checked"] = data.Checked;
			row["StarMark"] = data.StarMark;
			row["CompanyName"] = data.CompanyName;
			row["CompanyNameKana"] = data.CompanyNameKana;
			row["Name"] = data.Name;
			row["NameKana"] = data.NameKana;
			row["BookingDate"] = data.BookingDate;
			row["Memo"] = data.Memo;
			row["Bookmark"] = data.BookmarkString;
			row["WarehouseMark"] = data.WarehouseMark;
			row["MyList"] = data.MyListString;
			row["BackImageMark"] = data.BackImageMark;
			row["ViewHistoryDate"] = data.ViewHistoryDateString;
			row["Visible"] = data.Visible;
			row["IsDeleted"] = data.IsDeleted;
			// Keeps the card object itself, which every refresh method reads back to find and
			// update this row.
			row["BoundItem"] = data;
			row.EndEdit();
			Table.Rows.Add(row);
		}


		// 消去
		public void Clear()
		{
			Table.Clear();
		}
		

		/// <summary>
		/// BindingSourceの現在アイテムが自身のビューを元にしているときに、
		/// それらの内容を再取得して更新するために呼び出す。
		/// </summary>
		public void ResetBindings()
		{
			// The filter is removed during the update and put back in finally. This way it is
			// applied once over the finished values and is restored even if a cast below throws.
			string rowFilter = RowFilter;
			RowFilter = null;
			try
			{
				// テーブルを更新して、
				// タグのアイテムをすべて名刺管理データ（NameCardData）に再取得する。
				foreach(DataRow row in Table.Rows)
					{
				// テーブルに格納されている名刺管理データを取得する。
					NameCardData nameCaedData = row["BoundItem"] as NameCardData;

					if (nameCaedData != null)
					{
						// BeginEdit is called at most once per row, on the first column that
						// differs, and EndEdit only if something changed. For example, a card
						// whose only change is its Memo gets one edit that sets just column 8, and
						// unchanged rows are never touched.
						bool edit = false;

						// Columns are read by position and cast directly, so a DBNull in a
						// compared column throws InvalidCastException and ends the loop.
						if ((int)row[0] != nameCaedData.Number)
						{
							if (!edit)
							{
								row.BeginEdit();
								edit = true;
							}
							row[0] = nameCaedData.Number;
						}
						if ((bool)row[1] != nameCaedData.Checked)
						{
							if (!edit)
							{
								row.BeginEdit();
								edit = true;
							}
							row[1] = nameCaedData.Checked;
						}
						if ((int)row[2] != nameCaedData.StarMark)
						{
							if (!edit)
							{
								row.BeginEdit();
								edit = true;
							}
							row[2] = nameCaedData.StarMark;
						}
						if ((string)row[3] != nameCaedData.CompanyName)
						{
							if (!edit)
							{
								row.BeginEdit();
							 edit = true;
							}
							row[3] = nameCaedData.CompanyName;
						}
						if ((string)row[4] != nameCaedData.CompanyNameKana)
						{
							if (!edit)
							{
								row.BeginEdit();
								edit = true;
							}
							row[4] = nameCaedData.CompanyNameKana;
						}
						if ((string)row[5] != nameCaedData.Name)
						{
							if (!edit)
							{
								row.BeginEdit();
								edit = true;
							}
							row[5] = nameCaedData.Name;
						}
						if ((string)row[6] != nameCaedData.NameKana)
						{
							if (!edit)
							{
								row.BeginEdit();
								edit = true;
							}
							row[6] = nameCaedData.NameKana;
						}
						// The date is read once, so the comparison and the assignment use the same
						// value.
						DateTime bookingDateCopy = nameCaedData.BookingDate; 
						if ((DateTime)row[7] != bookingDateCopy)
						{
							if (!edit)
							{
								row.BeginEdit();
								edit = true;
							}
							row[7] = bookingDateCopy;
						}
						if ((string)row[8] != nameCaedData.Memo)
						{
							if (!edit)
							{
								row.BeginEdit();
								edit = true;
							}
							row[8] = nameCaedData.Memo;
						}
						if ((string)row[9] != nameCaedData.BookmarkString)
						{
							if (!edit)
							{
								row.BeginEdit();
								edit = true;
							}
							row[9] = nameCaedData.BookmarkStringCache;
						}
						if ((int)row[10] != nameCaedData.WarehouseMark)
						{
							if (!edit)
							{
								row.BeginEdit();
								edit = true;
							}
							row[10] = nameCaedData.WarehouseMark;
						}
						if ((string)row[11] != nameCaedData.MyListString)
						{
							if (!edit)
							{
								row.BeginEdit();
								edit = true;
							}
							row[11] = nameCaedData.MyListStringCache;
						}
						if ((int)row[12] != nameCaedData.BackImageMark)
						{
							if (!edit)
							{
								row.BeginEdit();
								edit = true;
							}
							row[12] = nameCaedData.BackImageMark;
						}
						if ((string)row[13] != nameCaedData.ViewHistoryDateString)
						{
							if (!edit)
							{
								row.BeginEdit();
								edit = true;
							}
							row[13] = nameCaedData.ViewHistoryDateString;
						}
						if ((bool)row[14] != nameCaedData.Visible)
						{
							if (!edit)
							{
								row.BeginEdit();
							edit = true;
							}
							row[14] = nameCaedData.Visible;
						}
						if ((bool)row[15] != nameCaedData.IsDeleted)
						{
							if (!edit)
							{
								row.BeginEdit();
								edit = true;
							}
							row[15] = nameCaedData.IsDeleted;
						}
						if (edit)
						{
							row.EndEdit();
						}
					}
				}
			}
			finally
			{
				RowFilter = rowFilter;
			}
		}


		// 指定した名刺管理データを元にテーブルの内容を更新する。
		public void ResetBindings(NameCardData data)
		{
			// Rows are matched by InternalId, not by reference. A different object with the same
			// id therefore refreshes the row and also becomes its new BoundItem. Only the first
			// match is updated, and with no match nothing changes.
			foreach (DataRow row in Table.Rows)
			{
				NameCardData boundItem = row["BoundItem"] as NameCardData;
				if (boundItem != null && boundItem.InternalId == data.InternalId)
				{
					row.BeginEdit();
					row["Number"] = data.Number;
					row["Checked"] = data.Checked;
					row["StarMark"] = data.StarMark;
					row["CompanyName"] = data.CompanyName;
					row["CompanyNameKana"] = data.CompanyNameKana;
					row["Name"] = data.Name;
					row["NameKana"] = data.NameKana;
					row["BookingDate"] = data.BookingDate;
					row["Memo"] = data.Memo;
					row["Bookmark"] = data.BookmarkString;
					row["WarehouseMark"] = data.WarehouseMark;
					row["MyList"] = data.MyListString;
					row["BackImageMark"] = data.BackImageMark;
					row["ViewHistoryDate"] = data.ViewHistoryDateString;
					row["Visible"] = data.Visible;
					row["IsDeleted"] = data.IsDeleted;
					row["BoundItem"] = data;
					row.EndEdit();
					break;
				}
			}
		}


		// Numberだけ反映する
		public void ResetNumber()
		{
			foreach (DataRow row in Table.Rows)
			{
				NameCardData nameCard = row["BoundItem"] as NameCardData;
				if (nameCard != null)
				{
					// Comparing first leaves rows whose Number is unchanged unedited. A changed
					// number makes the view re-sort, because it sorts on Number.
					if ((int)row["Number"] != nameCard.Number)
					{
						row.BeginEdit();
						row["Number"] = nameCard.Number;
						row.EndEdit();
					}
				}
			}
		}
	}
}
