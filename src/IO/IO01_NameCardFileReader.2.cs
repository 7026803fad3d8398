using System;
using System.IO;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Drawing;
using LansaNo.AldaVik.Properties;
using LansaNo.AldaVik.IO.Converter;

namespace LansaNo.AldaVik.IO
{
    /// <summary>
    /// 名刺ファイルのリーダー
    /// </summary>
    public class IO01_NameCardFileReader : IOBase, IDisposable
    {
        #region IDisposable メンバの定義

        /// <summary>
        /// このオブジェクトによって使用されているすべてのリソースを解放し、オブジェクトを破棄
        /// する
        /// </summary>
        public void Dispose()
        {
            if (this.isOpen) { this.Close(); }
        }

        #endregion

        #region 公開プロパティの定義

        /// <summary>
        /// データベースファイル名
        /// </summary>
        public string DatabaseFileName { get { return this.databaseFileName; } set { this.databaseFileName = value; } }

        #endregion

        #region フィールドの定義

        //  データベースファイル名
        private string databaseFileName;

        #endregion

        #region 公開メソッドの定義

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IO01_NameCardFileReader(string databaseFileName)
            : base(Constants.ShiftJISCodePage)
        {
            this.databaseFileName = databaseFileName;
        }

        /// <summary>
        /// ファイルをオープンして、Readできるように準備する
        /// </summary>
        public override void Open()
        {
            base.Open();
            if (this.databaseFileName.EndsWith("SMALL.DAT"))
            { Bmp16Compressor.Decompress(this.databaseFileName); }
        }

        /// <summary>
        /// データを読み込み、
        /// </summary>
        public byte[] ReadAllBytes()
        {
            if (this.isOpen == false) { this.Open(); }
            this.reader.BaseStream.Seek(0, SeekOrigin.Begin);
            byte[] result = this.reader.ReadBytes((int)(this.reader.BaseStream.Length));
            return result;
        }

        /// <summary>
        /// データを読み込み、
        /// </summary>
        public NameCardData ReadNameCard()
        {
            if (this.isOpen == false) { this.Open(); }
            this.reader.BaseStream.Seek(0, SeekOrigin.Begin);
            byte[] read = this.reader.ReadBytes((int)(this.reader.BaseStream.Length));
            NameCardData result = NameCardDataConverter.FromByteArray(read);
            result.FileName = this.databaseFileName;
            if (this.databaseFileName.EndsWith("SMALL.DAT"))
            { Bmp16Compressor.Compress(this.databaseFileName); }
            return result;
        }
        #endregion
    }
}
