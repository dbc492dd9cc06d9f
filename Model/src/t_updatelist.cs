/*
 * Entity class of twelve private fields, each exposed by a property whose setter and getter copy
 * the value straight through with no checks. The numeric fields mix int and decimal, and the
 * update time is a non-nullable DateTime.
 */
using System;

namespace Model
{
	/// <summary>
	/// t_updatelist:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class t_updatelist
	{
		/// <summary>
		/// The empty constructor leaves every field at its default: zero for the numbers, null for
		/// the strings and DateTime.MinValue for c_updatetime.
		/// </summary>
		public t_updatelist()
		{}
		#region Model
		private int _c_id;
		private int _c_qid;
		private int _c_questiontype;
		/// <summary>
		/// c_sortid is decimal while c_assistantsortid is int, so only the main sort key can hold a
		/// fraction such as 2.5.
		/// </summary>
		private decimal _c_sortid;
		private int _c_assistantsortid;
		private string _c_text;
		private string _c_options;
		private string _c_tips;
		private string _c_answer;
		private decimal _c_score;
		private DateTime _c_updatetime;
		private int _c_system;
		public int c_id
		{
			set{ _c_id=value;}
			get{return _c_id;}
		}
		public int c_qid
		{
			set{ _c_qid=value;}
			get{return _c_qid;}
		}
		public int c_questiontype
		{
			set{ _c_questiontype=value;}
			get{return _c_questiontype;}
		}
		public decimal c_sortid
		{
			set{ _c_sortid=value;}
			get{return _c_sortid;}
		}
		public string c_text
		{
			set{ _c_text=value;}
			get{return _c_text;}
		}
		public string c_options
		{
			set{ _c_options=value;}
			get{return _c_options;}
		}
		public string c_tips
		{
			set{ _c_tips=value;}
			get{return _c_tips;}
		}
		public string c_answer
		{
			set{ _c_answer=value;}
			get{return _c_answer;}
		}
		public decimal c_score
		{
			set{ _c_score=value;}
			get{return _c_score;}
		}
		public DateTime c_updatetime
		{
			set{ _c_updatetime=value;}
			get{return _c_updatetime;}
		}
        public int c_assistantsortid
        {
            set { _c_assistantsortid = value; }
            get { return _c_assistantsortid; }
        }

        /// <summary>
        /// Like the other fields, this int defaults to zero when no value is set.
        /// </summary>
        public int c_system
        {
            set { _c_system = value; }
            get { return _c_system; }
        }
		#endregion Model

	}
}
