namespace FTPW
{
	/// <summary>
	/// One entry of a combo box: the text shown (Display) and the value behind it (Value).
	/// </summary>
	public class ComboItems
	{
		private string _display;
		private string _value;

		public ComboItems(string display, string val)
		{
			_display = display;
			_value = val;
		}

		public string Display
		{
			get { return _display; }
		}

		public string Value
		{
			get { return _value; }
		}

		/// <summary>
		/// The text a list shows before its DisplayMember is set.
		/// </summary>
		public override string ToString()
		{
			return _display;
		}
	}
}
