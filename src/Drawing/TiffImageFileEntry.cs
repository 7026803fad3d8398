/*
 * Holds one TIFF image file directory entry: its tag, field type, value count and decoded values.
 * ToString renders them as one diagnostic line, and TiffImageFileDirectory keeps a list of these
 * entries and looks values up by tag.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace LansaNo.AldaVik.Drawing
{
    internal class TiffImageFileEntry
    {
        #region property

        /// タグ
        private TiffTag tag;
        public TiffTag Tag
        {
            get
            {
                return this.tag;
            }
            set
            {
                this.tag = value;
            }
        }

        /// 種類
        private TiffType type;
        public TiffType Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        /// 数
        private int count;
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

        /// 値
        private List<Object> value;
        public List<Object> Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }

        #endregion

        #region public

        /// <summary>
        /// 画像ファイルディレクトリエントリ クラス
        /// </summary>
        public TiffImageFileEntry()
        {
            ///初期化
            Tag = TiffTag.Unknown;
            Type = TiffType.Unknown;
            // Count is stored apart from Value.Count, and nothing here keeps the two in step.
            Count = 0;
            // Value starts as an empty list rather than null, so values can be appended at once.
            Value = new List<Object>();
        }

        /// <summary>
        /// 文字列変換
        /// </summary>
        public override String ToString()
        {
            /// 値を文字列へ変換
            StringBuilder valueString = new StringBuilder();
            valueString.Append("List[");
            // Value[0] is written before the loop so that separators fall only between items:
            // values 1, 2 and 3 give "List[1, 2, 3]". An empty Value gives "List[]".
            if (Value.Count > 0)
            {
                valueString.Append(Value[0].ToString());
            }

            for (int ii = 1; ii < Value.Count; ii++)
            {
                valueString.Append(", ");
                valueString.Append(Value[ii].ToString());
            }
            valueString.Append("]");

            /// 整形して返す
            String format = "[Image File Directory Entry]: " +
                "Tag={0}, Type={1}, Count={2}, Value={3}";
            // For example, Count=2 with values 10 and 20 ends the line with "Count=2,
            // Value=List[10, 20]".
            return String.Format
                (format, Tag, Type, Count, valueString.ToString());
        }

        #endregion
    }
}
