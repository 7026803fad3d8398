/*
 * A binary tree node with a value, a count, an Ignore flag, a level, and Left, Right and Parent
 * links. The properties store values without checks, so callers must keep the links consistent.
 * New nodes start with Ignore true, zero value, count and level, and no links.
 */
namespace LansaNo.AldaVik.Data
{
	/// <summary>
	/// ==================================================
	/// 圧縮データ
	/// ==================================================
	/// </summary>
	public class HuffmanNodeData
	{
		private int value;
		private uint count;
		private bool ignore;
		private int level;
		private HuffmanNodeData left;
		private HuffmanNodeData right;
		private HuffmanNodeData parent;

		public int Value
		{
			get { return value; }
			set { this.value = value; }
		}

		public uint Count
		{
			get { return count; }
			set { count = value; }
		}

		public bool Ignore
		{
			get { return ignore; }
			set { ignore = value; }
		}

		public int Level
		{
			get { return level; }
			set { level = value; }
		}

		public HuffmanNodeData Left
		{
			get { return left; }
			set { left = value; }
		}

		public HuffmanNodeData Right
		{
			get { return right; }
			set { right = value; }
		}

		public HuffmanNodeData Parent
		{
			get { return parent; }
			set { parent = value; }
		}

		public HuffmanNodeData()
		{
			value = 0;
			count = 0;
			ignore = true;
			level = 0;
			left = null;
			right = null;
			parent = null;
		}
	}
}
