/*
 * Writes a Shift_JIS my-list file in the fixed layout the reader expects. WriteAll first
 * zero-fills 6000 bytes and seeks back to the start. Write then puts each record in place as a
 * name field of MyListLength followed by a two-byte checksum of that name.
 */
using System.IO;
using System.Collections.Generic;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Constants;
using LansaNo.AldaVik.IO.Converter;

namespace LansaNo.AldaVik.IO
{
    /// <summary>
    /// PITRECマイリストファイル出力クラス
    /// </summary>
    public class IO07_MyListFileWriter : FileWriterBase<MyListData>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="fileName"></param>
        public IO07_MyListFileWriter(string fileName)
            : base(fileName, "Shift_JIS")
        {
        }

        /// <summary>
        /// 一覧を一括で書き込みます
        /// </summary>
        /// <param name="list"></param>
        public void WriteAll(List<MyListData> list)
        {
            // ファイルが開かれていない場合はファイルを新規作成しますが
            if (!this.isOpen) this.Open(FileMode.Create);
            
            // マイリストファイルの容量を仕様書どおりに確保しておきます
            int size = 6000;
            byte[] buffer = new byte[size];
            for (int i = 0; i < buffer.Length; i++)
            {
                buffer[i] = 0;
            }
            writer.Write(buffer);
            // Records overwrite the zero-filled area from the start. Unused space stays zero,
            // which the reader sees as an empty name and treats as the end.
            writer.Seek(0, SeekOrigin.Begin);

            // 行単位で書き込む
            foreach (MyListData data in list)
            {
                // Records are written one after another in list order, with no gaps.
                this.Write(data);
            }
        }

        /// <summary>
        /// マイリストデータを書き込みます
        /// </summary>
        /// <param name="data"></param>
        public override void Write(MyListData data)
        {
            // ファイルが開かれていない場合はファイルを新規作成しますが
            if (!this.isOpen) this.Open(FileMode.Create);

            // 当該行の領域には必ず48バイト入っているので計算を先にしておきます・・・
            int sum = this.CheckSum(data.Name, CommonConstants.MyListLength);

            // マイリスト名
            this.WriteString(data.Name, CommonConstants.MyListLength);

            // （チェックサム）
            byte[] sumBuf = {
				(byte)((sum >> 8) & 0xff),
				(byte)(sum & 0xff),
			};
            // The checksum is stored high byte first, keeping only its low 16 bits. For example,
            // 0x1234 is written as 12 34.
            writer.Write(sumBuf);
        }
    }
}
