/*
 * Models one TIFF image file directory: the entry count, its entries, and the offset of the next
 * directory in the chain. SearchTagValue returns the values of the first entry with a given tag,
 * or null when none matches. ToString prints a header line followed by one line per entry.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace LansaNo.AldaVik.Drawing
{
    internal class TiffImageFileDirectory
    {
        #region property

        /// 画像ファイルディレクトリエントリ数
        private int count;
        /// <summary>
        /// Count is set independently of EntryList.Count and is never checked against it.
        /// </summary>
        public int Count
        {
            get
            {
                return this.count;
            }
            set
            {
                this.count = value;
            }
        }

        /// 画像ファイルディレクトリエントリリスト
        private List<TiffImageFileEntry> entryList;
        internal List<TiffImageFileEntry> EntryList
        {
            get
            {
                return this.entryList;
            }
            set
            {
                this.entryList = value;
            }
        }

        /// 次の画像ファイルディレクトリへのポインタ
        private int nextIfdOffset;
        /// <summary>
        /// In TIFF, an offset of 0 marks the last directory, and the constructor sets 0 as the
        /// default.
        /// </summary>
        public int NextIfdOffset
        {
            get
            {
                return this.nextIfdOffset;
            }
            set
            {
                this.nextIfdOffset = value;
            }
        }

        #endregion

        #region public

        /// <summary>
        /// 画像ファイルディレクトリ クラス
        /// </summary>
        public TiffImageFileDirectory()
        {
            ///初期化
            this.Count = 0;
            this.EntryList = new List<TiffImageFileEntry>();
            this.NextIfdOffset = 0;
        }

        /// <summary>
        /// 文字列変換
        /// </summary>
        public override String ToString()
        {
            StringBuilder builder = new StringBuilder();

            /// 自身を整形して末尾に追加
            String format = "[Image File Directory]      : " +
                "Count={0}, NextIfdOffset={1}";
            // The header comes first, and each entry follows after a "\n". Each entry's ToString
            // needs at least one value in its list.
            builder.Append(
                String.Format(format, this.Count, this.NextIfdOffset));

            /// 画像ファイルディレクトリエントリを整形して末尾に追加
            foreach (TiffImageFileEntry entry in this.EntryList)
            {
                builder.Append("\n");
                builder.Append(entry.ToString());
            }

            return builder.ToString();
        }

        #endregion

        #region internal

        /// <summary>
        /// 画像ファイルディレクトリエントリリストからタグの値を検索する
        /// </summary>
        internal List<Object> SearchTagValue(TiffTag tag)
        {
            // Entries are scanned in list order, so with duplicate tags the first one wins. The
            // returned list is the entry's own, so changes to it show up in the entry.
            foreach (TiffImageFileEntry entry in this.EntryList)
            {
                /// 指定したタグだった場合は返す
                if (entry.Tag == tag)
                {
                    return entry.Value;
                }
            }

            /// 指定したタグの値が見つからなかった場合は null を返す
            return null;
        }

        #endregion
    }

}
