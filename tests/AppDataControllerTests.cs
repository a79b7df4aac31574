/*
 * Checks that the data controller cannot be added before the config component, that a new
 * controller starts from defaults, and that values saved through one controller come back in a
 * controller created after a host reset, while prefs set but never saved do not.
 */
using UnityEngine;
using Xunit;

public class AppDataControllerTests : AppTest
{
	[Fact]
	public void NeedsTheConfigComponent()
	{
		Assert.Throws<SEAppComponentRequiredException>(() => SEApplication.AddAppComponent<SEAppDataController>());
	}

	[Fact]
	public void GivesFreshDefaultsThenTheSavedValuesToANewController()
	{
		SEApplication.AddAppComponent<SEConfig>();
		// Built before any change, so it shows the defaults: 60 kg, male, French.
		ACAppData fresh = new SEAppDataController().AppData as ACAppData;
		Assert.Equal(60f, fresh.Player.WeightKg);
		Assert.Equal(ACPlayer.SexType.Male, fresh.Player.Sex);
		Assert.Equal("fr", fresh.Settings.Language);

		SEAppDataController controller = new SEAppDataController();
		ACAppData data = controller.AppData as ACAppData;
		data.Player.Sex = ACPlayer.SexType.Female;
		data.Drinks.GetDrink(3).GlassSize.ValueAct = 0.2f;
		data.BarSceneData.BarCompContentPos = new Vector2(-40f, 0f);
		controller.Save();
		// Set after Save and never saved, so the final HasKey check expects it gone after the
		// reset.
		PlayerPrefs.SetInt("forgotten", 1);
		EngineHost.Reset();

		ACAppData restored = new SEAppDataController().AppData as ACAppData;
		Assert.Equal(ACPlayer.SexType.Female, restored.Player.Sex);
		Assert.Equal(0.2f, restored.Drinks.GetDrink(3).GlassSize.ValueAct);
		// A glass size changed from its default makes the drink non-default, and that status must
		// survive the reload.
		Assert.False(restored.Drinks.GetDrink(3).IsDefault());
		Assert.Equal(new Vector2(-40f, 0f), restored.BarSceneData.BarCompContentPos);
		Assert.False(PlayerPrefs.HasKey("forgotten"));
	}
}
