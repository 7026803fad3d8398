/*
 * Orders points by Y and then by X, so sorting a list yields row-by-row order. For example, (5,1)
 * comes before (0,2) because its Y is smaller. The X comparison decides only when the Y values are
 * equal.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

namespace LansaNo.AldaVik.Data.Comparer {
    /// <summary>
    /// Pointクラスをソートするための比較クラス
    /// </summary>
    public class PointComparer : IComparer<Point> {
        /// <summary>
        /// ２つのポイントをY,Xの順に比較する
        /// </summary>
        /// <param name="x">ポイント１</param>
        /// <param name="y">ポイント２</param>
        /// <returns>Int型 : 0の場合：同じ１の場合：ポイント１のが大きい -1の場合：ポイント２が大きい </returns>
        public int Compare(Point x, Point y) {
            int code;
            
            if ((code = x.Y.CompareTo(y.Y)) != 0) {
                return code;
            }

            if ((code = x.X.CompareTo(y.X)) != 0) {
                return code;
            }

            return 0;
        }
    }
}
