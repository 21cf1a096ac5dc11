using System.Linq;
using System.Windows.Forms;
using ColorButtonControl;
using Resco.Controls;

namespace CrossConvert.Tests
{
	/// <summary>The main window as the tests drive it.</summary>
	public class Program : System.IDisposable
	{
		public readonly MainForm Main;

		public Program()
		{
			Main = new MainForm();
			// Application.Run gives the window its handle at once; the list is shown through it.
			System.IntPtr window = Main.Handle;
			Harness.WaitFor(() => Main.loaded);
		}

		/// <summary>Closes the window and stops its registration timer, which outlives it.</summary>
		public void Dispose()
		{
			Harness.Field<Timer>(Main, "regTimer").Dispose();
			Main.Dispose();
		}

		public AdvancedList List
		{
			get { return Harness.Field<AdvancedList>(Main, "clothesList"); }
		}

		public ColorButton[] GenderButtons
		{
			get { return Harness.Field<Control>(Main, "topButtons").Controls.OfType<ColorButton>().ToArray(); }
		}

		public string[][] Rows
		{
			get { return List.DataRows.Select(r => r.StringData.Select(s => s.Trim()).ToArray()).ToArray(); }
		}

		public string Footer
		{
			get { return List.FooterRow.StringData[0]; }
		}

		/// <summary>Taps the row whose first text is given.</summary>
		public void Choose(string text)
		{
			int row = Rows.ToList().FindIndex(r => r[0] == text);
			Xunit.Assert.True(row >= 0, text + " is listed");
			List.ActiveRowIndex = row;
		}

		public void ChooseGender(int button)
		{
			Harness.Click(GenderButtons[button]);
		}

		public MenuItem Menu(string field)
		{
			return Harness.Field<MenuItem>(Main, field);
		}
	}
}
