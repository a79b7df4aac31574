/*
 * Walks the first-run setup screens through the real app: language, results warning, sex, weight,
 * then the bar. PreloadedScenes samples the scene root frame by frame to record the order in which
 * the preloader brings scenes in, for both a first and a returning start. The weight tests reach
 * the picker through GoToWeightSelect and read it through WeightItems and CentredItem, which
 * together turn the scroll list into weights and find the one on screen.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Loading, language, results warning, sex and weight: the first run, screen by screen.
/// </summary>
public class SetupFlowTests : AppTest
{
	/// <summary>
	/// Each name gets "Scene(Clone)" appended when searched, so these are the instantiated scene
	/// objects, not assets.
	/// </summary>
	private static readonly string[] SceneNames = { "LanguageSelect", "ResultsWarning", "SexSelect", "WeightSelect", "Bar", "Graph", "EditDrink", "Info", "Help" };

	/// <summary>
	/// The scenes that stand at the world's root, frame by frame: what the preloader instantiates.
	/// </summary>
	private static List<string> PreloadedScenes()
	{
		List<string> seen = new List<string>();
		// Forty single frames give the preloader time to bring each scene in; a scene counts only
		// while it sits at the root, so the list shows order of first appearance, not what is
		// still loaded.
		for (int frame = 0; frame < 40; frame++)
		{
			Frames(1);
			foreach (string name in SceneNames)
			{
				GameObject scene = GameObject.Find(name + "Scene(Clone)");
				// The seen check keeps a scene that stays at the root for several frames from
				// being listed twice.
				if (scene != null && scene.transform.parent == null && !seen.Contains(name)) seen.Add(name);
			}
		}
		return seen;
	}

	[Fact]
	public void FirstRunPreloadsTheSetupScenesThenShowsLanguageSelect()
	{
		SceneLayouts.AddAll();
		new GameObject("AppStart").AddComponent<ACAppStart>();

		// Order matters: the first run preloads the four setup scenes from Bar back to
		// LanguageSelect.
		Assert.Equal(new List<string> { "Bar", "WeightSelect", "SexSelect", "LanguageSelect" }, PreloadedScenes());
		foreach (string name in SceneNames)
		{
			GameObject scene = GameObject.Find(name + "Scene(Clone)");
			// After preloading, no scene may be left loose at the root; each is either gone or
			// parented.
			Assert.True(scene == null || scene.transform.parent != null, name + " left behind");
		}
		Assert.NotNull(Scene<ACLanguageSelectScene>());
	}

	[Fact]
	public void ReturningStartPreloadsTheOtherScenesThenShowsBar()
	{
		StartApp();
		// Marks setup as done so the stopped app, restarted below, takes the returning-user
		// branch.
		ACApplication.AppData.ApplicationData.IsPlayerSettingsCompleted = true;
		StopApp(true);
		SceneLayouts.AddAll();
		new GameObject("AppStart").AddComponent<ACAppStart>();

		// A returning start preloads a different set, and the setup screens are not among them.
		Assert.Equal(new List<string> { "Help", "Info", "EditDrink", "Graph" }, PreloadedScenes());
		Assert.NotNull(Scene<ACBarScene>());
	}

	[Theory]
	[InlineData("de", "Bier")]
	[InlineData("fr", "Bière")]
	[InlineData("it", "Birra")]
	[InlineData("en", "Beer")]
	public void LanguageButtonSetsLocaleAndStoredLanguageThenShowsWarning(string language, string beer)
	{
		StartApp();
		ACLanguageSelectScene scene = Scene<ACLanguageSelectScene>();
		Dictionary<string, SEButton> buttons = new Dictionary<string, SEButton> {
			{ "de", scene.deChBt }, { "fr", scene.frChBt }, { "it", scene.itChBt }, { "en", scene.enChBt } };

		Press(buttons[language]);

		Assert.Equal(language, ACApplication.Locale.ApplicationLocale);
		Assert.Equal(language, ACApplication.AppData.Settings.Language);
		// Reading a localized drink name proves the text component switched language, not just the
		// stored setting.
		Assert.Equal(beer, SEApplication.GetAppComponent<SETextLocalization>().GetLocalizedItem("Drink.Beer").Text);
		Assert.NotNull(Scene<ACResultsWarningScene>());
		Assert.Null(Scene<ACLanguageSelectScene>());
	}

	[Theory]
	[InlineData(true, ACPlayer.SexType.Female)]
	[InlineData(false, ACPlayer.SexType.Male)]
	public void WarningLeadsToSexSelectWhichStoresTheSex(bool female, ACPlayer.SexType expected)
	{
		StartApp();
		Press(Scene<ACLanguageSelectScene>().enChBt);
		Press(Scene<ACResultsWarningScene>().confirmBt);
		ACSexSelectScene sexSelect = Scene<ACSexSelectScene>();
		// The stored sex is first set to the opposite value, so the assert can pass only if the
		// button press wrote it.
		ACApplication.AppData.Player.Sex = female ? ACPlayer.SexType.Male : ACPlayer.SexType.Female;

		Press(female ? sexSelect.femaleBt : sexSelect.maleBt);

		Assert.Equal(expected, ACApplication.AppData.Player.Sex);
		Assert.NotNull(Scene<ACWeightSelectScene>());
	}

	[Fact]
	public void RequestMatchingNoTransitionChangesNothing()
	{
		StartApp();
		ACLanguageSelectScene scene = Scene<ACLanguageSelectScene>();

		// Neither Graph nor WeightSelect is a transition from LanguageSelect, so both requests are
		// ignored and the same scene instance must survive.
		ACApplication.AppSceneDirector.LoadScene("Graph");
		ACApplication.AppSceneDirector.LoadScene("WeightSelect");
		Frames(60);

		Assert.Same(scene, Scene<ACLanguageSelectScene>());
		Assert.Null(Scene<ACGraphScene>());
	}

	private ACWeightScrollComp GoToWeightSelect()
	{
		StartApp();
		Press(Scene<ACLanguageSelectScene>().enChBt);
		Press(Scene<ACResultsWarningScene>().confirmBt);
		Press(Scene<ACSexSelectScene>().maleBt);
		return Scene<ACWeightSelectScene>().weightScrollComp;
	}

	private static List<ACWeightScrollCompItem> WeightItems(ACWeightScrollComp comp)
	{
		// Sorting by weight makes the index map to weight as 40 + index, so items[59] is 99 kg and
		// items[60] is 100 kg.
		List<ACWeightScrollCompItem> items = new List<ACWeightScrollCompItem>(comp.weightScrollComp.Content.GetComponentsInChildren<ACWeightScrollCompItem>());
		items.Sort((a, b) => a.Weight.CompareTo(b.Weight));
		return items;
	}

	/// <summary>
	/// The item whose centre stands at the middle of the 640 wide picker.
	/// </summary>
	private static ACWeightScrollCompItem CentredItem(ACWeightScrollComp comp)
	{
		// Returns null when no item's collider centre lies within one unit of x = 320, for example
		// while the list is still moving.
		return WeightItems(comp).Find(item => Mathf.Abs(item.GetComponent<Collider>().bounds.center.x - 320f) < 1f);
	}

	[Fact]
	public void WeightPickerListsEveryWeightWithItsTemplateAndPreselectsTheStoredOne()
	{
		ACWeightScrollComp comp = GoToWeightSelect();
		List<ACWeightScrollCompItem> items = WeightItems(comp);

		Assert.Equal(111, items.Count);
		Assert.Equal(40f, items[0].Weight);
		Assert.Equal(150f, items[110].Weight);
		Assert.Equal("99", items[59].weightLabel.Text);
		// Two-digit weights use an 80-wide template and three-digit ones a 100-wide one; items are
		// laid out edge to edge, so 100 starts 80 after 99.
		Assert.Equal(80f, items[59].GetSize().x);
		Assert.Equal(100f, items[60].GetSize().x);
		Assert.Equal(items[59].GetPosition().x + 80f, items[60].GetPosition().x);
		Assert.Equal(60f, CentredItem(comp).Weight);
	}

	[Fact]
	public void WeightMatchingNoItemPreselectsTheFirst()
	{
		StartApp();
		// 72.5 kg is not a whole-kilogram item, so the picker falls back to centring the first
		// item, 40 kg.
		ACApplication.AppData.Player.WeightKg = 72.5f;
		Press(Scene<ACLanguageSelectScene>().enChBt);
		Press(Scene<ACResultsWarningScene>().confirmBt);
		Press(Scene<ACSexSelectScene>().maleBt);

		Assert.Equal(40f, CentredItem(Scene<ACWeightSelectScene>().weightScrollComp).Weight);
	}

	[Fact]
	public void DraggedWeightIsStoredOnConfirmAndSetupCompletesToBar()
	{
		ACWeightScrollComp comp = GoToWeightSelect();

		// A leftward swipe from x 400 to 100 over ten points moves the list toward heavier
		// weights; the 180 frames let it settle and snap.
		Drag(Line(new Vector2(400f, 450f), new Vector2(100f, 450f), 10).ToArray());
		Frames(180);
		ACWeightScrollCompItem shown = CentredItem(comp);
		Assert.NotNull(shown);
		Assert.True(shown.Weight > 60f);
		// The item centred on screen must also be the list's selected item, since that is what the
		// confirm button reads.
		Assert.Same(shown, comp.weightScrollComp.Content.GetComponent<SEHorizontalSelectiveScrollList>().GetSelectedListItem());

		Press(Scene<ACWeightSelectScene>().barBt);

		Assert.Equal(shown.Weight, ACApplication.AppData.Player.WeightKg);
		Assert.True(ACApplication.AppData.ApplicationData.IsPlayerSettingsCompleted);
		Assert.NotNull(Scene<ACBarScene>());
	}
}
