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
		Assert.Equal("fr", ACApplication.Locale.ApplicationLocale);
		Assert.Equal(1, ACApplication.Resolution2D.GetCurrentResolution());
		Assert.NotNull(SEApplication.GetAppComponent<SETouchFocus>());
		Assert.NotNull(SEApplication.GetAppComponent<SETextLocalization>());
		Assert.False(ACApplication.AppData.ApplicationData.IsPlayerSettingsCompleted);
		Assert.NotNull(Scene<ACLanguageSelectScene>());
		Assert.Null(Scene<ACLoadingAppScene>());
		string output = TakeOutput();
		Assert.Contains("No stored app data", output);
		Assert.Contains("GA hit (not sent): session start", output);
		Assert.Contains("GA hit (not sent): screen LoadingApp", output);
	}
}
