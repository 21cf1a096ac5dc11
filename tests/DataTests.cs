using System.Collections;
using System.IO;
using System.Linq;
using CrossConvert.DataBase;
using CrossConvert.DBManager;
using Xunit;

namespace CrossConvert.Tests
{
	public class DataTests
	{
		[Fact]
		public void AMissingTableIsReportedAndGivesNoRows()
		{
			string missing = Path.Combine(Harness.Home, "none.base");
			System.Collections.ArrayList categories = null;
			// GetBINCategories on a path that does not exist shows two message boxes, and Run
			// answers both so the call can return.
			var messages = Harness.Run(() => categories = new DBOperations(missing).GetBINCategories());
			Assert.Empty(categories);
			Assert.Equal(new[] { "Function: {CanRead} - Cannot read file: " + missing, "Error#15: There is no \\Data\\*.base files!" }, messages);
		}

		[Fact]
		public void TheBraQueryGivesThreePartsAndLeavesItsTableClosed()
		{
			string table = Path.Combine(Harness.Home, "bras.base");
			// File.Delete does nothing when the file is absent. Deleting first means the three
			// records are the only ones in the table.
			File.Delete(table);
			FileManager writer = new FileManager(table);
			writer.OpenStreamForWrite();
			foreach (int category in new[] { 15, 16, 17 })
				writer.WriteRecord(new CrossConvert.DBManager.FileInfo { categoryID = category, measureID = 3, indexID = category - 14, val = "B" + category });
			writer.CloseAll();
			ArrayList[] parts = new DBOperations(table).GetBINBraResult(1, 2, 3);
			Assert.Equal(new[] { "B15", "B16", "B17" }, parts.Select(part => ((strResult)part[0]).val));
			// FileShare.None throws if the query still holds any handle on the table, so opening
			// here shows it was closed.
			using (File.Open(table, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
		}

		[Fact]
		public void AMissingTextShowsItsKeyAndAMissingPackAFatalError()
		{
			Assert.Equal("Size", ResourceReader.GetExternalValue("txtSize", "System", "English"));
			Assert.True(ResourceReader.status_GetExternalValue);
			Assert.Equal("{LangEnglish.Dict.99}", ResourceReader.GetExternalValue("99", "Dict", "English"));
			Assert.False(ResourceReader.status_GetExternalValue);
			Assert.Equal("FATAL ERROR:#17", ResourceReader.GetExternalValue("txtSize", "System", "Latin"));
		}

		[Fact]
		public void ABrokenLanguageFileFallsBackToEnglish()
		{
			Harness.Reset();
			File.WriteAllText(Config.xmlLangFName, "<LanguageInfo><Main>German</Main></LanguageInfo>");
			string[] pair = null;
			var messages = Harness.Run(() => pair = LanguageForm.Get2Languages());
			Assert.Equal(new[] { "Wrong configuration in data" }, messages);
			Assert.Equal(new[] { "English", "English" }, pair);
			// Outside Run no message box is answered, so this call must return the pair without
			// showing one.
			Assert.Equal(new[] { "English", "English" }, LanguageForm.Get2Languages());
		}
	}
}
