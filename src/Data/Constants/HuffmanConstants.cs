using System;

namespace LansaNo.AldaVik.Data.Constants
{
    /// <summary>
    /// ハフマン符号に関する定数定義
    /// </summary>
    public static class HuffmanConstants
    {
        /// <summary>
        /// 合成ノードの意味を持つ定数
        /// </summary>
        public const Int32 CompositeNode = -1;

        /// <summary>
        /// バイトデータ種類数
        /// </summary>
        public const Int32 NumChar = 257;

        /// <summary>
        /// EOBを表現するバイトデータの整数値
        /// </summary>
        public const Int32 EofChar = 256;
    }
}
