/*
 * Drives the language and dictionary windows through the main window's menus, reaching their
 * private controls by field name through Harness.Field. Each test first calls Harness.Reset. The
 * first test picks German as the main language and English as the second, applies them, checks the
 * saved pair and the retranslated main window, then opens a fresh window to see that the choice
 * was kept. The second test sets the pair directly with LanguageForm.SetLanguage before any window
 * opens. The third shows that the dictionary refuses to open without a second language.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ColorButtonControl;
using Resco.Controls;
using Xunit;

namespace CrossConvert.Tests
{
	public class LanguageTests
	{
		[Fact]
		public void TheLanguageWindowSavesThePairAndTheMainWindowReloadsInIt()
		{
			Harness.Reset();
			Harness.Use(p =>
			{
				p.Menu("menuLanguageItem").PerformClick();
				LanguageForm form = Harness.Field<LanguageForm>(p.Main, "langForm");
				AdvancedList main = Harness.Field<AdvancedList>(form, "langList");
				AdvancedList second = Harness.Field<AdvancedList>(form, "advancedList1");
				ColorButton button = Harness.Field<ColorButton>(form, "colorButton1");
				// Sorting makes the check independent of row order; column 0 holds the shown name,
				// while column 1 holds the language key that the selections below match on.
				string[] packs = main.DataRows.Select(r => r.StringData[0]).OrderBy(s => s).ToArray();
				Assert.Equal(new[] { "Deutsch", "English" }, packs);
				Assert.Equal(packs, second.DataRows.Select(r => r.StringData[0]).OrderBy(s => s).ToArray());
				Assert.Equal(2, Harness.Field<ImageList>(form, "languagesIcons").Images.Count);
				Assert.Equal("Apply", button.Text);

				// Choosing the main row alone already retranslates the button, before Apply is
				// clicked.
				main.ActiveRowIndex = main.DataRows.ToList().FindIndex(r => r.StringData[1] == "German");
				Assert.Equal("Übernehmen", button.Text);
				second.ActiveRowIndex = second.DataRows.ToList().FindIndex(r => r.StringData[1] == "English");
				Harness.Click(button);

				Assert.Contains("<Main>German</Main><Second>English</Second>", File.ReadAllText(Config.xmlLangFName));
				Assert.Equal("Sprache", p.Menu("menuLanguageItem").Text);
				Assert.Equal("Herren", p.GenderButtons[0].Text);
				// The first row now carries the main-language word, then the second-language word.
				Assert.Equal(new[] { "Hemden", "Shirts", "1" }, p.Rows[0]);
			});
			// A new Harness.Use builds a new main window, so this passes only if the German choice
			// was stored and reloaded.
			Harness.Use(p => Assert.Equal("Herren", p.GenderButtons[0].Text));
		}

		[Fact]
		public void TheDictionaryTranslatesTheChosenWordIntoTheSecondLanguage()
		{
			Harness.Reset();
			LanguageForm.SetLanguage("German", "English");
			Harness.Use(p =>
			{
				p.Menu("menuDictionaryItem").PerformClick();
				DictionaryForm form = Harness.Field<DictionaryForm>(p.Main, "dictForm");
				AdvancedList words = Harness.Field<AdvancedList>(form, "translationList");
				// Only the first three words are compared.
				Assert.Equal(new[] { "Größe", "Hemd", "Anzug" }, words.DataRows.Take(3).Select(r => r.StringData[0]));
				// Index 4 is the fifth word; choosing it fills lblTranslation with its
				// second-language word.
				words.ActiveRowIndex = 4;
				Assert.Equal("dress", Harness.Field<Label>(form, "lblTranslation").Text);
				form.Dispose();
			});
		}

		[Fact]
		public void TheDictionaryNeedsTwoLanguages()
		{
			Harness.Reset();
			var messages = Harness.Use(p =>
			{
				p.Menu("menuDictionaryItem").PerformClick();
				// The untyped Harness.Field is used here because the field stays null when the
				// form is refused.
				Assert.Null(Harness.Field(p.Main, "dictForm"));
			});
			Assert.Equal(new[] { "No second language for translation!" }, messages);
		}
	}
}
