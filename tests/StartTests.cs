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
		public void StartShowsTheSplashThenTheGenderButtonsAndTheMansCategories()
		{
			Harness.Reset();
			Harness.AcceptLicence();
			DateTime started = DateTime.Now;
			TimeSpan loading = TimeSpan.Zero;
			string[] buttons = null;
			string[] rows = null;
			Harness.Start(f =>
			{
				MainForm main = f as MainForm;
				if (!Harness.Ready(f))
					return;
				loading = DateTime.Now - started;
				buttons = Harness.Field<Control>(main, "topButtons").Controls.OfType<ColorButton>().Select(b => b.Text).ToArray();
				AdvancedList list = Harness.Field<AdvancedList>(main, "clothesList");
				Assert.True(list.Visible);
				rows = list.DataRows.Select(r => r.StringData[0]).ToArray();
				main.Close();
			});
			Assert.True(loading >= TimeSpan.FromSeconds(2), "the splash shows for two seconds");
			Assert.Equal(new[] { "Men", "Women", "Boys", "Girls" }, buttons);
			Assert.Equal(new[] { "Shirts", "Suits", "Shoes" }, rows);
		}
	}
}
