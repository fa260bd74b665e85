/*
 * Drives the therapist edition's profile screens as a user would: it opens the profile list, names
 * rows through the edit dialog, and checks both the screen listing and the .udf files the game
 * writes. Profiles() reads those files back with BinaryFormatter, so assertions about names and
 * sessions check what was saved, not only what was drawn. Cell pulls a row's quoted text out of a
 * listing line. Each test gets a fresh temporary folder from the Play constructor, so profiles
 * never leak between tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using Configs = BuildConfigurations.BuildConfigs;
using Flags = PlaySession.SessionFlags;

public class ProfileTests : Play
{
	/// <summary>
	/// Every test here reaches the profile list this way: after these two clicks, the tests read
	/// profile rows, sort buttons and the user count straight away.
	/// </summary>
	void ToProfiles()
	{
		Start(Configs.Therapist);
		Click("Therapist", "Yes");
	}

	/// <summary>
	/// Selects the row, opens the edit dialog, types the name over the old one and presses OK.
	/// </summary>
	static void Name(int row, string name)
	{
		Click("row" + row + "Click", "Edit");
		ClickGui("EditProfileDialog", 0, "field");
		// Twenty backspaces erase an old name of up to twenty characters before the new one is
		// typed.
		Run("type " + new string('\b', 20) + name);
		// Button 0 of the dialog saves; the cancel test presses button 1 instead.
		ClickGui("EditProfileDialog", 0);
	}

	UserProfile[] Profiles()
	{
		// The temporary folder is also the persistent data path, so this returns every profile the
		// game saved. File order comes from Directory.GetFiles, which is why tests use Single and
		// Length rather than positions.
		return Directory.GetFiles(Dir, "*.udf")
			.Select(f => SerializeUtil.DeserializeFromFormatter<UserProfile>(f, new BinaryFormatter())).ToArray();
	}

	static string Cell(string name)
	{
		return Regex.Match(Line(name), "text \"(.*)\" at").Groups[1].Value.Trim();
	}

	[Fact]
	public void WithAnActiveProfileARoundIsSavedAsAPlaySessionOfFirstAnswers()
	{
		ToProfiles();
		Name(0, "Amy");
		Click("Activate", "Back");
		ToGame();
		// No piece is solved yet, so the first piece needs no filter, unlike SolveOne.
		Click(Peices()[0].name);
		PeiceScript held = GameManager.ActivePeice.Peice;
		Run("click 600 740");
		// The wrong slot is the held piece's index plus one, wrapped at six, so it is never the
		// right slot.
		Click("slot" + (held.Index + 1) % 6, "slot" + held.Index);
		Run("wait 1.6");
		PlayRound();
		Assert.Equal("WinScreen", Scene);
		PlaySession session = Profiles().Single().PlaySessions.Single();
		Assert.Equal('c', session.Letter);
		// One wrong drop among six pieces gives 5 of 6: a piece first dropped on a wrong slot is
		// not counted correct, even after it is placed.
		Assert.Equal((int)(Flags.FIELDS_3 | Flags.PUZZLE_COLOR), session.StateFlags);
		Assert.Equal(5, session.CorrectCount);
		Assert.Equal(6, session.TotalCount);
	}

	[Fact]
	public void ProfilesAreListedByNameWithEmptySlotsLastPagedSortedAndSelected()
	{
		ToProfiles();
		Assert.Contains("Users: 0", Line("TotalUsers"));
		Assert.Null(Line("ArrowUp"));
		Name(0, "Zed");
		Name(1, "Amy");
		Click("Back", "Therapist", "Yes");
		// Leaving and re-entering shows the default order: Amy before Zed, although Zed was named
		// first, with the unused slot listed as Empty after them.
		Assert.Equal(new[] { "Amy", "Zed", "Empty" }, new[] { 0, 1, 2 }.Select(i => Cell("row" + i + "Name")));
		Assert.Contains("Users: 2", Line("TotalUsers"));
		Click("SortSORT_NAME");
		Assert.Equal(new[] { "Zed", "Amy", "Empty" }, new[] { 0, 1, 2 }.Select(i => Cell("row" + i + "Name")));
		// Two clicks on Created give Amy before Zed, the newer profile first.
		Click("SortSORT_CREATED", "SortSORT_CREATED");
		Assert.Equal(new[] { "Amy", "Zed", "Empty" }, new[] { 0, 1, 2 }.Select(i => Cell("row" + i + "Name")));
		// Once another column is sorting, the name sort button is drawn grey.
		Assert.Contains("color 0.5,0.5,0.5,1", Line("SortSORT_NAME"));
		Assert.Null(Line("Activate"));
		Click("row1Click");
		Assert.DoesNotContain("hidden", Line("row1Selected"));
		Assert.NotNull(Line("Activate"));
		Assert.NotNull(Line("Delete"));
		// Clicking a selected row again deselects it, which hides Activate.
		Click("row1Click");
		Assert.Null(Line("Activate"));
		// After one ArrowDown the Empty slot sits on the top row and the down arrow is gone. The
		// selected row1 is no longer highlighted, and Edit and Delete disappear.
		Click("row1Click", "ArrowDown");
		Assert.Equal("Empty", Cell("row0Name"));
		Assert.Null(Line("ArrowDown"));
		Assert.Contains("hidden", Line("row1Selected"));
		Assert.Null(Line("Edit"));
		Assert.Null(Line("Delete"));
		Click("ArrowUp");
		Assert.Equal("Amy", Cell("row0Name"));
	}

	[Fact]
	public void TheEditDialogSavesATypedNameOnOkAndKeepsTheOldOneOnCancel()
	{
		ToProfiles();
		Name(0, "Amy");
		Assert.Equal("Amy", Profiles().Single().Name);
		Assert.Equal("Amy", Cell("row0Name"));
		Click("Edit");
		ClickGui("EditProfileDialog", 0, "field");
		Run("type Bee");
		// The text is typed without clearing the field, and Cancel discards it: both the file and
		// the row keep Amy, and the dialog draws nothing afterwards.
		ClickGui("EditProfileDialog", 1);
		Assert.Equal("Amy", Profiles().Single().Name);
		Assert.Equal("Amy", Cell("row0Name"));
		Assert.DoesNotContain(EngineHost.Controls, c => c.Owner == "EditProfileDialog");
	}

	[Fact]
	public void ActivatingAProfileMakesItTheActiveUserAndDeactivatingClearsIt()
	{
		ToProfiles();
		Name(0, "Amy");
		Click("Activate");
		// The label is compared exactly, spacing included, in both its active and its
		// none-selected form.
		Assert.Equal("Active User:     Amy", Cell("ActiveUser"));
		Assert.Null(Line("Activate"));
		Click("Back");
		Assert.Equal("Player: Amy", Cell("PlayerName"));
		Click("Therapist", "Yes", "Deactivate");
		Assert.Equal("Active User: None Selected", Cell("ActiveUser"));
		Assert.Null(Line("Deactivate"));
	}

	[Fact]
	public void DeleteConfirmRemovesTheProfileWhetherOrNotOneIsActiveAndNoKeepsIt()
	{
		ToProfiles();
		Name(0, "Amy");
		Name(1, "Bob");
		// Re-entering the list after Deactivate leaves no row selected, so Delete is hidden.
		Click("row0Click", "Activate", "Back", "Therapist", "Yes", "Deactivate");
		Assert.Null(Line("Delete"));
		Click("row0Click", "Delete");
		Assert.Equal("DeleteConfirm", Scene);
		Click("No");
		Assert.Equal(2, Profiles().Length);
		Click("row0Click", "Delete", "Yes");
		Assert.Equal("Bob", Profiles().Single().Name);
		Assert.Equal("Bob", Cell("row0Name"));
		// Deleting the profile that is active also clears the active user.
		Click("row0Click", "Activate", "Delete", "Yes");
		Assert.Empty(Profiles());
		Assert.Equal("Active User: None Selected", Cell("ActiveUser"));
	}

	[Fact]
	public void ProfilesSavedInOneRunAreLoadedInTheNext()
	{
		ToProfiles();
		Name(0, "Amy");
		// The engine and the DataManager singleton are reset as the Play constructor does, but the
		// folder is kept, so the second start must load Amy from disk.
		EngineHost.Reset();
		DataManager.Instance = null;
		ToProfiles();
		Assert.Equal("Amy", Cell("row0Name"));
		Assert.Contains("Users: 1", Line("TotalUsers"));
	}

	[Fact]
	public void DataViewListsTheSessionsPagesAndSortsByEachColumnBothWays()
	{
		UserProfile amy = new UserProfile();
		amy.ClearProfile(true);
		amy.Name = "Amy";
		Flags[] modes = { Flags.PUZZLE_COLOR, Flags.PUZZLE_LINE, Flags.PUZZLE_SILHOUETTE };
		Flags[] stacks = { Flags.FIELDS_1, Flags.FIELDS_2, Flags.FIELDS_3 };
		// Mode and stack count both cycle with i % 3, and scores run from 0/6 to 6/6. For example,
		// i = 6 gives letter e, Color, 1 stack and 6/6.
		for (int i = 0; i < 7; i++)
		{
			PlaySession s = new PlaySession();
			s.Letter = "dagcfbe"[i];
			s.TurnOnFlags((int)(modes[i % 3] | stacks[i % 3]));
			s.CorrectCount = (short)i;
			s.TotalCount = 6;
			s.StartTime = new DateTime(2026, 1, 1 + i);
			amy.PlaySessions.Add(s);
		}
		// Written under the profile's own DataFileName, so the game loads it as an existing
		// profile when it starts.
		SerializeUtil.SerializeToFormatter(amy, Path.Combine(Dir, amy.DataFileName), new BinaryFormatter());
		ToProfiles();
		Name(1, "Bob");
		// Amy is active but Bob is selected, and the title reads Amy: the data view shows the
		// active profile.
		Click("row0Click", "Activate", "row1Click", "Back", "Therapist", "Yes", "ViewData");
		Assert.Equal("Amy Data", Cell("Title"));
		// The first page lists five of the seven sessions, in ascending letter order and upper
		// case.
		Assert.Equal(new[] { "A", "B", "C", "D", "E" }, new[] { 0, 1, 2, 3, 4 }.Select(i => Cell("data" + i + "Letter")));
		Click("ArrowDown");
		Assert.Equal("C", Cell("data0Letter"));
		Click("ArrowUp");
		Assert.Equal("A", Cell("data0Letter"));
		// The first click on a column gives one order and the second reverses it. For example,
		// Letter gives G and then A, and Score gives 0/6 (i = 0) and then 6/6 (i = 6).
		string[][] sorts = {
			new[] { "Letter", "G", "A" }, new[] { "Mode", "Silhouette", "Color" }, new[] { "Stacks", "1", "3" },
			new[] { "Score", "0/6", "6/6" }, new[] { "Date", "1.1.26", "1.7.26" } };
		foreach (string[] sort in sorts)
		{
			Click("SortSORT_" + sort[0]);
			Assert.Equal(sort[1], Cell("data0" + sort[0]));
			Click("SortSORT_" + sort[0]);
			Assert.Equal(sort[2], Cell("data0" + sort[0]));
		}
	}
}
