// Stand-in for the maker's forms library (Talratix.Forms), which cannot be had: the list item that
// GuiUtils puts in combo boxes and list boxes.
using System;

namespace Talratix.Forms
{
	/// <summary>
	/// An item of a combo or list box: the value the program works with and the text shown.
	/// </summary>
	public class ComboItem
	{
		public ComboItem(string value, string text)
		{
			this.Value = value;
			this.Text = text;
		}

		public string Value { get; private set; }

		public string Text { get; private set; }

		/// <summary>
		/// The text shown, which is what the boxes display and search.
		/// </summary>
		public override string ToString()
		{
			return Text;
		}
	}
}
