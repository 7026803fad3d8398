namespace LansaNo.AldaVik.Drawing
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;

    /// <summary>
    /// TIFF 画像のデコーダの基底クラスです。
    /// </summary>
    internal abstract class TiffDecoderBase
    {
        private Tiff tiff;

        #region プロパティ
        /// <summary>
        /// TIFF ファイルのリーダーを取得します。
        /// </summary>
        protected BinaryReader Reader
        {
            get { return this.tiff.Reader; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// デコーダを初期化します。
        /// </summary>
        /// <param name="tiff">デコードする TIFF</param>
        protected TiffDecoderBase(Tiff tiff)
        {
            this.tiff = tiff;
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 画像をデコードします。
        /// </summary>
        /// <returns>デコードした画像（デコードできない場合は null）</returns>
        public abstract Image Decode();

        /// <summary>
        /// 最初の IFD からタグの値を返します。
        /// </summary>
        /// <param name="tag">タグ</param>
        /// <returns>タグの値（タグがない場合は null）</returns>
        protected List<object> GetTagValue(TiffTag tag)
        {
            return this.tiff.ImageFileDirectories[0].SearchTagValue(tag);
        }

        /// <summary>
        /// 最初の IFD からタグの最初の値を整数で返します。
        /// </summary>
        /// <param name="tag">タグ</param>
        /// <param name="defaultValue">タグがない場合の値</param>
        /// <returns>タグの値</returns>
        protected int GetTagInt32(TiffTag tag, int defaultValue)
        {
            List<object> value = GetTagValue(tag);

            if (value == null || value.Count == 0)
            {
                return defaultValue;
            }
            return Convert.ToInt32(value[0]);
        }
        #endregion
    }
}
