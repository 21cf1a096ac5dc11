/*
 * Tests the profiles window, XmlWorker's profile editing, and the two lists of the add-profile
 * form. Names sorts the first column, and Choose selects the row whose first cell matches;
 * FindIndex gives -1 when nothing matches. The first test writes four profiles with btnEdit, views
 * one, deletes another, and removes the written files in finally, so the next run again sees only
 * "sample".
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ColorButtonControl;
using Resco.Controls;
using Xunit;

namespace CrossConvert.Tests
{
	public class ProfilesTests
	{
		private static string[] Names(AdvancedList list)
		{
			return list.DataRows.Select(r => r.StringData[0]).OrderBy(s => s).ToArray();
		}

		private static void Choose(AdvancedList list, string name)
		{
			// When the name is missing the index is -1.
			list.ActiveRowIndex = list.DataRows.ToList().FindIndex(r => r.StringData[0] == name);
		}

		[Fact]
		public void TheProfilesWindowListsViewsDeletesAndWritesProfiles()
		{
			Harness.Reset();
			string[] written = { "anton", "bernd", "carlo", "dario" };
			List<string[]> viewed = new List<string[]>();
			try
			{
				Harness.Use(p =>
				{
					p.Menu("menuProfilesItem").PerformClick();
					ProfilesForm form = Harness.Field<ProfilesForm>(p.Main, "profilesForm");
					AdvancedList list = Harness.Field<AdvancedList>(form, "profilesList");
					Assert.Equal(new[] { "sample" }, Names(list));

					Harness.Click(Harness.Field<ColorButton>(form, "btnEdit"));
					// btnEdit writes the four profiles, and they are listed next to the existing
					// sample.
					Assert.Equal(written.Concat(new[] { "sample" }), Names(list));

					Choose(list, "bernd");
					// Only the view window is handled; its header and rows are copied before it
					// closes.
					Harness.Run(() => Harness.Click(Harness.Field<ColorButton>(form, "btnView")), f =>
					{
						if (!(f is ViewProfileForm))
							return;
						AdvancedList values = Harness.Field<AdvancedList>(f, "profilesList");
						viewed.Add(values.HeaderRow.StringData);
						viewed.AddRange(values.DataRows.Select(r => r.StringData));
						f.Close();
					});

					Choose(list, "anton");
					Harness.Click(Harness.Field<ColorButton>(form, "btnDelete"));
					Assert.Equal(new[] { "bernd", "carlo", "dario", "sample" }, Names(list));
					form.Dispose();
				});
				// The header holds the profile name, followed by one category/value row per stored
				// field.
				Assert.Equal(new[] { new[] { "bernd" }, new[] { "category", "shorts" }, new[] { "country", "sofia" }, new[] { "size", "43" } }, viewed);
			}
			finally
			{
				// anton is already gone after the delete; File.Delete does not throw for a missing
				// file.
				foreach (string name in written)
					File.Delete(Path.Combine(Config.localPath, "Profiles", name + ".xml"));
			}
		}

		[Fact]
		public void AnEditThatFailsLeavesTheNextEditOnTheSameWorkerWorking()
		{
			string file = Path.Combine(Config.localPath, "Profiles", "emil.xml");
			try
			{
				Profile profile = new Profile();
				profile.ProfileName = "emil";
				profile.Size = "44";
				XmlWorker worker = new XmlWorker();
				// A duplicated size element makes the first edit fail; the same worker must then
				// succeed on a file with a single size.
				File.WriteAllText(file, "<emil><size>42</size><size>43</size></emil>");
				Assert.False(worker.EditXmlProfile(profile));
				File.WriteAllText(file, "<emil><size>42</size></emil>");
				Assert.True(worker.EditXmlProfile(profile));
				Assert.Contains("<size>44</size>", File.ReadAllText(file));
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void AddingAProfileMovesNamesBetweenItsTwoLists()
		{
			AddNewProfile form = new AddNewProfile();
			AdvancedList all = Harness.Field<AdvancedList>(form, "fullProfileList");
			AdvancedList chosen = Harness.Field<AdvancedList>(form, "newProfileList");
			Choose(all, "Country");
			Harness.Click(Harness.Field<Button>(form, "btnAdd"));
			Assert.Equal(new[] { "Country" }, Names(chosen));
			Assert.DoesNotContain("Country", Names(all));
			Choose(chosen, "Country");
			Harness.Click(Harness.Field<Button>(form, "btnRemove"));
			Assert.Empty(chosen.DataRows);
			// A removed name goes back to the end of the full list, restoring all nine entries.
			Assert.Equal("Country", all.DataRows.Last().StringData[0]);
			Assert.Equal(9, all.DataRows.Count);
			form.Dispose();
		}
	}
}
