/*
 * Checks framework pieces one at a time, each built by hand in a bare world rather than through
 * the app's start. App components are added straight to the registry, scroll components and list
 * items are made from plain objects, and frames are stepped with EngineHost. Time is read in
 * frames, at the 60 frames a second that the debug panel test measures. The config test changes
 * static file paths and restores them in finally, since they would otherwise carry into later
 * tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The framework's parts offered to callers, each where its rule can break.
/// </summary>
public class FrameworkTests : AppTest
{
	[Fact]
	public void TimerFiresEachDelayUntilItsRepeatCountThenCompletesAndLeavesTheManager()
	{
		SETimerManager manager = SEApplication.AddAppComponent<SETimerManager>();
		SETimer timer = manager.CreateTimer(0.5f, 3);
		List<long> fired = new List<long>();
		int completed = 0;
		// Iterations is the running count of fires, and it continues from 1 to 2 across the Stop
		// and Start below.
		timer.Timer += (sender, e) => fired.Add(e.Iterations);
		timer.TimerCompleted += (sender, e) => completed++;
		// Created but not started, the timer fires nothing in 40 frames.
		Frames(40);
		Assert.Empty(fired);

		timer.Start();
		// At 60 frames a second, 40 frames are about 0.67 s, so the 0.5 s delay passes once.
		Frames(40);
		Assert.Equal(new List<long> { 1 }, fired);
		timer.Stop();
		Frames(60);
		timer.Start();
		// 100 frames, about 1.67 s, cover fires 2 and 3. The third fire reaches the repeat count,
		// raises TimerCompleted once and stops the timer.
		Frames(100);

		Assert.Equal(new List<long> { 1, 2, 3 }, fired);
		Assert.Equal(1, completed);
		Assert.False(timer.Running);
		timer.Start();
		// Starting a completed timer fires nothing more.
		Frames(60);
		Assert.Equal(3, fired.Count);
	}

	[Fact]
	public void UnitsConvertorRatios()
	{
		Assert.Equal(2.2046225f, SEUnitsConvertor.ConvertKgToLbUS(1f));
		// Round trips are compared to a few decimals, since float conversions do not come back
		// exactly.
		Assert.Equal(80f, SEUnitsConvertor.ConvertLbUSToKg(SEUnitsConvertor.ConvertKgToLbUS(80f)), 4);
		Assert.Equal(25f, SEUnitsConvertor.ConvertPercentToPermille(2.5f));
		Assert.Equal(2.5f, SEUnitsConvertor.ConvertPermilleToPercent(25f));
		Assert.Equal(0.5f, SEUnitsConvertor.convertPercentToDecimal(50f));
		Assert.Equal(0.025f, SEUnitsConvertor.ConvertPermilleToDecimal(25f));
		Assert.Equal(90f, SEUnitsConvertor.ConvertHoursToMinutes(1.5f));
		Assert.Equal(SEUnitsConvertor.ConvertLToFlOzUS(1f), SEUnitsConvertor.ConvertPtUSLiquidToFlOzUS(SEUnitsConvertor.ConvertLToPtUSLiquid(1f)), 3);
		// 32 US fluid ounces make 2 US pints, and 33.814022 fluid ounces make one litre.
		Assert.Equal(2f, SEUnitsConvertor.ConvertFlOzUSToPtUSLiquid(32f));
		Assert.Equal(0.5f, SEUnitsConvertor.ConvertPtUSLiquidToL(SEUnitsConvertor.ConvertLToPtUSLiquid(0.5f)), 5);
		Assert.Equal(1f, SEUnitsConvertor.ConvertFlOzUSToL(33.814022f), 5);
		Assert.Equal(0.25f, SEUnitsConvertor.convertMlToL(250f));
		Assert.Equal(330f, SEUnitsConvertor.ConvertLToMl(0.33f), 3);
	}

	[Fact]
	public void EnumHelperFallsBackToTheFirstValueForAnUnknownString()
	{
		Dictionary<string, ACSex> table = new Dictionary<string, ACSex> { { "male", ACSex.Male }, { "female", ACSex.Female } };

		Assert.Equal(ACSex.Female, SEEnumHelper.StringToEnum("female", table));
		// The lookup uses the exact key, so "Female" misses "female" and the result falls back to
		// Male. The helper prints the unknown string in quotes.
		Assert.Equal(ACSex.Male, SEEnumHelper.StringToEnum("Female", table));
		Assert.Contains("\"Female\"", TakeOutput());
	}

	[Fact]
	public void RectContainsOnlyRectsStrictlyInside()
	{
		// A centre of 50 and a size of 100 give a rect from 0 to 100 on both axes.
		SERectXY outer = new SERectXY(new Bounds(new Vector3(50f, 50f, 0f), new Vector3(100f, 100f, 0f)));

		// Size 98 spans 1 to 99, strictly inside. The rect itself shares every edge with itself,
		// so it is not contained.
		Assert.True(outer.Contains(new SERectXY(new Bounds(new Vector3(50f, 50f, 0f), new Vector3(98f, 98f, 0f)))));
		Assert.False(outer.Contains(outer));
		// Moved to centre 51, the rect spans 2 to 100 and touches the right edge, so it is not
		// contained.
		Assert.False(outer.Contains(new SERectXY(new Bounds(new Vector3(51f, 50f, 0f), new Vector3(98f, 98f, 0f)))));
		Assert.Equal(0f, outer.Bottom);
		Assert.Equal(100f, outer.Right);
	}

	[Fact]
	public void DebugPanelShowsTheFrameRateAfterASecondOfFrames()
	{
		GameObject panel = new GameObject("debug");
		panel.AddComponent<GUIText>();
		panel.AddComponent<SEFPSCounter>();
		SEDebugPanel debug = panel.AddComponent<SEDebugPanel>();
		debug.DeviceInfo = false;
		// 30 frames are less than a second, so no rate has been measured and 0 fps is shown; after
		// 70 frames in all it reads 60 or 61.
		Frames(30);
		Assert.StartsWith("0 fps\nResolution: 640x960\n", panel.GetComponent<GUIText>().text);

		Frames(40);

		Assert.Matches("^6[01] fps\n", panel.GetComponent<GUIText>().text);
		// With DeviceInfo false, the device model line is left out while other system lines, such
		// as processor count, remain.
		Assert.DoesNotContain("Device Model", panel.GetComponent<GUIText>().text);
		Assert.Contains("Processor Count: " + Environment.ProcessorCount, panel.GetComponent<GUIText>().text);
	}

	[Fact]
	public void LocaleRaisesTheGlobalEventWithOldAndNewLocaleAndBuildsItsChain()
	{
		SEGlobalEvents events = SEApplication.AddAppComponent<SEGlobalEvents>();
		SELocale locale = SEApplication.AddAppComponent<SELocale>();
		List<string> changes = new List<string>();
		events.LocaleChanged += (sender, e) => changes.Add(e.OldLocale + ">" + e.Locale);

		// The chain runs from the set locale to its language and then to fr. The first change
		// reports fr as the old locale.
		locale.ApplicationLocale = "de_CH";
		Assert.Equal(new List<string> { "de_CH", "de", "fr" }, locale.GetLocaleChain());
		locale.ApplicationLocale = "fr";
		// Setting fr gives a chain of one entry, with fr not repeated.
		Assert.Equal(new List<string> { "fr" }, locale.GetLocaleChain());

		Assert.Equal(new List<string> { "fr>de_CH", "de_CH>fr" }, changes);
	}

	[Fact]
	public void SpriteListItemAndSpriteContentTakeTheirBoundsFromTheSprites()
	{
		GameObject content = new GameObject("content");
		content.transform.position = new Vector3(100f, 100f, 0f);
		content.AddComponent<SESpriteScrollComponentContent>();
		// The content sits at (100, 100), and the children are placed in its local space.
		GameObject first = SceneLayouts.Child(content, "a", new Vector3(0f, 0f, 0f));
		first.AddComponent<tk2dSprite>();
		GameObject second = SceneLayouts.Child(content, "b", new Vector3(200f, 50f, 0f));
		tk2dSprite sprite = second.AddComponent<tk2dSprite>();
		sprite.spriteId = sprite.GetSpriteIdByName("missing art");
		SESpriteListItem item = second.AddComponent<SESpriteListItem>();

		Bounds bounds = content.GetComponent<SESpriteScrollComponentContent>().GetBounds();
		// Both sprites measure 64 x 64 around their positions. a spans -32 to 32 on both axes; b
		// spans 168 to 232 in x and 18 to 82 in y. So the union, in the content's local space,
		// runs from (-32, -32) to (232, 82).
		Assert.Equal(new Vector3(-32f, -32f, 0f), bounds.min);
		Assert.Equal(new Vector3(232f, 82f, 0f), bounds.max);
		Assert.Equal(new Vector2(64f, 64f), item.GetSize());
		// GetPosition is b's lower-left corner: 200 − 32 and 50 − 32. SetPosition(10, 20) moves
		// that corner there, which puts the sprite's position at (42, 52).
		Assert.Equal(new Vector2(168f, 18f), item.GetPosition());
		item.SetPosition(new Vector2(10f, 20f));
		Assert.Equal(new Vector3(42f, 52f, 0f), second.transform.localPosition);
	}

	[Fact]
	public void ScrollTweenFinishesAtItsTargetAndIsCanceledByANewPositionMidway()
	{
		SEScrollComponent scroll = Scroll("SEHorizontalScrollList");
		((SEScrollList)scroll.ScrollContent).AddListItem(Item(1000f));
		List<string> events = new List<string>();
		scroll.HorizontalMoveStarted += (s, e) => events.Add("started");
		scroll.HorizontalMoveFinished += (s, e) => events.Add("finished " + e.ScrollContentTransform.localPosition.x);
		scroll.HorizontalMoveCanceled += (s, e) => events.Add("canceled");

		// A move with zero duration still raises started and finished, both at once.
		scroll.SetHorizontalPosition(0f, 0f);
		scroll.SetHorizontalPosition(-150f, 1f);
		Frames(30);
		Assert.True(scroll.Scrolling);
		// After 30 frames, half of the one-second move, the content is part way, between -76 and
		// -149.
		Assert.InRange(scroll.ContentPosition.x, -149f, -76f);
		// A new target during a move cancels the running move before the new one starts; the
		// half-second move is over within 40 frames.
		scroll.SetHorizontalPosition(-50f, 0.5f);
		Frames(40);

		Assert.Equal(new List<string> { "started", "finished 0", "started", "canceled", "started", "finished -50" }, events);
		Assert.Equal(-50f, scroll.ContentPosition.x);
		Assert.False(scroll.Scrolling);
	}

	[Fact]
	public void ReleaseInAFrameWithoutTimeLeavesTheScrollWhereItIs()
	{
		SEScrollComponent scroll = Scroll("SEHorizontalScrollList");
		((SEScrollList)scroll.ScrollContent).AddListItem(Item(1000f));

		EngineHost.SetTouch(0, new Vector2(100f, 100f), TouchPhase.Began);
		// Began and Ended are both stepped with zero frame time. After 60 normal frames the
		// content is still at 0, despite the finger moving 50 units.
		EngineHost.Step(1, 0f);
		EngineHost.SetTouch(0, new Vector2(150f, 100f), TouchPhase.Ended);
		EngineHost.Step(1, 0f);
		Frames(60);

		Assert.Equal(0f, scroll.ContentPosition.x);
	}

	[Fact]
	public void SelectiveListSelectsItsFirstItemsAddedAfterAFrameEmpty()
	{
		SEHorizontalSelectiveScrollList single = (SEHorizontalSelectiveScrollList)Scroll("SEHorizontalSelectiveScrollList").ScrollContent;
		SEHorizontalSelectiveScrollList batch = (SEHorizontalSelectiveScrollList)Scroll("SEHorizontalSelectiveScrollList").ScrollContent;
		// One frame runs with both lists empty before any items arrive.
		Frames(1);
		SEListItem first = Item(100f);

		single.AddListItem(first);
		batch.AddListItems(new List<SEListItem> { Item(100f), Item(100f) });

		// A single added item becomes the selection, and a batch of two 100-wide items leaves the
		// content at x 150.
		Assert.Same(first, single.GetSelectedListItem());
		Assert.Equal(150f, batch.transform.localPosition.x);
	}

	private static SEScrollComponent Scroll(string contentClass)
	{
		GameObject go = new GameObject("scroll");
		// The object is made inactive so that ContentClass is set before Unity runs the
		// component's Awake and OnEnable, which wait for activation.
		go.SetActive(false);
		SEScrollComponent scroll = go.AddComponent<SEScrollComponent>();
		scroll.ContentClass = contentClass;
		go.SetActive(true);
		return scroll;
	}

	private static SEListItem Item(float width)
	{
		GameObject go = new GameObject("item");
		// The box collider gives the item a width by 300 extent.
		go.AddComponent<BoxCollider>().size = new Vector3(width, 300f, 1f);
		return go.AddComponent<SEColliderListItem>();
	}

	[Fact]
	public void ButtonClicksOnceForATouchReleasedOverItAndNotForOneReleasedOff()
	{
		SEApplication.AddAppComponent<SETouchFocus>();
		SEButton button = SceneLayouts.Button(new GameObject("root"), "button", 100f, 100f);
		int clicks = 0;
		button.Clicked += (sender, e) => clicks++;

		// A tap at (120, 110) lands on the button and counts as one click.
		Tap(new Vector2(120f, 110f));
		Assert.Equal(1, clicks);

		// A finger pressed at (100, 100) and lifted at (300, 100) ends off the button, so there is
		// no click and no touch focus is left behind.
		Drag(new Vector2(100f, 100f), new Vector2(300f, 100f));
		Assert.Equal(1, clicks);
		Assert.Null(SEApplication.GetAppComponent<SETouchFocus>().TouchFocus);

		// The same click made with the mouse over three frames counts as the second click.
		EngineHost.SetMouse(new Vector2(80f, 90f), true, true, false);
		Frames(1);
		EngineHost.SetMouse(new Vector2(85f, 90f), false, true, false);
		Frames(1);
		EngineHost.SetMouse(new Vector2(85f, 90f), false, false, true);
		Frames(1);
		Assert.Equal(2, clicks);
	}

	[Fact]
	public void ConfigComponentsThrowOnAMissingOrMalformedFileAndInitLogsIt()
	{
		string folder = Path.Combine(AppContext.BaseDirectory, "Resources", "Test");
		Directory.CreateDirectory(folder);
		// Major holds a word where a number is needed, so parsing fails.
		File.WriteAllText(Path.Combine(folder, "BadVersion.xml"), "<AppVersion><Major>one</Major></AppVersion>");
		string configFile = SEConfig.CONFIG_FILE, versionFile = SEAppVersion.CONFIG_FILE, resolutionFile = SEResolution2D.CONFIG_FILE;
		try
		{
			SEAppVersion.CONFIG_FILE = "Test/BadVersion";
			Assert.Throws<SEParsingConfigFileException>(() => SEApplication.AddAppComponent<SEAppVersion>());
			// Each component is pointed at a file of another kind, and each one must throw
			// SEParsingConfigFileException.
			SEResolution2D.CONFIG_FILE = "Config/AppVersion";
			Assert.Throws<SEParsingConfigFileException>(() => SEApplication.AddAppComponent<SEResolution2D>());
			SEConfig.CONFIG_FILE = "Others/Drinks";
			Assert.Throws<SEParsingConfigFileException>(() => SEApplication.AddAppComponent<SEConfig>());
			SEAppVersion.CONFIG_FILE = versionFile;
			SEConfig.CONFIG_FILE = "Config/Missing";

			// Init with SEConfig's file absent logs the path and the component and carries on.
			// AppVersion is loaded, and SEResolution2D, still pointed at the wrong file, is not
			// registered.
			ACApplication.Init();

			Assert.Contains("Config file not found 'Config/Missing' on component 'SEConfig'", TakeOutput());
			Assert.NotNull(ACApplication.AppVersion);
			Assert.False(SEApplication.ContainsAppComponent<SEResolution2D>());
		}
		finally
		{
			// The static paths are restored whatever fails, and the folder created under the test
			// output is removed.
			SEConfig.CONFIG_FILE = configFile;
			SEAppVersion.CONFIG_FILE = versionFile;
			SEResolution2D.CONFIG_FILE = resolutionFile;
			Directory.Delete(folder, true);
		}
	}
}
