/*
 * Holds one row of the profile table in memory: an id fixed at construction, plus name, prefix and
 * selected values that callers may overwrite.
 */
namespace elvanix {
	internal class Profile {
		readonly long m_id;
		string		  m_name;
		string	      m_prefix;
		long          m_selected;

		public Profile(long id, string name, string prefix, long selected) {
			m_id = id;
			m_name = name;
			m_prefix = prefix;
			m_selected = selected;
		}

		public long Id { get => m_id; }
		public string Name {
			get => m_name;
			set { m_name = value; }
		}
		public string Prefix {
			get => m_prefix;
			set { m_prefix = value; }
		}

		public long Selected {
			get => m_selected;
			set { m_selected = value; }
		}
	}
}
