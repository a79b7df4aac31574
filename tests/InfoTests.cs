/*
 * Drives the running app into the Info screen and checks its about list, its three link buttons,
 * the analytics toggle with what it stores and logs, and the way back to the Bar from Help. Each
 * test starts from OpenInfo and then reads the engine host's opened addresses, the captured output
 * or the player preferences.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The Info screen, reached from the Bar by the logo, and what analytics logs on the way.
/// </summary>
public class InfoTests : AppTest
{
	/// <summary>
	/// Marking the player settings completed and then restarting brings the app back up on the Bar,
	/// whose logo button this helper presses; the 150 frames let the restart settle before that
	/// press.
	/// </summary>
	private ACInfoScene OpenInfo()
	{
		StartApp();
		ACApplication.AppData.ApplicationData.IsPlayerSettingsCompleted = true;
		RestartApp();
		Frames(150);
		Press(Scene<ACBarScene>().LogoButton);
		return Scene<ACInfoScene>();
	}

	[Fact]
	public void AboutListHoldsTheTitlesAndTextsEachAsTallAsItsText()
	{
		ACInfoScene scene = OpenInfo();
		SEScrollComponent scroll = scene.aboutScrollComp.GetComponent<SEScrollComponent>();
		List<SEColliderListItem> items = new List<SEColliderListItem>(scroll.Content.GetComponentsInChildren<SEColliderListItem>());
		// Sorting by y from high to low puts the items in on-screen order, top first.
		items.Sort((a, b) => b.GetPosition().y.CompareTo(a.GetPosition().y));

		Assert.Equal(7, items.Count);
		// Items without a CCText are the blank gaps between the texts.
		List<string> texts = items.ConvertAll(item => item.GetComponent<CCText>() == null ? "gap" : item.GetComponent<CCText>().Text);
		Assert.Equal(new List<string> { "À propos de l'application", "gap", texts[2], "gap", "À propos de GalmeBex", "gap", "GalmeBex soutient cette application." }, texts);
		Assert.StartsWith("Cette application estime", texts[2]);
		CCText text = items[2].GetComponent<CCText>();
		// The text item is exactly as tall as its text's caret span, here 60 units, and its bottom
		// meets the top of the item below it with nothing in between.
		Assert.Equal(text.CaretMaxBounds.y - text.CaretMinBounds.y, items[2].GetSize().y);
		Assert.Equal(60f, items[2].GetSize().y);
		Assert.Equal(items[3].GetPosition().y + items[3].GetSize().y, items[2].GetPosition().y);
	}

	[Fact]
	public void LinkButtonsOpenTheirLocalizedAddresses()
	{
		ACInfoScene scene = OpenInfo();

		Press(scene.LorriroLinkButton);
		Press(scene.GalmeBexButton);
		Press(scene.SYROFENButton);

		Assert.Equal(new[] { "https://lorriro.example/fr/", "https://galmebex.example/fr/", "https://syrofen.example/fr/" }, EngineHost.OpenedUrls);
		Assert.NotNull(Scene<ACInfoScene>());
	}

	[Fact]
	public void ScreensAreLoggedUntilTheAnalyticsButtonSwitchesLoggingOff()
	{
		ACInfoScene scene = OpenInfo();
		string output = TakeOutput();
		Assert.Contains("GA hit (not sent): screen Bar", output);
		Assert.Contains("GA hit (not sent): screen Info", output);
		// The check starts on the selected sprite while hits are still being logged.
		Assert.Equal(scene.selSprite, scene.gaCheck.sprite);

		Press(scene.gaButton);
		Assert.Equal(scene.notSelSprite, scene.gaCheck.sprite);
		// Switching off is written straight to the preferences file, stored as 0.
		Assert.Contains("\"GoogleAnalyticsEnabled\":0", File.ReadAllText(Path.Combine(Application.persistentDataPath, "PlayerPrefs.json")));
		Press(scene.CloseButton);
		EngineHost.SendQuit();

		Assert.NotNull(Scene<ACBarScene>());
		// Neither the return to the Bar nor the quit produces any analytics output once logging is
		// off.
		Assert.DoesNotContain("GA", TakeOutput());
	}

	[Fact]
	public void AnalyticsButtonSwitchesLoggingBackOnAndTheStopIsLoggedWithItsTiming()
	{
		ACInfoScene scene = OpenInfo();
		Press(scene.gaButton);
		Press(scene.gaButton);
		// The fallback 5 matches neither stored value, so this fails if the key was never written.
		Assert.Equal(1, PlayerPrefs.GetInt("GoogleAnalyticsEnabled", 5));
		Assert.Equal(scene.selSprite, scene.gaCheck.sprite);
		// Discarding earlier output leaves only what the quit produces for the checks below.
		TakeOutput();

		EngineHost.SendQuit();

		string output = TakeOutput();
		Assert.Contains("GA hit (not sent): event Application / Application Stop /  / 1", output);
		Assert.Contains("GA hit (not sent): timing Application / Application Run Time / ", output);
		Assert.Contains("GA hit (not sent): session stop", output);
	}

	[Fact]
	public void HelpCloseReturnsToBar()
	{
		OpenInfo();
		Press(Scene<ACInfoScene>().CloseButton);
		Press(Scene<ACBarScene>().HelpButton);

		Press(Scene<ACHelpScene>().CloseButton);

		Assert.NotNull(Scene<ACBarScene>());
		Assert.Null(Scene<ACHelpScene>());
	}
}
