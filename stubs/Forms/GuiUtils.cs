// Stand-in for the maker's forms library (Talratix.Forms), which cannot be had: helpers that keep
// a value behind each item of a combo, list or checked list box (as a ComboItem). They are
// extension methods, so both GuiUtils.AddToCombo(combo, ...) and combo.AddToCombo(...) work.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace Talratix.Forms
{
	public static class GuiUtils
	{
		#region combo boxes
		/// <summary>
		/// Adds an item whose value is the given value as text (numbers in invariant form).
		/// </summary>
		public static void AddToCombo(this ComboBox combo, object value, string text)
		{
			combo.Items.Add(new ComboItem(ValueText(value), text));
		}

		/// <summary>
		/// Selects the item with the value. When no item has it, nothing is selected; a combo
		/// whose text can be typed (DropDown or Simple) then shows the value as its text.
		/// </summary>
		public static void SetComboValue(this ComboBox combo, string value)
		{
			for (int index = 0; index < combo.Items.Count; index++)
			{
				if (string.Equals(ItemValue(combo.Items[index]), value))
				{
					combo.SelectedIndex = index;
					return;
				}
			}
			combo.SelectedIndex = -1;
			if (combo.DropDownStyle != ComboBoxStyle.DropDownList)
			{
				combo.Text = value ?? string.Empty;
			}
		}

		/// <summary>
		/// The value of the selected item. With nothing selected: the typed text of a combo that
		/// takes typing, otherwise an empty string.
		/// </summary>
		public static string GetSelectedValue(this ComboBox combo)
		{
			if (combo.SelectedIndex >= 0 && combo.SelectedItem != null)
			{
				return ItemValue(combo.SelectedItem);
			}
			if (combo.DropDownStyle != ComboBoxStyle.DropDownList)
			{
				return combo.Text;
			}
			return string.Empty;
		}

		/// <summary>
		/// The value of the selected item as a number; 0 when nothing is selected or the value is
		/// not a number.
		/// </summary>
		public static int GetSelectedValueInt(this ComboBox combo)
		{
			int value;
			if (int.TryParse(GetSelectedValue(combo), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
			{
				return value;
			}
			return 0;
		}

		/// <summary>
		/// The values of every item of the combo, in list order.
		/// </summary>
		public static List<string> GetItemCodes(this ComboBox combo)
		{
			List<string> codes = new List<string>();
			foreach (object item in combo.Items)
			{
				codes.Add(ItemValue(item));
			}
			return codes;
		}
		#endregion

		#region list boxes
		public static void AddToList(this ListBox list, object value, string text)
		{
			list.Items.Add(new ComboItem(ValueText(value), text));
		}

		public static void AddToList(this CheckedListBox list, object value, string text, bool isChecked)
		{
			list.Items.Add(new ComboItem(ValueText(value), text), isChecked);
		}

		/// <summary>
		/// The values of the checked items, in list order.
		/// </summary>
		public static List<string> GetCheckedListValues(this CheckedListBox list)
		{
			List<string> values = new List<string>();
			foreach (object item in list.CheckedItems)
			{
				values.Add(ItemValue(item));
			}
			return values;
		}
		#endregion

		#region private methods
		private static string ValueText(object value)
		{
			return Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;
		}

		/// <summary>
		/// The value of an item: a ComboItem's value, or the text of an item added otherwise.
		/// </summary>
		private static string ItemValue(object item)
		{
			ComboItem comboItem = item as ComboItem;
			return comboItem != null ? comboItem.Value : Convert.ToString(item, CultureInfo.InvariantCulture);
		}
		#endregion
	}
}
