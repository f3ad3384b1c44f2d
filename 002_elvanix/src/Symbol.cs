namespace elvanix {
	/// <summary>
	/// One row of the symbol table. Profile holds the id of the profile the symbol belongs to;
	/// SelectSymbol marks the last chosen symbol with 1 and all others with 0.
	/// </summary>
	internal class Symbol {
		readonly long m_id;
		readonly long m_profile;
		string        m_name;
		readonly long m_selected;

		public Symbol(long id, long profile, string name, long selected) {
			m_id = id;
			m_profile = profile;
			m_name = name;
			m_selected = selected;
		}

		public long Id { get => m_id; }
		public long Profile { get => m_profile; }
		public string Name {
			get => m_name;
			set { m_name = value; }
		}

		public long Selected { get => m_selected; }
	}
}
