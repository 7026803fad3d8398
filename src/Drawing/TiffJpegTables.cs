/*
 * Builds the fixed JPEG quantization and Huffman code tables and hands them out through three
 * internal lists indexed by component: position 0 holds the luminance (y) tables, and positions 1
 * and 2 both hold the same chrominance (uv) tables. The constructor first fills the private arrays
 * from literals and then adds them to qt, dht and aht in one fixed order, so a single component
 * index selects that component's quantization table, DC code table and AC code table at the same
 * position. Nothing is computed at run time, and the class reads none of its own fields after
 * construction.
 */
using System.Collections.Generic;
using System.Drawing;

namespace LansaNo.AldaVik.Drawing
{
    /// <summary>
    /// The only member with code is the constructor, and callers read the internal fields directly.
    /// Anything that writes into these arrays therefore changes them for every later reader of the
    /// same instance.
    /// </summary>
    internal class TiffJpegTables
    {
        /// <summary>
        /// A three by three grid of Point pairs. Row 0 is (1, 1) throughout, and column 0 is (1, 1)
        /// in every row. In each row, columns 1 and 2 hold equal values, the same pairing of
        /// indices 1 and 2 that the lists below use.
        /// </summary>
        internal Point[,] skip;
        /// <summary>
        /// Quantization tables by component index, each an [8, 8] int array. Index 1 and index 2
        /// refer to one shared array object, not to two copies.
        /// </summary>
        internal List<int[,]> qt;
        /// <summary>
        /// Luminance quantization values, addressed as [row, column]. They range from 10 at [0, 2]
        /// up to 121 at [6, 5].
        /// </summary>
        int[,] y_qtable;
        /// <summary>
        /// Chrominance quantization values. Every value below 99 lies in the top-left 4 by 4
        /// corner, from 17 at [0, 0] up to 66, and every cell outside that corner is 99.
        /// </summary>
        int[,] uv_qtable;
        /// <summary>
        /// DC code tables by component index, in the same order as qt: dc_y at 0 and the shared
        /// dc_uv array at 1 and 2.
        /// </summary>
        internal List<TiffJpegHuffmanCode[]> dht;
        /// <summary>
        /// AC code tables by component index, in the same order: ac_y at 0 and the shared ac_uv
        /// array at 1 and 2.
        /// </summary>
        internal List<TiffJpegHuffmanCode[]> aht;
        /// <summary>
        /// Sixteen entries, one per DC size category from 0 to 15, with the category used directly
        /// as the array index.
        /// </summary>
        TiffJpegHuffmanCode[] dc_y;
        /// <summary>
        /// Sixteen chroma DC entries, indexed by size category like dc_y but holding different
        /// codes.
        /// </summary>
        TiffJpegHuffmanCode[] dc_uv;
        /// <summary>
        /// 256 entries, one for every value of the AC symbol byte, which packs the zero run in the
        /// high four bits and the size in the low four bits (run * 16 + size).
        /// </summary>
        TiffJpegHuffmanCode[] ac_y;
        /// <summary>
        /// Same 256-entry layout as ac_y, holding the chroma codes.
        /// </summary>
        TiffJpegHuffmanCode[] ac_uv;

        /// <summary>
        /// Allocates fresh arrays on every call, so two instances never share table objects. Within
        /// one instance, however, the uv arrays are shared between indices 1 and 2.
        /// </summary>
        internal TiffJpegTables()
        {
            // Read as skip[row, column]. Nothing in this class depends on these values, so
            // changing them leaves the tables below untouched.
            skip = new Point[,] {
                { new Point(1, 1), new Point(1, 1), new Point(1, 1) },
                { new Point(1, 1), new Point(2, 1), new Point(2, 1) },
                { new Point(1, 1), new Point(2, 2), new Point(2, 2) }};

            // The lists start empty and are filled only at the end of the constructor, after every
            // array literal has been assigned. Adding an array before its assignment would store
            // null in the list.
            qt = new List<int[,]>();
            // Eight rows of eight values, so [0, 0] is 16 and [7, 7] is 99. The values are fixed,
            // and this class applies no quality scaling to them.
            y_qtable = new int[,]{
                    { 16, 11, 10, 16, 24, 40, 51, 61}, 
                    { 12, 12, 14, 19, 26, 58, 60, 55}, 
                    { 14, 13, 16, 24, 40, 57, 69, 56},
                    { 14, 17, 22, 29, 51, 87, 80, 62},
                    { 18, 22, 37, 56, 68, 109, 103, 77},
                    { 24, 35, 55, 64, 81, 104, 113, 92},
                    { 49, 64, 78, 87, 103, 121, 120, 101},
                    { 72, 92, 95, 98, 112, 100, 103, 99}};
            // Eight rows of eight; the first row reads 17, 18, 24, 47 and then 99 four times.
            uv_qtable = new int[,]{
		            { 17, 18, 24, 47, 99, 99, 99, 99},
		            { 18, 21, 26, 66, 99, 99, 99, 99},
		            { 24, 26, 56, 99, 99, 99, 99, 99},
		            { 47, 66, 99, 99, 99, 99, 99, 99},
		            { 99, 99, 99, 99, 99, 99, 99, 99},
		            { 99, 99, 99, 99, 99, 99, 99, 99},
		            { 99, 99, 99, 99, 99, 99, 99, 99},
		            { 99, 99, 99, 99, 99, 99, 99, 99}};
            // Filled by the Add calls at the end of the constructor, in the same index order as
            // qt.
            dht = new List<TiffJpegHuffmanCode[]>();
            // Filled in the same order as dht, so aht[i] and dht[i] always belong to the same
            // component.
            aht = new List<TiffJpegHuffmanCode[]>();
            // Each pair reads as a code value followed by its bit count, with the value written in
            // binary and left-padded to that count: (0, 2) is 00, (2, 3) is 010 and (14, 4) is
            // 1110. From category 6 on, each code is all ones ending in a single 0 and one bit
            // longer than the last. No code is therefore the start of another, up to (8190, 13)
            // for category 15.
            dc_y = new TiffJpegHuffmanCode[]{
                new TiffJpegHuffmanCode(0, 2), 
                new TiffJpegHuffmanCode(2, 3), 
                new TiffJpegHuffmanCode(3, 3), 
                new TiffJpegHuffmanCode(4, 3), 
                new TiffJpegHuffmanCode(5, 3), 
                new TiffJpegHuffmanCode(6, 3), 
                new TiffJpegHuffmanCode(14, 4), 
                new TiffJpegHuffmanCode(30, 5), 
                new TiffJpegHuffmanCode(62, 6), 
                new TiffJpegHuffmanCode(126, 7), 
                new TiffJpegHuffmanCode(254, 8), 
                new TiffJpegHuffmanCode(510, 9), 
                new TiffJpegHuffmanCode(1022, 10), 
                new TiffJpegHuffmanCode(2046, 11), 
                new TiffJpegHuffmanCode(4094, 12), 
                new TiffJpegHuffmanCode(8190, 13)};
            // Categories 0 to 2 get the 2-bit codes 00, 01 and 10, and category 3 gets 110 from
            // (6, 3). Each later code adds one more leading 1, so category 5 is (30, 5), which is
            // 11110, and category 15 is (32766, 15).
            dc_uv = new TiffJpegHuffmanCode[]{
                new TiffJpegHuffmanCode(0, 2), 
                new TiffJpegHuffmanCode(1, 2), 
                new TiffJpegHuffmanCode(2, 2), 
                new TiffJpegHuffmanCode(6, 3), 
                new TiffJpegHuffmanCode(14, 4), 
                new TiffJpegHuffmanCode(30, 5), 
                new TiffJpegHuffmanCode(62, 6), 
                new TiffJpegHuffmanCode(126, 7), 
                new TiffJpegHuffmanCode(254, 8), 
                new TiffJpegHuffmanCode(510, 9), 
                new TiffJpegHuffmanCode(1022, 10), 
                new TiffJpegHuffmanCode(2046, 11), 
                new TiffJpegHuffmanCode(4094, 12), 
                new TiffJpegHuffmanCode(8190, 13), 
                new TiffJpegHuffmanCode(16382, 14), 
                new TiffJpegHuffmanCode(32766, 15)};
            // The index is run * 16 + size. Index 0 is (10, 4), which is 1010, the end-of-block
            // symbol. Index 240 is (2041, 11), which is 11111111001, the run-of-sixteen-zeros
            // symbol. Run 1 with size 2 is index 18, giving (27, 5), which is 11011. The (0, 0)
            // entries fill symbols that have no code: sizes 11 to 15 of every run, and size 0 of
            // runs 1 to 14. The literal's rows are not all 16 long, since the first has 17 entries
            // and the run-14 row has 15, so dropping or adding a single (0, 0) would shift every
            // later symbol.
            ac_y = new TiffJpegHuffmanCode[]{
                new TiffJpegHuffmanCode(10, 4),
                new TiffJpegHuffmanCode(0, 2),
                new TiffJpegHuffmanCode(1, 2),
                new TiffJpegHuffmanCode(4, 3),
                new TiffJpegHuffmanCode(11, 4),
                new TiffJpegHuffmanCode(26, 5),
                new TiffJpegHuffmanCode(120, 7),
                new TiffJpegHuffmanCode(248, 8),
                new TiffJpegHuffmanCode(1014, 10),
                new TiffJpegHuffmanCode(65410, 16),
                new TiffJpegHuffmanCode(65411, 16),
                new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), 
                new TiffJpegHuffmanCode(12, 4), new TiffJpegHuffmanCode(27, 5), new TiffJpegHuffmanCode(121, 7), new TiffJpegHuffmanCode(502, 9), new TiffJpegHuffmanCode(2038, 11), new TiffJpegHuffmanCode(65412, 16), new TiffJpegHuffmanCode(65413, 16), new TiffJpegHuffmanCode(65414, 16), new TiffJpegHuffmanCode(65415, 16), new TiffJpegHuffmanCode(65416, 16), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), 
                new TiffJpegHuffmanCode(28, 5), new TiffJpegHuffmanCode(249, 8), new TiffJpegHuffmanCode(1015, 10), new TiffJpegHuffmanCode(4084, 12), new TiffJpegHuffmanCode(65417, 16), new TiffJpegHuffmanCode(65418, 16), new TiffJpegHuffmanCode(65419, 16), new TiffJpegHuffmanCode(65420, 16), new TiffJpegHuffmanCode(65421, 16), new TiffJpegHuffmanCode(65422, 16), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), 
                new TiffJpegHuffmanCode(58, 6), new TiffJpegHuffmanCode(503, 9), new TiffJpegHuffmanCode(4085, 12), new TiffJpegHuffmanCode(65423, 16), new TiffJpegHuffmanCode(65424, 16), new TiffJpegHuffmanCode(65425, 16), new TiffJpegHuffmanCode(65426, 16), new TiffJpegHuffmanCode(65427, 16), new TiffJpegHuffmanCode(65428, 16), new TiffJpegHuffmanCode(65429, 16), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), 
                new TiffJpegHuffmanCode(59, 6), new TiffJpegHuffmanCode(1016, 10), new TiffJpegHuffmanCode(65430, 16), new TiffJpegHuffmanCode(65431, 16), new TiffJpegHuffmanCode(65432, 16), new TiffJpegHuffmanCode(65433, 16), new TiffJpegHuffmanCode(65434, 16), new TiffJpegHuffmanCode(65435, 16), new TiffJpegHuffmanCode(65436, 16), new TiffJpegHuffmanCode(65437, 16), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), 
                new TiffJpegHuffmanCode(122, 7), new TiffJpegHuffmanCode(2039, 11), new TiffJpegHuffmanCode(65438, 16), new TiffJpegHuffmanCode(65439, 16), new TiffJpegHuffmanCode(65440, 16), new TiffJpegHuffmanCode(65441, 16), new TiffJpegHuffmanCode(65442, 16), new TiffJpegHuffmanCode(65443, 16), new TiffJpegHuffmanCode(65444, 16), new TiffJpegHuffmanCode(65445, 16), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), 
                new TiffJpegHuffmanCode(123, 7), new TiffJpegHuffmanCode(4086, 12), new TiffJpegHuffmanCode(65446, 16), new TiffJpegHuffmanCode(65447, 16), new TiffJpegHuffmanCode(65448, 16), new TiffJpegHuffmanCode(65449, 16), new TiffJpegHuffmanCode(65450, 16), new TiffJpegHuffmanCode(65451, 16), new TiffJpegHuffmanCode(65452, 16), new TiffJpegHuffmanCode(65453, 16), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), 
                new TiffJpegHuffmanCode(250, 8), new TiffJpegHuffmanCode(4087, 12), new TiffJpegHuffmanCode(65454, 16), new TiffJpegHuffmanCode(65455, 16), new TiffJpegHuffmanCode(65456, 16), new TiffJpegHuffmanCode(65457, 16), new TiffJpegHuffmanCode(65458, 16), new TiffJpegHuffmanCode(65459, 16), new TiffJpegHuffmanCode(65460, 16), new TiffJpegHuffmanCode(65461, 16), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), 
                new TiffJpegHuffmanCode(504, 9), new TiffJpegHuffmanCode(32704, 15), new TiffJpegHuffmanCode(65462, 16), new TiffJpegHuffmanCode(65463, 16), new TiffJpegHuffmanCode(65464, 16), new TiffJpegHuffmanCode(65465, 16), new TiffJpegHuffmanCode(65466, 16), new TiffJpegHuffmanCode(65467, 16), new TiffJpegHuffmanCode(65468, 16), new TiffJpegHuffmanCode(65469, 16), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), 
                new TiffJpegHuffmanCode(505, 9), new TiffJpegHuffmanCode(65470, 16), new TiffJpegHuffmanCode(65471, 16), new TiffJpegHuffmanCode(65472, 16), new TiffJpegHuffmanCode(65473, 16), new TiffJpegHuffmanCode(65474, 16), new TiffJpegHuffmanCode(65475, 16), new TiffJpegHuffmanCode(65476, 16), new TiffJpegHuffmanCode(65477, 16), new TiffJpegHuffmanCode(65478, 16), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), 
                new TiffJpegHuffmanCode(506, 9), new TiffJpegHuffmanCode(65479, 16), new TiffJpegHuffmanCode(65480, 16), new TiffJpegHuffmanCode(65481, 16), new TiffJpegHuffmanCode(65482, 16), new TiffJpegHuffmanCode(65483, 16), new TiffJpegHuffmanCode(65484, 16), new TiffJpegHuffmanCode(65485, 16), new TiffJpegHuffmanCode(65486, 16), new TiffJpegHuffmanCode(65487, 16), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), 
                new TiffJpegHuffmanCode(1017, 10), new TiffJpegHuffmanCode(65488, 16), new TiffJpegHuffmanCode(65489, 16), new TiffJpegHuffmanCode(65490, 16), new TiffJpegHuffmanCode(65491, 16), new TiffJpegHuffmanCode(65492, 16), new TiffJpegHuffmanCode(65493, 16), new TiffJpegHuffmanCode(65494, 16), new TiffJpegHuffmanCode(65495, 16), new TiffJpegHuffmanCode(65496, 16), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), 
                new TiffJpegHuffmanCode(1018, 10), new TiffJpegHuffmanCode(65497, 16), new TiffJpegHuffmanCode(65498, 16), new TiffJpegHuffmanCode(65499, 16), new TiffJpegHuffmanCode(65500, 16), new TiffJpegHuffmanCode(65501, 16), new TiffJpegHuffmanCode(65502, 16), new TiffJpegHuffmanCode(65503, 16), new TiffJpegHuffmanCode(65504, 16), new TiffJpegHuffmanCode(65505, 16), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), 
                new TiffJpegHuffmanCode(2040, 11), new TiffJpegHuffmanCode(65506, 16), new TiffJpegHuffmanCode(65507, 16), new TiffJpegHuffmanCode(65508, 16), new TiffJpegHuffmanCode(65509, 16), new TiffJpegHuffmanCode(65510, 16), new TiffJpegHuffmanCode(65511, 16), new TiffJpegHuffmanCode(65512, 16), new TiffJpegHuffmanCode(65513, 16), new TiffJpegHuffmanCode(65514, 16), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), 
                new TiffJpegHuffmanCode(65515, 16), new TiffJpegHuffmanCode(65516, 16), new TiffJpegHuffmanCode(65517, 16), new TiffJpegHuffmanCode(65518, 16), new TiffJpegHuffmanCode(65519, 16), new TiffJpegHuffmanCode(65520, 16), new TiffJpegHuffmanCode(65521, 16), new TiffJpegHuffmanCode(65522, 16), new TiffJpegHuffmanCode(65523, 16), new TiffJpegHuffmanCode(65524, 16), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), 
                new TiffJpegHuffmanCode(2041, 11), new TiffJpegHuffmanCode(65525, 16), new TiffJpegHuffmanCode(65526, 16), new TiffJpegHuffmanCode(65527, 16), new TiffJpegHuffmanCode(65528, 16), new TiffJpegHuffmanCode(65529, 16), new TiffJpegHuffmanCode(65530, 16), new TiffJpegHuffmanCode(65531, 16), new TiffJpegHuffmanCode(65532, 16), new TiffJpegHuffmanCode(65533, 16), new TiffJpegHuffmanCode(65534, 16), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0) };
            // Same run * 16 + size layout as ac_y. Index 0, end of block, is (0, 2), which is 00.
            // Index 1 is (1, 2), which is 01. Index 240, the run of sixteen zeros, is (1018, 10),
            // which is 1111111010. Run 14 with size 1 lands at index 225 as (16352, 14). As in
            // ac_y, the first row has 17 entries and the run-14 row has 15, so each run's size-1
            // code still falls at 16 * run + 1.
            ac_uv = new TiffJpegHuffmanCode[]{
                new TiffJpegHuffmanCode(0, 2), new TiffJpegHuffmanCode(1, 2), new TiffJpegHuffmanCode(4, 3), new TiffJpegHuffmanCode(10, 4), new TiffJpegHuffmanCode(24, 5), new TiffJpegHuffmanCode(25, 5), new TiffJpegHuffmanCode(56, 6), new TiffJpegHuffmanCode(120, 7), new TiffJpegHuffmanCode(500, 9), new TiffJpegHuffmanCode(1014, 10), new TiffJpegHuffmanCode(4084, 12), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), 
                new TiffJpegHuffmanCode(11, 4), new TiffJpegHuffmanCode(57, 6), new TiffJpegHuffmanCode(246, 8), new TiffJpegHuffmanCode(501, 9), new TiffJpegHuffmanCode(2038, 11), new TiffJpegHuffmanCode(4085, 12), new TiffJpegHuffmanCode(65416, 16), new TiffJpegHuffmanCode(65417, 16), new TiffJpegHuffmanCode(65418, 16), new TiffJpegHuffmanCode(65419, 16), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), 
                new TiffJpegHuffmanCode(26, 5), new TiffJpegHuffmanCode(247, 8), new TiffJpegHuffmanCode(1015, 10), new TiffJpegHuffmanCode(4086, 12), new TiffJpegHuffmanCode(32706, 15), new TiffJpegHuffmanCode(65420, 16), new TiffJpegHuffmanCode(65421, 16), new TiffJpegHuffmanCode(65422, 16), new TiffJpegHuffmanCode(65423, 16), new TiffJpegHuffmanCode(65424, 16), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), 
                new TiffJpegHuffmanCode(27, 5), new TiffJpegHuffmanCode(248, 8), new TiffJpegHuffmanCode(1016, 10), new TiffJpegHuffmanCode(4087, 12), new TiffJpegHuffmanCode(65425, 16), new TiffJpegHuffmanCode(65426, 16), new TiffJpegHuffmanCode(65427, 16), new TiffJpegHuffmanCode(65428, 16), new TiffJpegHuffmanCode(65429, 16), new TiffJpegHuffmanCode(65430, 16), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), 
                new TiffJpegHuffmanCode(58, 6), new TiffJpegHuffmanCode(502, 9), new TiffJpegHuffmanCode(65431, 16), new TiffJpegHuffmanCode(65432, 16), new TiffJpegHuffmanCode(65433, 16), new TiffJpegHuffmanCode(65434, 16), new TiffJpegHuffmanCode(65435, 16), new TiffJpegHuffmanCode(65436, 16), new TiffJpegHuffmanCode(65437, 16), new TiffJpegHuffmanCode(65438, 16), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), 
                new TiffJpegHuffmanCode(59, 6), new TiffJpegHuffmanCode(1017, 10), new TiffJpegHuffmanCode(65439, 16), new TiffJpegHuffmanCode(65440, 16), new TiffJpegHuffmanCode(65441, 16), new TiffJpegHuffmanCode(65442, 16), new TiffJpegHuffmanCode(65443, 16), new TiffJpegHuffmanCode(65444, 16), new TiffJpegHuffmanCode(65445, 16), new TiffJpegHuffmanCode(65446, 16), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), 
                new TiffJpegHuffmanCode(121, 7), new TiffJpegHuffmanCode(2039, 11), new TiffJpegHuffmanCode(65447, 16), new TiffJpegHuffmanCode(65448, 16), new TiffJpegHuffmanCode(65449, 16), new TiffJpegHuffmanCode(65450, 16), new TiffJpegHuffmanCode(65451, 16), new TiffJpegHuffmanCode(65452, 16), new TiffJpegHuffmanCode(65453, 16), new TiffJpegHuffmanCode(65454, 16), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), 
                new TiffJpegHuffmanCode(122, 7), new TiffJpegHuffmanCode(2040, 11), new TiffJpegHuffmanCode(65455, 16), new TiffJpegHuffmanCode(65456, 16), new TiffJpegHuffmanCode(65457, 16), new TiffJpegHuffmanCode(65458, 16), new TiffJpegHuffmanCode(65459, 16), new TiffJpegHuffmanCode(65460, 16), new TiffJpegHuffmanCode(65461, 16), new TiffJpegHuffmanCode(65462, 16), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), 
                new TiffJpegHuffmanCode(249, 8), new TiffJpegHuffmanCode(65463, 16), new TiffJpegHuffmanCode(65464, 16), new TiffJpegHuffmanCode(65465, 16), new TiffJpegHuffmanCode(65466, 16), new TiffJpegHuffmanCode(65467, 16), new TiffJpegHuffmanCode(65468, 16), new TiffJpegHuffmanCode(65469, 16), new TiffJpegHuffmanCode(65470, 16), new TiffJpegHuffmanCode(65471, 16), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), 
                new TiffJpegHuffmanCode(503, 9), new TiffJpegHuffmanCode(65472, 16), new TiffJpegHuffmanCode(65473, 16), new TiffJpegHuffmanCode(65474, 16), new TiffJpegHuffmanCode(65475, 16), new TiffJpegHuffmanCode(65476, 16), new TiffJpegHuffmanCode(65477, 16), new TiffJpegHuffmanCode(65478, 16), new TiffJpegHuffmanCode(65479, 16), new TiffJpegHuffmanCode(65480, 16), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), 
                new TiffJpegHuffmanCode(504, 9), new TiffJpegHuffmanCode(65481, 16), new TiffJpegHuffmanCode(65482, 16), new TiffJpegHuffmanCode(65483, 16), new TiffJpegHuffmanCode(65484, 16), new TiffJpegHuffmanCode(65485, 16), new TiffJpegHuffmanCode(65486, 16), new TiffJpegHuffmanCode(65487, 16), new TiffJpegHuffmanCode(65488, 16), new TiffJpegHuffmanCode(65489, 16), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), 
                new TiffJpegHuffmanCode(505, 9), new TiffJpegHuffmanCode(65490, 16), new TiffJpegHuffmanCode(65491, 16), new TiffJpegHuffmanCode(65492, 16), new TiffJpegHuffmanCode(65493, 16), new TiffJpegHuffmanCode(65494, 16), new TiffJpegHuffmanCode(65495, 16), new TiffJpegHuffmanCode(65496, 16), new TiffJpegHuffmanCode(65497, 16), new TiffJpegHuffmanCode(65498, 16), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), 
                new TiffJpegHuffmanCode(506, 9), new TiffJpegHuffmanCode(65499, 16), new TiffJpegHuffmanCode(65500, 16), new TiffJpegHuffmanCode(65501, 16), new TiffJpegHuffmanCode(65502, 16), new TiffJpegHuffmanCode(65503, 16), new TiffJpegHuffmanCode(65504, 16), new TiffJpegHuffmanCode(65505, 16), new TiffJpegHuffmanCode(65506, 16), new TiffJpegHuffmanCode(65507, 16), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), 
                new TiffJpegHuffmanCode(2041, 11), new TiffJpegHuffmanCode(65508, 16), new TiffJpegHuffmanCode(65509, 16), new TiffJpegHuffmanCode(65510, 16), new TiffJpegHuffmanCode(65511, 16), new TiffJpegHuffmanCode(65512, 16), new TiffJpegHuffmanCode(65513, 16), new TiffJpegHuffmanCode(65514, 16), new TiffJpegHuffmanCode(65515, 16), new TiffJpegHuffmanCode(65516, 16), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), 
                new TiffJpegHuffmanCode(16352, 14), new TiffJpegHuffmanCode(65517, 16), new TiffJpegHuffmanCode(65518, 16), new TiffJpegHuffmanCode(65519, 16), new TiffJpegHuffmanCode(65520, 16), new TiffJpegHuffmanCode(65521, 16), new TiffJpegHuffmanCode(65522, 16), new TiffJpegHuffmanCode(65523, 16), new TiffJpegHuffmanCode(65524, 16), new TiffJpegHuffmanCode(65525, 16), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), 
                new TiffJpegHuffmanCode(1018, 10), new TiffJpegHuffmanCode(32707, 15), new TiffJpegHuffmanCode(65526, 16), new TiffJpegHuffmanCode(65527, 16), new TiffJpegHuffmanCode(65528, 16), new TiffJpegHuffmanCode(65529, 16), new TiffJpegHuffmanCode(65530, 16), new TiffJpegHuffmanCode(65531, 16), new TiffJpegHuffmanCode(65532, 16), new TiffJpegHuffmanCode(65533, 16), new TiffJpegHuffmanCode(65534, 16), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0), new TiffJpegHuffmanCode(0, 0)};

            // The order of these Add calls fixes the component index, and adding y first puts it
            // at index 0.
            qt.Add(y_qtable);
            // This is the first of two additions of the same uv_qtable reference.
            qt.Add(uv_qtable);
            // Because this adds the same reference again, qt[1] and qt[2] are one array, and
            // writing a cell through either index changes both.
            qt.Add(uv_qtable);
            // DC tables follow the same order as qt, so dht[0] matches qt[0].
            dht.Add(dc_y);
            dht.Add(dc_uv);
            // As with qt, dht[1] and dht[2] end up as one shared array.
            dht.Add(dc_uv);
            // AC tables follow the same order, so aht[0] is the luminance table.
            aht.Add(ac_y);
            aht.Add(ac_uv);
            // After this call each list holds exactly three entries, and indices 1 and 2 share
            // their chroma array in all three lists.
            aht.Add(ac_uv);
        }
    }
}
