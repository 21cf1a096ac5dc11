/*
 * Hides a three-character code inside a string of random digits and substitutes every character
 * through a fixed 34-entry table of letters and digits. Each character is shifted forward by 13
 * plus its position, wrapping around the table. Decryption reverses the shift and reads the hidden
 * characters back from positions 3, 5 and 10.
 */
using System;
using System.Windows.Forms;

namespace DrateRia
{
	public class Kripter
	{
		private int[] mixTable;
		/// <summary>
		/// Together with the position index, this sets how far along the table each character
		/// moves.
		/// </summary>
		private int shift = 13;

		public Kripter()
		{
			mixTable = mixASCII();
		}

		// Hides the first three characters among random digits and shifts them through the table
		public string getCiptedString(string strZaKriptirane)
		{
			try
			{
				// A 10-digit number; after the three inserts the string is 13 characters long, and
				// each insert lies to the right of the ones before it, so positions 3, 5 and 10
				// stay fixed for decryption.
				string source = GetRandom();
				source = source.Insert(3, strZaKriptirane.Substring(0, 1));
				source = source.Insert(5, strZaKriptirane.Substring(1, 1));
				source = source.Insert(10, strZaKriptirane.Substring(2, 1));

				char[] chars = source.ToCharArray();
				string result = string.Empty;
				for (int i = 0; i < chars.Length; i++)
				{
					int id = getCharId(chars[i]);
					// Only one wrap is needed: the largest value is 33+13+12=58, and 58-34=24 is
					// still inside the table. Example: index 30 at position 4 gives 47, which
					// wraps to 13.
					if (id + shift + i < mixTable.Length)
						id = id + shift + i;
					else
						id = id + shift + i - mixTable.Length;
					result += (char)mixTable[id];
				}
				return result;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				return string.Empty;
			}
		}

		public string getDeCiptedString(string strZaDeKriptirane)
		{
			try
			{
				string result = string.Empty;
				char[] chars = strZaDeKriptirane.ToCharArray();
				for (int i = 0; i < chars.Length; i++)
				{
					int id = getCharIdInt(chars[i]);
					// A character not in the table means the input was not produced by this
					// cipher, so it is returned unchanged.
					if (id == -1)
						return strZaDeKriptirane;
					if (id - shift - i >= 0)
						id = mixTable[id - shift - i];
					else
						id = mixTable[mixTable.Length + (id - shift - i)];
					result += (char)id;
				}
				// The output must be at least 11 characters long; shorter input throws here and
				// the catch returns an empty string.
				string decoded = result.Substring(3, 1);
				decoded += result.Substring(5, 1);
				decoded += result.Substring(10, 1);
				return decoded;
			}
			catch
			{
				return string.Empty;
			}
		}

		public bool isCorrect(string str1, string str2)
		{
			if (str1 == str2)
				return true;
			return false;
		}

		// Builds the table of capital letters (without 'O') mixed with the digits 1-9
		private int[] mixASCII()
		{
			int[] table = new int[34];
			int[] letters = new int[25];
			int[] digits = new int[9];

			int code = 90;
			for (int i = 0; i < letters.Length; i++)
			{
				if (code == 79)
					code = 78;
				letters[i] = code;
				code--;
			}

			code = 49;
			for (int i = 0; i < digits.Length; i++)
			{
				digits[i] = code;
				code++;
			}

			int digitIndex = 0;
			int letterIndex = 0;
			for (int j = 0; j < table.Length; j++)
			{
				// The first 10 slots take letters; after that digits and letters alternate in
				// slots 10 to 27, and the remaining letters fill slots 28 to 33, using all 25
				// letters and 9 digits.
				if (letterIndex < 10)
				{
					table[j] = letters[letterIndex];
					letterIndex++;
				}
				else
				{
					if (digitIndex < digits.Length)
					{
						table[j] = digits[digitIndex];
						j++;
						digitIndex++;
					}
					if (letterIndex < letters.Length)
					{
						table[j] = letters[letterIndex];
						letterIndex++;
					}
				}
			}
			return table;
		}

		private int getCharId(int ch)
		{
			for (int i = 0; i < mixTable.Length; i++)
			{
				if (mixTable[i] == ch)
					return i;
			}
			// Characters missing from the table map to index 0 instead of failing.
			return 0;
		}

		private int getCharIdInt(char ch)
		{
			for (int i = 0; i < mixTable.Length; i++)
			{
				if ((char)mixTable[i] == ch)
					return i;
			}
			return -1;
		}

		private string GetRandom()
		{
			Random rnd = new Random();
			// The upper bound is exclusive, so the result always has 10 digits and begins with
			// '1'.
			return rnd.Next(1000000000, 2000000000).ToString();
		}
	}
}
