/*
 * Orders CompanyData by CompanyNameKana and falls back to CompanyName only when the two kana
 * strings compare equal, so 0 means both keys tie.
 */
using System;
using System.Collections.Generic;
using LansaNo.AldaVik.Data;

namespace LansaNo.AldaVik.Data.Comparer
{
    /// <summary>
    /// 会社リストデータの標準Compareクラス
    /// </summary>
    public class CompanyDataComparer : IComparer<CompanyData>
    {
        public int Compare(CompanyData x, CompanyData y)
        {
            //会社かな順に比較
            int cmp = x.CompanyNameKana.CompareTo(y.CompanyNameKana);
            if (cmp != 0)
            {
                return cmp;
            }
            //会社名順に比較
            cmp = x.CompanyName.CompareTo(y.CompanyName);
            if (cmp != 0)
            {
                return cmp;
            }

            // Reached only when both the kana and the name compare equal, so the two entries sort
            // as equal.
            return 0;
        }
    }
}
