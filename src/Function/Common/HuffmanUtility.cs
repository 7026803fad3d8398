/*
 * Compresses and decompresses byte arrays with a canonical Huffman code. Compression runs
 * GenerateHuffmanTree to count byte frequencies and build a tree, then BuildCanonicalCode to turn
 * leaf depths into a list of code lengths with canonical bit patterns, then Compress. Compress
 * writes one length byte per entry as a header, then the packed codes, then the code at EofChar.
 * Decompression runs ReadHeader to rebuild the lengths, then the caller sorts by code length and
 * calls AssignCanonicalCodes, then Decompress. Both sides must produce the same bits from the same
 * lengths, so AssignCanonicalCodes is the one place where codes are derived.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LansaNo.AldaVik.IO;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Constants;
using LansaNo.AldaVik.Data.Comparer;
using System.Drawing.Imaging;

namespace LansaNo.AldaVik.Function.Common
{
    /// <summary>
    /// ハフマン処理のユーティリティークラスです。
    /// </summary>
    public static class HuffmanUtility
    {
        #region ハフマンアルゴリズム処理

        /// <summary>
        /// 正準ハフマン木の符号を割り当てます。
        /// </summary>
        /// <param name="canonicalList">正準ハフマン木</param>
        public static void AssignCanonicalCodes(List<HuffmanCanonicalData> canonicalList)
        {
            // ハフマン符号初回処理
            int currentCodeLength = canonicalList[(canonicalList.Count - 1)].CodeLength;

            // ハフマン符号
            int[] code = new int[HuffmanConstants.NumChar];
            // Works on a list ordered so that walking it from the end gives non-increasing code
            // lengths. The code array holds the running code as one int per bit, with the least
            // significant bit at the last index. Each entry takes the low currentCodeLength bits,
            // then the running code is incremented. For example, lengths 1,2,3,3 walked backwards
            // give 000, 001, then a shift to 01 for length 2, then a shift to 1 for length 1, so
            // no code is a prefix of another.
            IntArrayUtility.Fill(code, 0);

            // 新しいハフマン符号の作成
            for (int i = canonicalList.Count - 1; i >= 0; i--)
            {
                HuffmanCanonicalData canonicalData = canonicalList[i];
                // Zero-length entries never occur in the data and get no code. Stopping here
                // relies on all of them sitting at the front of the list.
                if (canonicalData.CodeLength == 0)
                {
                    break;
                }

                // ビットシフト処理
                if (canonicalData.CodeLength < currentCodeLength)
                {
                    // Moving to a shorter length drops the low bits of the running code, which
                    // keeps the shorter code from being a prefix of any longer code already handed
                    // out.
                    IntArrayUtility.ShiftRight(code, (currentCodeLength - canonicalData.CodeLength), 0);
                    currentCodeLength = canonicalData.CodeLength;
                }

                // ハフマンコードの割り当て
                Array.Copy(code, (code.Length - currentCodeLength), canonicalData.BitArray, 0, currentCodeLength);

                // 次のハフマンコードの作成
                for (int j = code.Length - 1; j >= 0; j--)
                {
                    // Binary increment from the last index: trailing ones become zero until the
                    // first zero is set to one.
                    if (code[j] == 0)
                    {
                        code[j] = 1;
                        break;
                    }
                    code[j] = 0;
                }
            }
        }

        /// <summary>
        /// ハフマン木を構築します。
        /// </summary>
        /// <param name="huffmanRootNode">ハフマン木のルートノード</param>
        /// <returns>正準ハフマン木</returns>
        public static List<HuffmanCanonicalData> BuildCanonicalCode(HuffmanNodeData huffmanRootNode)
        {
            // ハフマンコード作成中の現在位置
            int currentCodeLength = 0;

            // 値とハフマン符号
            List<HuffmanCanonicalData> canonicalList = new List<HuffmanCanonicalData>();

            // 値とハフマン符号の初期化
            for (int i = 0; i < HuffmanConstants.NumChar; i++)
            {
                // Every possible value gets an entry with an empty BitArray, so values that never
                // appear in the tree keep a length of zero.
                HuffmanCanonicalData canonicalData = new HuffmanCanonicalData();
                canonicalData.Value = i;
                canonicalData.BitArray = new int[] { };
                canonicalList.Add(canonicalData);
            }

            // Walks the tree depth-first without recursion, keeping currentCodeLength equal to the
            // depth of the current node. Going down a left edge adds one, climbing from a right
            // child subtracts one, and stepping to a right sibling keeps the same depth.
            HuffmanNodeData node = huffmanRootNode;

            do
            {
                while (node.Left != null)
                {
                    // ルートから葉へ移動
                    node = node.Left;
                    currentCodeLength += 1;
                }

                // リーフである場合は符号を記憶
                if (node.Value != HuffmanConstants.CompositeNode)
                {
                    // The depth is still zero only when the root itself is a leaf, meaning one
                    // symbol makes up the whole tree. Giving it one bit keeps its code from being
                    // empty.
                    if (currentCodeLength == 0)
                    {
                        // PodかPTP-90をハフマン圧縮する時に発生する例外の対処
                        currentCodeLength = currentCodeLength + 1;
                    }
                    // The leaf's Value is used as an index, so it must lie within 0 to NumChar-1.
                    // Only the size is set here, and AssignCanonicalCodes fills in the bits later.
                    canonicalList[node.Value].BitArray = new int[currentCodeLength];
                }

                // Climbs out of every subtree whose right side has been fully visited. Reaching
                // the root ends the outer loop.
                while ((node.Parent != null) && (node == node.Parent.Right))
                {
                    currentCodeLength -= 1;
                    node = node.Parent;
                }

                if (node.Parent != null)
                {
                    // The left subtree of this parent is done, so the walk continues with the
                    // right sibling at the same depth.
                    node = node.Parent.Right;
                }
            } while (node.Parent != null);

            // まとめてインデックスに基づいて適切な符号を割り振る(symbol-length based ordering)
            canonicalList.Sort(new HuffmanCanonicalDataComparer(HuffmanCanonicalDataComparerType.CodeLen));
            // AssignCanonicalCodes needs length order, with the zero-length entries first, to hand
            // out codes.
            AssignCanonicalCodes(canonicalList);


            // Sorting back by Value makes each list index equal to the byte value, which Compress
            // relies on when it looks up canonicalList[byte].
            canonicalList.Sort(new HuffmanCanonicalDataComparer(HuffmanCanonicalDataComparerType.Value));
            return canonicalList;
        }

        /// <summary>
        /// 圧縮処理を行います。
        /// </summary>
        /// <param name="canonicalList">正準ハフマン木</param>
        /// <param name="decompressedData">未圧縮データ</param>
        /// <returns>圧縮データ</returns>
        public static byte[] Compress(List<HuffmanCanonicalData> canonicalList, byte[] decompressedData)
        {
            // 出力用のデータと符号
            List<byte> compressedData = new List<byte>();
            // byteData collects bits from the most significant bit down. bitLength counts how many
            // bits of the current byte are already used.
            byte byteData = 0;
            int bitLength = 0;

            // ハフマン木情報をヘッダに書き込む
            WriteHeader(canonicalList, compressedData);


            // 圧縮化
            HuffmanCanonicalData canonicalData;
            for (int i = 0; i < decompressedData.Length; i++)
            {
                byte correspondValue = decompressedData[i];
                // Direct indexing works only because the list is in Value order, as
                // BuildCanonicalCode returns it.
                canonicalData = canonicalList[correspondValue];
                for (int j = 0; j < canonicalData.CodeLength; j++)
                {
                    // 符号が一のとき符号化データの該当ビットを一にする
                    if (canonicalData.BitArray[j] == 1)
                    {
                        // For example, with bitLength 0 the bit goes to 0x80, and with bitLength 7
                        // it goes to 0x01.
                        byteData |= (byte)(1 << ((8 - 1) - bitLength));
                    }

                    // ビット長を増やす
                    bitLength++;
                    if (bitLength >= 8)
                    {
                        // バイト単位完成
                        compressedData.Add(byteData);
                        byteData = 0;
                        bitLength = 0;
                    }
                }
            }

            // 情報の終わりを表す符号を符号化データへ書き込む
            canonicalData = canonicalList[HuffmanConstants.EofChar];
            // The end marker code is appended after the data, so the decoder can stop before the
            // padding bits in the last byte.
            for (int i = 0; i < canonicalData.CodeLength; i++)
            {
                // 符号が一のとき符号化データの該当ビットを一にする
                if (canonicalData.BitArray[i] == 1)
                {
                    byteData |= (byte)(1 << ((8 - 1) - bitLength));
                }

                // ビット長を増やす
                bitLength++;
                if (bitLength >= 8)
                {
                    // バイト単位完成
                    compressedData.Add(byteData);
                    byteData = 0;
                    bitLength = 0;
                }
            }

            // バッファに残っている分を書き込んで終了
            if (bitLength > 0)
            {
                // Unused low bits of the last byte stay zero. The decoder never reads them because
                // it stops at the end marker.
                compressedData.Add(byteData);
            }


            return compressedData.ToArray();
        }

        /// <summary>
        /// 解凍処理を行います。
        /// </summary>
        /// <param name="canonicalList">正準ハフマン木</param>
        /// <param name="compressedData">圧縮データ</param>
        /// <returns>未圧縮データ</returns>
        public static byte[] Decompress(List<HuffmanCanonicalData> canonicalList, byte[] compressedData)
        {
            // 符号長ごとの先頭インデックス
            int[] firstIndexByCodeLength = new int[HuffmanConstants.NumChar];
            // NumChar serves as the "no code of this length" marker. The loop below stores the
            // smallest list index for each code length that is used.
            IntArrayUtility.Fill(firstIndexByCodeLength, HuffmanConstants.NumChar);

            for (int i = 0; i < firstIndexByCodeLength.Length; i++)
            {
                // Assumes canonicalList is sorted by code length, so that all entries of one
                // length follow this first index.
                if (firstIndexByCodeLength[canonicalList[i].CodeLength] > i)
                {
                    firstIndexByCodeLength[canonicalList[i].CodeLength] = i;
                }
            }

            int codeLength = 0;
            int bitPosition = 0;
            // The first NumChar bytes are the length header written by WriteHeader, so the data
            // bits start right after it.
            int bytePosition = HuffmanConstants.NumChar;
            bool endmark = false;

            int[] data_encode = new int[HuffmanConstants.NumChar];
            IntArrayUtility.Fill(data_encode, 0);

            List<byte> decompressedData = new List<byte>(1048576);

            while ((bytePosition - 1 < compressedData.Length || bitPosition < 8) && (endmark == false))
            {
                if (bitPosition >= 8)
                {
                    bytePosition += 1;
                    bitPosition = 0;
                }

                byte data = compressedData[bytePosition];

                // Bits are read from the most significant bit down, matching how Compress packed
                // them. data_encode collects the bits of the code read so far.
                data_encode[codeLength] = (data >> (7 - bitPosition)) & 0x01;
                codeLength++;
                bitPosition++;

                // A match is only possible once the bits read so far reach a length that some code
                // actually has.
                if (firstIndexByCodeLength[codeLength] != HuffmanConstants.NumChar)
                {
                    // Scans only the entries of the current length and compares their first
                    // codeLength bits with the bits read. Because the code is prefix-free, at most
                    // one entry can match.
                    for (int index = firstIndexByCodeLength[codeLength]; ((canonicalList[index].CodeLength == codeLength) && (index < HuffmanConstants.NumChar)); index++)
                    {
                        if (IntArrayUtility.Compare(canonicalList[index].BitArray, data_encode, codeLength) == 0)
                        {
                            if (canonicalList[index].Value != HuffmanConstants.EofChar)
                            {
                                decompressedData.Add((byte)canonicalList[index].Value);
                            }
                            else
                            {
                                endmark = true;
                            }
                            // After a match, the collected bits are cleared so the next code
                            // starts from an empty buffer.
                            IntArrayUtility.Fill(data_encode, codeLength, 0);
                            codeLength = 0;
                            break;
                        }
                    }
                }
            }

            return decompressedData.ToArray();
        }

        /// <summary>
        /// ハフマン木を生成します。
        /// </summary>
        /// <param name="decompressedData">非圧縮データ</param>
        /// <returns>ハフマン木のルートノード</returns>
        public static HuffmanNodeData GenerateHuffmanTree(byte[] decompressedData)
        {
            // 出現確率一の存在保証
            HuffmanNodeData[] huffmanNodeList = new HuffmanNodeData[HuffmanConstants.NumChar];
            for (int i = 0; i < huffmanNodeList.Length; i++)
            {
                huffmanNodeList[i] = new HuffmanNodeData();
                huffmanNodeList[i].Value = i;
            }
            // This gives the last node a nonzero count even for empty input, so BuildHuffmanTree
            // always finds at least one node and has a root to return.
            huffmanNodeList[huffmanNodeList.Length - 1].Count = 1; // 0x100
            huffmanNodeList[huffmanNodeList.Length - 1].Ignore = false;

            // 出現確率の記録
            for (int i = 0; i < decompressedData.Length; i++)
            {
                byte data = decompressedData[i];
                // Throws once a byte's counter has reached its maximum, before the increment could
                // wrap it back to zero.
                if (huffmanNodeList[data].Count >= UInt32.MaxValue)
                {
                    throw new Exception("ファイルレイアウト不正");
                }
                huffmanNodeList[data].Count += 1;
                huffmanNodeList[data].Ignore = false;
            }

            // ハフマン木を構築する
            return BuildHuffmanTree(huffmanNodeList);
        }

        /// <summary>
        /// ヘッダ部を読み込みます。
        /// </summary>
        /// <param name="compressedData">圧縮データ</param>
        /// <returns>正準ハフマン木</returns>
        public static List<HuffmanCanonicalData> ReadHeader(byte[] compressedData)
        {
            // 複号部テーブルの作成
            if (compressedData.Length <= HuffmanConstants.NumChar)
            {
                // The input must hold the full NumChar-byte length header plus at least one data
                // byte.
                throw new Exception("ファイルレイアウト不正");
            }

            // 符号長の読み込み
            List<HuffmanCanonicalData> canonicalList = new List<HuffmanCanonicalData>();
            for (int i = 0; i < HuffmanConstants.NumChar; i++)
            {
                // 文字と符号長
                byte data = compressedData[i];

                HuffmanCanonicalData canonicalData = new HuffmanCanonicalData();
                canonicalData.Value = i;
                // Each header byte is one code length, so the BitArray only gets its size here.
                // The bits stay zero until AssignCanonicalCodes runs.
                canonicalData.BitArray = new int[data];
                IntArrayUtility.Fill(canonicalData.BitArray, 0);
                canonicalList.Add(canonicalData);
            }

            return canonicalList;
        }

        /// <summary>
        /// ヘッダ部を書き込みます。
        /// </summary>
        /// <param name="canonicalList">正準ハフマン木</param>
        /// <param name="compressedData">圧縮データ</param>
        public static void WriteHeader(List<HuffmanCanonicalData> canonicalList, List<byte> compressedData)
        {
            for (int i = 0; i < canonicalList.Count; i++)
            {
                // Each length is written as a single byte in Value order, so ReadHeader can map
                // header byte i back to value i.
                compressedData.Add((byte)canonicalList[i].CodeLength);
            }
        }

        /// <summary>
        /// 2つのハフマンノードから合成したハフマンノードを確保します。
        /// </summary>
        /// <param name="leftNode">左の子ノード</param>
        /// <param name="rightNode">右の子ノード</param>
        /// <returns>新しい合成ノード</returns>
        private static HuffmanNodeData AllocHuffmanCompositeNode(HuffmanNodeData leftNode, HuffmanNodeData rightNode)
        {
            // The composite's Value marks it as an inner node, and BuildCanonicalCode uses that
            // mark to tell leaves from inner nodes.
            HuffmanNodeData composite = new HuffmanNodeData();
            composite.Value = HuffmanConstants.CompositeNode;
            composite.Ignore = false;
            composite.Count = leftNode.Count + rightNode.Count;
            // Level is the height of the subtree. FindMinimumCount uses it to break ties between
            // equal counts in favour of shallower subtrees.
            composite.Level = Math.Max(leftNode.Level, rightNode.Level) + 1;

            // 子にする
            composite.Left = leftNode;
            composite.Left.Parent = composite;

            composite.Right = rightNode;
            composite.Right.Parent = composite;

            // もう誰からの子でもない
            composite.Parent = null;

            return composite;
        }

        /// <summary>
        /// ハフマン木を構築して、出現頻度の高いノードをルートやその近傍に配置します。
        /// </summary>
        /// <param name="huffmanNodeList">ハフマンノードリスト</param>
        /// <returns>ハフマン木のルートノード</returns>
        private static HuffmanNodeData BuildHuffmanTree(HuffmanNodeData[] huffmanNodeList)
        {
            // 最小出現個数2つノードを合成する
            int minIndex1;
            // Each pass merges the two lowest-count visible nodes into one, until only one node is
            // left.
            for (; ; )
            {
                // 最小出現個数2つノードを探す
                minIndex1 = FindMinimumCount(huffmanNodeList);
                if (minIndex1 < 0)
                {
                    // Reached only when no visible node is left at all. GenerateHuffmanTree always
                    // provides at least one.
                    break;
                }
                // ノードを構築していく。ただし、一時的にミュートする
                huffmanNodeList[minIndex1].Ignore = true;

                // 構築したら見えなくする
                int minIndex2 = FindMinimumCount(huffmanNodeList);
                if (minIndex2 < 0)
                {
                    // With a single node left, that node is the root. It stays in minIndex1 and is
                    // returned.
                    break;
                }
                // The merged node goes into minIndex1's slot with Ignore cleared, so it competes
                // again. The minIndex2 slot is nulled so FindMinimumCount skips it from then on.
                huffmanNodeList[minIndex2].Ignore = true;

                // 2つのノードを結合して、新しいノードを作る
                huffmanNodeList[minIndex1] = AllocHuffmanCompositeNode(huffmanNodeList[minIndex1], huffmanNodeList[minIndex2]);
                // 終わったら削除する
                huffmanNodeList[minIndex2] = null;
            }

            return huffmanNodeList[minIndex1];
        }

        /// <summary>
        /// 最小出現個数のノードを探します。
        /// </summary>
        /// <param name="huffmanNodes">ハフマンノード</param>
        /// <returns>ノードのインデックス(見つからない場合は -1)</returns>
        private static int FindMinimumCount(HuffmanNodeData[] huffmanNodes)
        {
            // Linear scan over non-null, non-ignored nodes. It returns -1 when there are none.
            int minIndex = -1;
            uint minCount = UInt32.MaxValue;
            int minLevel = Int32.MaxValue;
            for (int i = 0; i < huffmanNodes.Length; i++)
            {
                if (huffmanNodes[i] != null && !(huffmanNodes[i].Ignore))
                {
                    // Lower count wins; on equal counts, lower Level wins; on a full tie, the
                    // earlier index is kept because both comparisons are strict.
                    if (huffmanNodes[i].Count < minCount
                        || (huffmanNodes[i].Count == minCount && huffmanNodes[i].Level < minLevel))
                    {
                        minIndex = i;
                        minCount = huffmanNodes[i].Count;
                        minLevel = huffmanNodes[i].Level;
                    }
                }
            }

            return minIndex;
        }
        #endregion
    }
}
