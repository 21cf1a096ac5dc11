using System.IO;
using System.Linq;
using System.Windows.Forms;
using Resco.Controls;
using Xunit;

namespace CrossConvert.Tests
{
	public class ConvertTests
	{
		[Theory]
		[InlineData(0, "Shirts", "UK", "16", "Europe=41 UK=16 USA=16 Japan=41")]
		[InlineData(1, "Dresses", "USA", "6", "Europe=38 UK=10 USA=6 France=40 Italy=42 Japan=9")]
		[InlineData(2, "Clothing", "Europe", "122", "Europe=122 UK=6-7 USA=7 France=7")]
		[InlineData(3, "Shoes", "Japan", "17.5", "Europe=29 UK=11 USA=12 Japan=17.5")]
		public void ASizeIsShownInEveryCountryForEachGender(int gender, string category, string country, string size, string expected)
		{
			Harness.Reset();
			Harness.Use(p =>
			{
				p.ChooseGender(gender);
				p.Choose(category);
				Assert.Equal("Country", p.Footer);
				p.Choose(country);
				Assert.Equal(category + "/" + country, p.Footer);
				p.Choose(size);
				Assert.Equal(expected, string.Join(" ", p.Rows.Select(r => r[0] + "=" + r[1])));
				Assert.Equal(category + "/" + country + "/" + size, p.List.HeaderRow.StringData[0].TrimEnd());
			});
		}

		[Fact]
		public void BrasAndSwimwearShowTheirPartsInColumnsBesideASecondLanguage()
		{
			Harness.Reset();
			LanguageForm.SetLanguage("German", "English");
			Harness.Use(p =>
			{
				p.ChooseGender(1);
				Assert.Equal(new[] { "BHs", "Bras", "14" }, p.Rows[2]);
				Assert.Equal(2, p.List.Templates[p.List.DataRows[2].TemplateIndex].CellTemplates.OfType<TextCell>().Count());
				p.Choose("BHs");
				p.Choose("Japan");
				Assert.Equal(new[] { "Band UP", "Band DN", "Bust" }, p.List.HeaderRow.StringData);
				Assert.Equal(3, p.Rows.Length);
				Assert.Equal(new[] { "77", "73", "B75" }, p.Rows[1]);
				p.List.ActiveRowIndex = 1;
				Assert.Equal(new[] { "77", "73", "75B" }, p.Rows[0]);
				Assert.Equal(new[] { "77", "73", "90B" }, p.Rows[3]);

				Harness.Click(Harness.Field<Control>(p.Main, "backButton"));
				Harness.Click(Harness.Field<Control>(p.Main, "backButton"));
				Harness.Click(Harness.Field<Control>(p.Main, "backButton"));
				p.Choose("Bademode");
				p.Choose("USA");
				Assert.Equal(new[] { "Hips", "Waist", "Chest", "Band" }, p.List.HeaderRow.StringData);
				p.Choose("38");
				Assert.Equal(new[] { "96", "74", "90", "80" }, p.Rows[0]);
				Assert.Equal(new[] { "38", "29", "35", "32" }, p.Rows[2]);
			});
		}

		[Fact]
		public void BackAndTheFootersBackCellReturnToTheRowChosenBefore()
		{
			Harness.Reset();
			Harness.Use(p =>
			{
				p.Choose("Suits");
				p.Choose("UK");
				p.Choose("40");
				Harness.Click(Harness.Field<Control>(p.Main, "backButton"));
				Assert.Equal("Size", p.List.HeaderRow.StringData[0]);
				Assert.Equal("40", p.Rows[p.List.ActiveRowIndex][0]);
				Harness.Click(Harness.Field<Control>(p.Main, "backButton"));
				Assert.Equal("UK", p.Rows[p.List.ActiveRowIndex][0]);
				Harness.Tap(p.List, p.List.Width - 30, p.List.Height - 5);
				Assert.Equal("Category", p.Footer);
				Assert.Equal("Suits", p.Rows[p.List.ActiveRowIndex][0]);
				Assert.False(Harness.Field<Control>(p.Main, "backButton").Visible);
			});
		}

		[Fact]
		public void ArrowKeysMoveInTheListAndBetweenGendersAndReturnChooses()
		{
			Harness.Reset();
			Harness.Use(p =>
			{
				Harness.Key(p.Main, Keys.Down);
				Harness.Key(p.Main, Keys.Down);
				Harness.Key(p.Main, Keys.Up);
				Assert.Equal("Category", p.Footer);
				Assert.Equal("Shirts", p.Rows[p.List.ActiveRowIndex][0]);
				Harness.Key(p.Main, Keys.Return);
				Assert.Equal("Country", p.Footer);
				Harness.Key(p.Main, Keys.Right);
				Assert.Equal("Dresses", p.Rows[0][0]);
				Harness.Key(p.Main, Keys.Left);
				Assert.Equal("Shirts", p.Rows[0][0]);
			});
		}
	}
}
