/*
 * Edits a card's registration date through the calendar editing control, first in the list grid
 * and then in the single-card grid. Each change must land on the bound card and be reverted by the
 * Undo menu item.
 */
using System;
using System.Windows.Forms;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Forms;
using LansaNo.AldaVik.Forms.Controls;
using Xunit;
using static LansaNo.AldaVik.Tests.TestForms;

namespace LansaNo.AldaVik.Tests
{
    /// <summary>
    /// 登録日をカレンダーで編集するテストです（名刺一覧と、選んだ名刺 1 枚の個人情報の表）。
    /// 名刺 n の登録日は 2010年9月n日 10:20:30（<see cref="TestData.MakePitrecFolder"/>）。
    /// </summary>
    public class RegistrationDateTests
    {
        [Fact]
        public void EditTheRegistrationDateInTheListAndInTheCardAndUndoIt()
        {
            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm form = Open(TestData.MakePitrecFolder());
                try
                {
                    DialogDriver driver = new DialogDriver();
                    // first is the bound object of list row 0. Both edits and both undos are
                    // checked on this same instance.
                    NameCardData first = form.DataBoundItem(0);
                    DateTime before = first.BookingDate;
                    DateTime date = new DateTime(2012, 3, 4, 5, 6, 7);

                    // 名刺一覧の登録日のセルをカレンダーで編集する
                    EditDate(form.ListDataGridView, Column(form, "BookingDate"), 0, date);
                    Assert.Equal(date, first.BookingDate);
                    Click(form, driver, "undoToolStripMenuItem");
                    Assert.Equal(before, first.BookingDate);

                    // 個人情報の表（名刺 1）の登録日の行をカレンダーで編集する
                    DataGridView personal = form.PersonalDataGridView;
                    // The BookingDate row is found by scanning the bound PersonalNameCardData
                    // items. If none matched, Rows[row] would throw once the index passed the last
                    // row.
                    int row = 0;
                    while (((PersonalNameCardData)personal.Rows[row].DataBoundItem).ColumnName != "BookingDate") row++;
                    // A date one day later is used, so this edit differs both from the first edit
                    // and from the original value.
                    EditDate(personal, 0, row, date.AddDays(1));
                    Assert.Equal(date.AddDays(1), first.BookingDate);
                    Click(form, driver, "undoToolStripMenuItem");
                    Assert.Equal(before, first.BookingDate);
                }
                finally
                {
                    Close(form);
                }
            });
        }

        /// <summary>
        /// 表のセルを編集状態にし、カレンダーで日時を選んで確定する。
        /// </summary>
        private static void EditDate(DataGridView grid, int column, int row, DateTime date)
        {
            // The edit runs inside a fresh DialogDriver.Run, like the other UI actions in these
            // tests.
            new DialogDriver().Run(() =>
            {
                // The grid gets focus before the cell is selected, and BeginEdit(true) selects the
                // cell's content. The editing control is then cast to CalendarEditingControl, so
                // the cell must use that editor or the cast throws.
                grid.Focus();
                grid.CurrentCell = grid[column, row];
                grid.BeginEdit(true);
                ((CalendarEditingControl)grid.EditingControl).Value = date;
                // EndEdit commits the chosen value to the bound card.
                grid.EndEdit();
            });
        }
    }
}
