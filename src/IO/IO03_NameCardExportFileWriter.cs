/*
 * Writes name card data to a CSV file encoded as Shift_JIS through one StreamWriter. WriteHeader
 * opens the file on first use, overwriting any existing file, and writes the header line. Write
 * throws InvalidOperationException when the file is not open, so WriteHeader must be called before
 * any data rows. Each row is formatted with CsvConverter.Format in a fixed field order. lineCount
 * counts both header and data lines and triggers a flush every 1000 lines, and Close or Dispose
 * releases the writer.
 */
using System;
using System.IO;
using System.Text;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Constants;
using LansaNo.AldaVik.IO.Converter;
namespace LansaNo.AldaVik.IO
{
    /// <summary>
    /// 名刺情報ファイルにデータを書き出す機能を提供します。
    /// </summary>
    public class IO03_NameCardExportFileWriter : FileWriterBase<NameCardData>
    {
        #region フィールド
        /// <summary>
        /// この StreamWriter インスタンスによって書き込まれた行の数を保持します。
        /// </summary>
        private int lineCount;
        /// <summary>
        /// ファイル出力に利用する StreamWriter インスタンスへの参照を保持します。
        /// </summary>
        private StreamWriter streamWriter;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 新しい FileWriter クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="fileName">ファイル名を指定します。</param>
        public IO03_NameCardExportFileWriter(string fileName)
            : base(fileName, "Shift_JIS")
        {
            // The count includes the header line, so it determines when the periodic flush occurs.
            this.lineCount = 0;
        }
        #endregion

        #region メソッド
        /// <summary>
        /// ファイルを開きます。
        /// </summary>
        /// <param name="fileMode">ファイルを開く方法を指定します。</param>
        protected override void Open(FileMode fileMode)
        {
            // The fileMode argument is not used; the StreamWriter is created with append set to
            // false, so the file is always truncated. The isOpen check turns repeated calls into
            // no-ops.
            if(this.isOpen == false)
            {
                this.encoding = Encoding.GetEncoding(this.encodingString);
                this.streamWriter = new StreamWriter(this.FileName, false, this.encoding);
                this.isOpen = true;
            }
        }

        /// <summary>
        /// ファイルを閉じます。
        /// </summary>
        protected override void Close()
        {
            // The null check lets Close run when nothing was opened or after an earlier Close.
            if(this.streamWriter != null)
            {
                this.streamWriter.Close();
                this.streamWriter = null;
            }
            this.isOpen = false;
        }

        /// <summary>
        /// このFileWriterインスタンスがの持つリソースを開放し、クラスのインスタンスの現在の状態に関連付けられているアンマネージリソースを破棄します。このメソッドはFileWriterインスタンスによって書き込まれているファイルを閉じます。
        /// </summary>
        public override void Dispose()
        {
            this.Close();
        }

        /// <summary>
        /// 名刺情報ファイルのヘッダー行を書き込みます。
        /// </summary>
        public void WriteHeader()
        {
            // This is the only public path that opens the file, which is why it must precede
            // Write.
            if(this.isOpen == false)
            {
                this.Open(FileMode.Create);
            }
            this.streamWriter.WriteLine(CsvConverter.Format(NameCardExportFileConstants.HeaderText));
            this.lineCount++;
        }

        /// <summary>
        /// 名刺情報ファイルにデータを書き込みます。
        /// </summary>
        /// <param name="data">書き込むデータを表すNameCardDataオブジェクトを指定します。</param>
        public override void Write(NameCardData data)
        {
            if(this.isOpen == false)
            {
                // Writing before WriteHeader reaches this exception.
                throw new InvalidOperationException();
            }
            // The fields are written in this fixed order, and changing the order changes the
            // column layout of the output file.
            this.streamWriter.WriteLine(CsvConverter.Format(
                data.Number,
                data.StarMarkString,
                data.CompanyName,
                data.CompanyNameKana,
                data.Name,
                data.NameKana,
                data.BookingDateString,
                data.Memo,
                data.BookmarkString,
                data.WarehouseMarkString,
                data.MyListString,
                data.BackImageMarkString,
                data.ViewHistoryDateString,
                data.FrontImageFileName,
                data.BackImageFileName
            ));
            this.lineCount++;
            // For example, after the header and 999 data rows lineCount reaches 1000, so buffered
            // output is flushed to the file.
            if((this.lineCount % 1000) == 0) //1000行毎にフラッシュ
            {
                streamWriter.Flush();
            }
        }
        #endregion
    }
}
