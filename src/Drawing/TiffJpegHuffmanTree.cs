namespace LansaNo.AldaVik.Drawing
{
	/// <summary>
	/// ハフマン木
	/// </summary>
	class TiffJpegHuffmanTree
    {
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="code">この木の符号</param>
		/// <param name="count">長さが１の葉かどうか</param>
		/// <param name="left">左部分木</param>
		/// <param name="right">右部分木</param>
		internal TiffJpegHuffmanTree(int code, int count, TiffJpegHuffmanTree left, TiffJpegHuffmanTree right)
		{
			this.code = code;
			this.count = count;
			this.left = left;
			this.right = right;
		}

		/// <summary>
		/// この木の符号
		/// </summary>
		public int Code
		{
			set { this.code = value; }
			get { return this.code; }
		}

		/// <summary>
		/// 長さが１の葉かどうか
		/// </summary>
		public int Count
		{
			set { this.count = value; }
			get { return this.count; }
		}

		/// <summary>
		/// 左部分木
		/// </summary>
		internal TiffJpegHuffmanTree Left
		{
			set { this.left = value; }
			get { return this.left; }
		}
		
		/// <summary>
		/// 右部分木
		/// </summary>
		internal TiffJpegHuffmanTree Right
		{
			set { this.right = value; }
			get { return this.right; }
		}

		private int code;
		private int count;
		private TiffJpegHuffmanTree left;
		private TiffJpegHuffmanTree right;
	}
}
