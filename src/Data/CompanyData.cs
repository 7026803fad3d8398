/*
 * Holds one company entry for check-list use: a check state plus the company name and its kana
 * reading. The names start as empty strings and the check starts cleared. It has no ordering,
 * equality or copy logic, so callers that compare or copy entries work field by field.
 */
namespace LansaNo.AldaVik.Data
{
    /// <summary>
    /// 会社名データクラス
    /// </summary>
    public class CompanyData
    {
        #region 公開プロパティの定義

        /// <summary>
        /// チェック状態
        /// </summary>
        public bool Checked { get { return this.@checked; } set { this.@checked = value; } }

        /// <summary>
        /// 会社名
        /// </summary>
        public string CompanyName { get { return this.companyName; } set { this.companyName = value; } }

        /// <summary>
        /// 会社名カナ
        /// </summary>
        public string CompanyNameKana { get { return this.companyNameKana; } set { this.companyNameKana = value; } }

        #endregion

        #region フィールド

        private bool @checked;
        private string companyName;
        private string companyNameKana;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CompanyData()
        {
            this.@checked = false;
            this.companyName = string.Empty;
            this.companyNameKana = string.Empty;
        }

        #endregion

    }
}
