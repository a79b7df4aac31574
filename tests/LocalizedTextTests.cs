/*
 * Checks that both localized-text components fill their text targets from a key when added to
 * objects made after the app has started, under different machine cultures, for missing keys and
 * after the app locale changes.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// SELocalizedText (TextMesh, GUIText) and ACLocalizedText (CCText) on objects made after the start.
/// </summary>
public class LocalizedTextTests : AppTest
{
	/// <summary>
	/// The object stays inactive while components are added, and Unity delays Awake on an inactive
	/// object until activation, so the key is already set when the component first runs; any T
	/// other than SELocalizedText yields an ACLocalizedText.
	/// </summary>
	private static GameObject Make<T>(string key) where T : Component
	{
		GameObject go = new GameObject("text");
		go.SetActive(false);
		go.AddComponent<TextMesh>();
		go.AddComponent<GUIText>();
		go.AddComponent<CCText>();
		if (typeof(T) == typeof(SELocalizedText)) go.AddComponent<SELocalizedText>().TextKey = key;
		else go.AddComponent<ACLocalizedText>().TextKey = key;
		go.SetActive(true);
		return go;
	}

	[Theory]
	[InlineData("")]
	[InlineData("de-DE")]
	public void SELocalizedTextSetsTextAndSizeFromItsKey(string culture)
	{
		// Both cultures must give the same French text, so the result does not follow the
		// machine's culture.
		UseCulture(culture);
		StartApp();

		GameObject title = Make<SELocalizedText>("Info.AboutAppTitle");
		Assert.Equal("À propos de l'application", title.GetComponent<TextMesh>().text);
		Assert.Equal("À propos de l'application", title.GetComponent<GUIText>().text);
		Assert.Equal(1.5f, title.GetComponent<TextMesh>().characterSize);
		Assert.Equal(1, title.GetComponent<GUIText>().fontSize);

		GameObject missing = Make<SELocalizedText>("Info.Missing");
		// An unknown key shows as itself in square brackets, at size 1.
		Assert.Equal("[Info.Missing]", missing.GetComponent<TextMesh>().text);
		Assert.Equal(1f, missing.GetComponent<TextMesh>().characterSize);
	}

	[Fact]
	public void ACLocalizedTextSetsTheCCTextAndScaleAndFollowsALanguageChange()
	{
		StartApp();

		GameObject title = Make<ACLocalizedText>("Info.AboutGalmeBexTitle");
		Assert.Equal("À propos de GalmeBex", title.GetComponent<CCText>().Text);
		Assert.Equal(new Vector3(1.5f, 1.5f, 1f), title.transform.localScale);
		Assert.Equal("[Nope]", Make<ACLocalizedText>("Nope").GetComponent<CCText>().Text);

		// Objects made after the switch use the new locale, while the one made before keeps the
		// text it was given.
		ACApplication.Locale.ApplicationLocale = "it";
		Assert.Equal("Informazioni su GalmeBex", Make<ACLocalizedText>("Info.AboutGalmeBexTitle").GetComponent<CCText>().Text);
		Assert.Equal("Spumante", Make<SELocalizedText>("Drink.SparklingWine").GetComponent<TextMesh>().text);
		Assert.Equal("À propos de GalmeBex", title.GetComponent<CCText>().Text);
	}
}
