/*
 * Cut variant of the copy function. It reuses the whole copy flow and changes only two things:
 * IsCut reports true, so the clipboard record is marked as a cut, and a different set of columns
 * is refused. Columns are checked while the header row is built, so the first blocked column in
 * the selection stops the operation with its own warning.
 */
using LansaNo.AldaVik.Data.View;
using LansaNo.AldaVik.Forms;

namespace LansaNo.AldaVik.Function
{
    /// <summary>
    /// 切り取り機能クラス
    /// コピーと同じ形式でクリップボードに格納します。切り取った項目は貼り付け時に初期化されます。
    /// </summary>
    public class FN20_CutFunction : FN21_CopyFunction
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FN20_CutFunction()
        {
        }

        /// <summary>
        /// 切り取りかどうか
        /// </summary>
        protected override bool IsCut
        {
            // The base Execute stores this value in ClipboardData.IsCut.
            get { return true; }
        }

        /// <summary>
        /// 列を切り取りできるかをチェックし、できない場合はメッセージを表示する
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <param name="column">列名（英語）</param>
        /// <returns>切り取りできる場合は true</returns>
        protected override bool CanCopyColumn(UI01_MainForm mainForm, string column)
        {
            // Eight columns are refused, each with a cut-specific message. This override does not
            // call the base check, so it fully replaces the copy rules. BackImageMark and
            // ViewHistoryDate are still refused here, but with cut messages.
            switch (column)
            {
                case NameCardDataColumnNames.CompanyName:
                    UI02_MessagePopup.ShowMW15_DisableCutCompanyName(mainForm);
                    return false;
                case NameCardDataColumnNames.CompanyNameKana:
                    UI02_MessagePopup.ShowMW16_DisableCutCompanyNameKana(mainForm);
                    return false;
                case NameCardDataColumnNames.Name:
                    UI02_MessagePopup.ShowMW17_DisableCutName(mainForm);
                    return false;
                case NameCardDataColumnNames.NameKana:
                    UI02_MessagePopup.ShowMW18_DisableCutNameKana(mainForm);
                    return false;
                case NameCardDataColumnNames.BookingDate:
                    UI02_MessagePopup.ShowMW19_DisableCutBookingDate(mainForm);
                    return false;
                case NameCardDataColumnNames.BackImageMark:
                    UI02_MessagePopup.ShowMW37_DisableCutBackImageMark(mainForm);
                    return false;
                case NameCardDataColumnNames.ViewHistoryDate:
                    UI02_MessagePopup.ShowMW38_DisableCutViewHistoryDate(mainForm);
                    return false;
                case NameCardDataColumnNames.WarehouseMark:
                    UI02_MessagePopup.ShowMW39_DisableCutWarehouseMark(mainForm);
                    return false;
            }
            // Every column not listed above passes, including unknown names.
            return true;
        }
    }
}
