/*
 * Starts the app from its shipped files and checks what the first start registers and logs, that
 * app data survives a quit or a pause, how analytics session hits are throttled and switched off,
 * that every localization file holds the keys the code reads, and that drink defaults load
 * consistently. Most tests call StartApp and then read app components or the captured log through
 * TakeOutput.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class StartTests : AppTest
{
	[Fact]
	public void FirstStartRegistersComponentsFromShippedFilesAndGoesToLanguageSelect()
	{
		StartApp();

		Assert.Equal("1.0", ACApplication.AppVersion.Version);
		Assert.Equal(new[] { "fr", "de", "it", "en" }, ACApplication.Locale.GetSupportedLocales());
		// With no stored data, French is the starting locale even though it is only one of the
		// four supported.
		Assert.Equal("fr", ACApplication.Locale.ApplicationLocale);
		Assert.Equal(1, ACApplication.Resolution2D.GetCurrentResolution());
		Assert.NotNull(SEApplication.GetAppComponent<SETouchFocus>());
		Assert.NotNull(SEApplication.GetAppComponent<SETextLocalization>());
		Assert.False(ACApplication.AppData.ApplicationData.IsPlayerSettingsCompleted);
		Assert.NotNull(Scene<ACLanguageSelectScene>());
		Assert.Null(Scene<ACLoadingAppScene>());
		string output = TakeOutput();
		// The captured log shows that no stored data was found, plus analytics hits written but
		// not sent.
		Assert.Contains("No stored app data", output);
		Assert.Contains("GA hit (not sent): session start", output);
		Assert.Contains("GA hit (not sent): screen LoadingApp", output);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void AppDataChangedInARunIsRestoredAfterQuitOrPause(bool quit)
	{
		StartApp();
		ACApplication.AppData.Settings.Language = "de";
		ACApplication.AppData.Player.WeightKg = 82;
		// Adding drink 2 to section 21 gives a receipt change that must come back as the exact id
		// list {2}.
		ACApplication.AppData.Receipt.GetSections()[21].AddDrink(2);
		ACApplication.AppData.ApplicationData.IsPlayerSettingsCompleted = true;

		RestartApp(quit);

		Assert.Contains("App data restored", TakeOutput());
		Assert.Equal("de", ACApplication.Locale.ApplicationLocale);
		Assert.Equal(82f, ACApplication.AppData.Player.WeightKg);
		Assert.Equal(new List<int> { 2 }, ACApplication.AppData.Receipt.GetSections()[21].DrinksIds);
		// The bar scene appears because the completed-settings flag was restored along with the
		// rest.
		Assert.NotNull(Scene<ACBarScene>());
	}

	[Fact]
	public void SecondSessionStartWithinASecondIsDropped()
	{
		StartApp();
		// A resume right after start adds no second session hit, so only the start's own hit is in
		// the log.
		EngineHost.SendPause(false);
		Assert.Single(Regex.Matches(TakeOutput(), "hit \\(not sent\\): session start"));

		Frames(60);
		// TakeOutput empties the log, so this count sees only the resume after sixty frames, which
		// logs one new session start.
		EngineHost.SendPause(false);
		Assert.Single(Regex.Matches(TakeOutput(), "hit \\(not sent\\): session start"));
	}

	[Fact]
	public void NothingIsLoggedWhileAnalyticsIsSwitchedOff()
	{
		// The switch is read from PlayerPrefs at start, so it must be set before StartApp; the
		// quit that follows would otherwise log a hit.
		PlayerPrefs.SetInt("GoogleAnalyticsEnabled", 0);
		StartApp();
		EngineHost.SendQuit();

		Assert.DoesNotContain("GA hit", TakeOutput());
	}

	[Fact]
	public void EveryKeyTheCodeLooksUpIsInEachLocalizationFile()
	{
		StartApp();
		List<string> keys = new List<string> {
			"EditDrink.AlcoholVolumeComp.UnitLabel.Percent", "EditDrink.GlassSizeComp.UnitLabel.Litre",
			"Graph.NotMeasurable", "Graph.ZeroLevelLessDay", "Graph.ZeroLevelMoreDay",
			"Info.AboutAppTitle", "Info.AboutAppText", "Info.AboutGalmeBexTitle", "Info.AboutGalmeBexText",
			"Info.LorriroLogoUrl", "Info.GalmeBexUrl", "Info.SYROFENUrl" };
		// Adds Graph.Level1 through Graph.Level7.
		for (int level = 1; level <= 7; level++) keys.Add("Graph.Level" + level);
		foreach (ACDrink drink in ACApplication.AppData.Drinks.GetDrinks()) keys.Add(drink.NameTextKey);
		SETextLocalization localization = SEApplication.GetAppComponent<SETextLocalization>();

		foreach (string locale in ACApplication.Locale.GetSupportedLocales())
		{
			ACApplication.Locale.ApplicationLocale = locale;
			// A missing item and an empty text both fail; the message names the locale and key.
			foreach (string key in keys) Assert.False(string.IsNullOrEmpty(localization.GetLocalizedItem(key)?.Text), locale + " " + key);
			// The parameter values must match across locales, so every file carries the same
			// numbers.
			Assert.Equal("0.1", localization.GetLocalizedItem("Graph.MaxAllowedPermilleLevel0")["MaxAllowedPermilleLevel"]);
			Assert.Equal("0.5", localization.GetLocalizedItem("Graph.MaxAllowedPermilleLevel")["MaxAllowedPermilleLevel"]);
			Assert.Equal("0.8", localization.GetLocalizedItem("Graph.MaxAllowedPermilleLevel2")["MaxAllowedPermilleLevel"]);
			Assert.Equal("500", localization.GetLocalizedItem("Graph.Level3")["TextWidth"]);
		}
	}

	[Theory]
	[InlineData("")]
	[InlineData("de-DE")]
	public void EachDrinkLoadsWithDefaultsReachableFromTheMinimumInWholeSteps(string culture)
	{
		// Under de-DE, decimals are written with a comma, so the same values must load under both
		// cultures.
		UseCulture(culture);
		StartApp();
		ACDrink[] drinks = ACApplication.AppData.Drinks.GetDrinks();

		Assert.Equal(5, drinks.Length);
		Assert.Equal(0.5f, drinks[0].GlassSize.ValueAct);
		Assert.Equal(0.05f, drinks[0].GlassSize.ValueInc);
		Assert.Equal(0.5f, drinks[0].AlcoholVolume.ValueMin);
		foreach (ACDrink drink in drinks)
		{
			Assert.True(drink.IsDefault());
			Assert.Equal(ACAlcoholVolume.UnitsType.Percent, drink.AlcoholVolume.Unit);
			Assert.Equal(ACGlassSize.UnitsType.Litre, drink.GlassSize.Unit);
			AssertReachable(drink.AlcoholVolume.ValueDef, drink.AlcoholVolume.ValueMin, drink.AlcoholVolume.ValueInc, drink.AlcoholVolume.ValueMax);
			AssertReachable(drink.GlassSize.ValueDef, drink.GlassSize.ValueMin, drink.GlassSize.ValueInc, drink.GlassSize.ValueMax);
		}
	}

	private static void AssertReachable(float def, float min, float inc, float max)
	{
		// The default must be a whole number of increments above the minimum: with min 0.2 and inc
		// 0.05, a default of 0.5 gives 6 steps and passes, while 0.52 gives 6.4 and fails.
		float steps = (def - min) / inc;
		Assert.InRange(def, min, max);
		// Comparing at three decimal places allows for float rounding in the division, so 5.9999
		// still counts as 6.
		Assert.Equal(System.Math.Round(steps), steps, 3);
	}
}
