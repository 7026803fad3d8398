/*
 * Holds the settings and contents of one backup: a password, a type string, two file sizes, a
 * name-card count, a list of sizes, and lists of bookmarks and my-lists. Each item is exposed
 * through a plain get/set property with no checks. The constructor leaves the strings null and the
 * numbers zero, and gives each list an empty instance. CompareTo treats every pair as equal. Clone
 * is shallow, so a copy shares its three lists with the original.
 */
using System;
using System.Collections.Generic;

namespace LansaNo.AldaVik.Data
{
	public class BackupData : DataBase
	{
		private string password;

		private string type;

		private int normalFileSize;

		private int backupFileSize;

		private int totalNameCardCount;

		private List<int> sizeList;

		private List<BookmarkData> bookmark;

		private List<MyListData> myList;

		/// <summary>
		/// Backed by backupFileSize, not by a field with a matching name.
		/// </summary>
		public int CompressedFileSize
		{
			get
			{
				return this.backupFileSize;
			}
			set
			{
				this.backupFileSize = value;
			}
		}

		public List<BookmarkData> Bookmark
		{
			get
			{
				return this.bookmark;
			}
			set
			{
				this.bookmark = value;
			}
		}

		/// <summary>
		/// Backed by normalFileSize.
		/// </summary>
		public int OriginalFileSize
		{
			get
			{
				return this.normalFileSize;
			}
			set
			{
				this.normalFileSize = value;
			}
		}

		public string Password
		{
			get
			{
				return this.password;
			}
			set
			{
				this.password = value;
			}
		}

		public List<int> SizeList
		{
			get
			{
				return this.sizeList;
			}
			set
			{
				this.sizeList = value;
			}
		}

		public int TotalNameCardCount
		{
			get
			{
				return this.totalNameCardCount;
			}
			set
			{
				this.totalNameCardCount = value;
			}
		}

		public string Type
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

		public List<MyListData> MyList
		{
			get
			{
				return this.myList;
			}
			set
			{
				this.myList = value;
			}
		}

		public BackupData()
		{
			this.password = null;
			this.type = null;
			this.normalFileSize = 0;
			this.backupFileSize = 0;
			this.totalNameCardCount = 0;
			this.sizeList = new List<int>();
			this.bookmark = new List<BookmarkData>();
			this.myList = new List<MyListData>();
		}

		/// <summary>
		/// Returns 0 for any argument, so sorting BackupData values leaves their order unchanged.
		/// </summary>
		public override int CompareTo(object obj)
		{
			return 0;
		}

		/// <summary>
		/// The copy references the same list objects, so adding an item to one copy's Bookmark list
		/// also adds it to the other's.
		/// </summary>
		public override object Clone()
		{
			return base.MemberwiseClone();
		}
	}
}
