using System;
using System.Linq;
using System.Windows.Forms;
using ColorButtonControl;
using Resco.Controls;
using Xunit;

namespace CrossConvert.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartShowsTheSplashThenTheGenderButtonsAndTheList()
		{
			Harness.Reset();
			DateTime started = DateTime.Now;
			TimeSpan loading = TimeSpan.Zero;
			string[] buttons = null;
			AdvancedList list = null;
			Harness.Start(f =>
			{
				MainForm main = f as MainForm;
				if (main == null || !main.loaded)
					return;
				loading = DateTime.Now - started;
				buttons = Harness.Field<Control>(main, "topButtons").Controls.OfType<ColorButton>().Select(b => b.Text).ToArray();
				list = Harness.Field<AdvancedList>(main, "clothesList");
				Assert.True(list.Visible);
				main.Close();
			});
			Assert.True(loading >= TimeSpan.FromSeconds(2), "the splash shows for two seconds");
			Assert.Equal(4, buttons.Length);
			Assert.NotNull(list);
		}
	}
}
