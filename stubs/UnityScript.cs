// Stand-in for UnityScript's runtime library: the dynamic Array and parseInt that the scripts call.
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		private List<object> m_Items = new List<object>();
		public void Add(object item) { m_Items.Add(item); }
		public int length { get { return m_Items.Count; } }
		public object this[int i]
		{
			get { return m_Items[i]; }
			set { m_Items[i] = value; }
		}
		public IEnumerator GetEnumerator() { return m_Items.GetEnumerator(); }
	}

	public class UnityBuiltins
	{
		/// <summary>Throws on a string that is not a number.</summary>
		public static int parseInt(string s) { return int.Parse(s); }
	}
}
