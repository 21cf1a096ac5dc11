using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CrossConvert.Tests
{
	public class HelpTests
	{
		private static readonly string About = Path.Combine(Config.localPath, "About.htm");
		private static readonly string Help = Path.Combine(Config.localPath, "Help.htm");

		[Fact]
		public void AboutAndHelpWriteThePagesAndOpenThemAndExitSavesThePairAndRemovesThem()
		{
			Harness.Reset();
			Harness.AcceptLicence();
			LanguageForm.SetLanguage("German", "English");
			Harness.Start(f =>
			{
				MainForm main = f as MainForm;
				// onForm is called on every tick and for every form, so nothing is done until the
				// main window is ready.
				if (!Harness.Ready(f))
					return;
				Harness.Field<MenuItem>(main, "menuAboutItem").PerformClick();
				Harness.Field<MenuItem>(main, "menuHelpItem1").PerformClick();
				Assert.Contains("Rechnet Kleider- und Schuhgrößen", File.ReadAllText(About));
				Assert.Contains("So rechnen Sie eine Größe um", File.ReadAllText(Help));
				// The pages are opened through the xdg-open script in its own process, so wait
				// until it has written both lines.
				Harness.WaitFor(() => File.Exists(Harness.Opened) && File.ReadAllLines(Harness.Opened).Length == 2);
				// Sorted because the two openings can finish in either order.
				Assert.Equal(new[] { About, Help }, File.ReadAllLines(Harness.Opened).OrderBy(l => l));
				// With the saved pair deleted, the check after the run shows that exit writes it
				// again.
				File.Delete(Config.xmlLangFName);
				main.Close();
			});
			Assert.False(File.Exists(About));
			Assert.False(File.Exists(Help));
			Assert.Equal(new[] { "German", "English" }, LanguageForm.Get2Languages());
		}

		[Fact]
		public void APackWithoutThePagesSaysSo()
		{
			Harness.Reset();
			LanguageForm.SetLanguage("Latin", "Latin");
			var messages = Harness.Use(p =>
			{
				p.Menu("menuAboutItem").PerformClick();
				p.Menu("menuHelpItem1").PerformClick();
			});
			Assert.Equal(new[] { "There is no about box for language: Latin", "There is no help file for language: Latin" }, messages);
		}
	}
}
