/*
 * Starts the program with the agreement already accepted and waits for the main window to report
 * itself ready. On that first ready call it measures the time since the start, records the gender
 * button captions and the first-column rows, hooks the list's VisibleChanged event, and clicks the
 * second gender button. Later ready calls close the window once the list has been shown again. The
 * checks cover the splash delay, the captions and rows, and the thread that showed the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ColorButtonControl;
using Resco.Controls;
using Xunit;

namespace CrossConvert.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartShowsTheSplashThenTheGenderButtonsAndTheMansCategories()
		{
			Harness.Reset();
			Harness.AcceptLicence();
			DateTime started = DateTime.Now;
			TimeSpan loading = TimeSpan.Zero;
			string[] buttons = null;
			string[] rows = null;
			List<int> shownOn = null;
			Harness.Start(f =>
			{
				MainForm main = f as MainForm;
				// Forms that are not ready, such as the splash, are skipped.
				if (!Harness.Ready(f))
					return;
				AdvancedList list = Harness.Field<AdvancedList>(main, "clothesList");
				// shownOn is still null only on the first ready call, so this setup runs once.
				if (shownOn == null)
				{
					loading = DateTime.Now - started;
					ColorButton[] genders = Harness.Field<Control>(main, "topButtons").Controls.OfType<ColorButton>().ToArray();
					buttons = genders.Select(b => b.Text).ToArray();
					Assert.True(list.Visible);
					rows = list.DataRows.Select(r => r.StringData[0]).ToArray();
					shownOn = new List<int>();
					// The handler is attached before the click, so the reshow of the list for the
					// new gender is recorded.
					list.VisibleChanged += delegate { if (list.Visible) shownOn.Add(Thread.CurrentThread.ManagedThreadId); };
					Harness.Click(genders[1]);
				}
				else if (shownOn.Count > 0)
					main.Close();
			});
			Assert.True(loading >= TimeSpan.FromSeconds(2), "the splash shows for two seconds");
			Assert.Equal(new[] { "Men", "Women", "Boys", "Girls" }, buttons);
			Assert.Equal(new[] { "Shirts", "Suits", "Shoes" }, rows);
			// Each list is shown from the window's own thread.
			Assert.Equal(new[] { Thread.CurrentThread.ManagedThreadId }, shownOn);
		}
	}
}
