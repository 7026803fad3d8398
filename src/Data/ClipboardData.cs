/*
 * Keeps text, a grid reference, a long-keyed table of string lists and a cut flag as plain get/set
 * properties with no checks, so each value stays null or false until a caller assigns it.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace LansaNo.AldaVik.Data
{
    public class ClipboardData
    {
		private string _text;
		/// <summary>
		/// Only the reference is held, so later edits to that grid show through here.
		/// </summary>
		private DataGridView _dataGridView;
		private Dictionary<long, List<string>> _mappingTable;
		private bool _isCut;
		
		#region プロパティ
		public string Text
		{
			get
			{
				return _text;
			}
			set
			{
				_text = value;
			}
		}
		public DataGridView DataGridView
		{
			get
			{
				return _dataGridView;
			}
			set
			{
				_dataGridView = value;
			}
		}
		public Dictionary<long, List<string>> MappingTable
		{
			get
			{
				return _mappingTable;
			}
			set
			{
				_mappingTable = value;
			}
		}
		public bool IsCut
		{
			get
			{
				return _isCut;
			}
			set
			{
				_isCut = value;
			}
		}
		#endregion
    }
}
