/*
 * Drives the Bar screen through simulated touches and checks both what it draws and what ends up
 * in ACApplication.AppData. StartAtBar launches twice so the saved settings flag takes the app
 * straight to the Bar. The helpers sort scroll children by x or by start hour, because
 * GetComponentsInChildren returns them in hierarchy order. Every drop follows one touch script:
 * pull down past the pull-out distance, move to the target, hover one frame, then release. Dialogs
 * are looked up by clone name, so FindAll sees only the two names it lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The Bar screen: drinks bar, receipt, drag and drop, dialogs, navigation.
/// </summary>
public class BarTests : AppTest
{
	/// <summary>
	/// Compared with Color equality, so all three channels must match the hover color exactly.
	/// </summary>
	private static readonly Color ActiveLabelColor = new Color(1f, 0.647f, 0f);

	/// <summary>
	/// The flag is set on the first launch's data and saved by the quit inside RestartApp, so the
	/// second launch starts with it. The 150 frames give the start scenes time to hand over to the
	/// Bar before Scene looks it up.
	/// </summary>
	private ACBarScene StartAtBar()
	{
		StartApp();
		ACApplication.AppData.ApplicationData.IsPlayerSettingsCompleted = true;
		RestartApp();
		Frames(150);
		return Scene<ACBarScene>();
	}

	private static List<ACBarCompDrink> BarDrinks(ACBarScene scene)
	{
		List<ACBarCompDrink> drinks = new List<ACBarCompDrink>(scene.barComp.GetComponent<SEScrollComponent>().Content.GetComponentsInChildren<ACBarCompDrink>());
		// Sorting by x makes each list index match the on-screen order, which the first test
		// checks against the order of Drinks.GetDrinks().
		drinks.Sort((a, b) => a.GetPosition().x.CompareTo(b.GetPosition().x));
		return drinks;
	}

	private static List<ACReceiptCompSection> Sections(ACBarScene scene)
	{
		List<ACReceiptCompSection> sections = new List<ACReceiptCompSection>(scene.receiptComp.GetComponent<SEScrollComponent>().Content.GetComponentsInChildren<ACReceiptCompSection>());
		// Sorting by StartTime lets the tests index sections by hour, as
		// Sections(scene)[DateTime.Now.Hour] does.
		sections.Sort((a, b) => a.StartTime.CompareTo(b.StartTime));
		return sections;
	}

	/// <summary>
	/// Two neighbouring hours that stand whole in the middle of the screen.
	/// </summary>
	private static ACReceiptCompSection VisibleSection(ACBarScene scene, int next = 0)
	{
		List<ACReceiptCompSection> sections = Sections(scene);
		// Takes the first hour whose left edge is at least 150 from the screen's left, so the left
		// side does not clip it; next steps right from there. If no hour qualifies, FindIndex
		// gives -1 and the indexer throws when next is 0.
		int index = sections.FindIndex(s => s.GetComponent<Collider>().bounds.min.x >= 150f);
		return sections[index + next];
	}

	private static Vector2 Center(Component component) { return component.GetComponent<Collider>().bounds.center; }

	private static int DrinkId(ACBarCompDrink drink)
	{
		// The drink is matched to the data by sprite name. Its place in GetDrinks() plus one gives
		// the 1-based id that GetDrink and DrinkIds use, and 0 comes back when no sprite name
		// matches.
		return Array.FindIndex(ACApplication.AppData.Drinks.GetDrinks(), d => d.BarCompSpriteName == drink.drinkImage.Collection.spriteDefinitions[drink.drinkImage.spriteId].name) + 1;
	}

	/// <summary>
	/// Pulls the bar drink down past the pull-out distance, then carries it to the target and holds
	/// it there a frame before lifting the finger.
	/// </summary>
	private static void DropFromBar(ACBarCompDrink drink, Vector2 target)
	{
		Vector2 start = Center(drink);
		// Moving 110 down is not yet enough to pull the drink out, and moving 220 down is, as the
		// pull-out test shows. The target is repeated so that one Moved frame is spent hovering
		// before Drag releases, and Frames(2) lets the drop be processed.
		Drag(start, start + new Vector2(0f, -110f), start + new Vector2(0f, -220f), target, target);
		Frames(2);
	}

	[Fact]
	public void BarShowsEveryDrinkLeftToRightWithItsSpriteWidthAndLocalizedLabel()
	{
		StartApp();
		ACApplication.AppData.ApplicationData.IsPlayerSettingsCompleted = true;
		// Moving drink 2's strength off its default is what makes the wine, at bar index 1, show
		// the edited-look label in the loop below.
		ACApplication.AppData.Drinks.GetDrink(2).AlcoholVolume.ValueAct = 13f;
		RestartApp();
		List<ACBarCompDrink> drinks = BarDrinks(Scene<ACBarScene>());
		ACDrink[] data = ACApplication.AppData.Drinks.GetDrinks();

		Assert.Equal(5, drinks.Count);
		float x = drinks[0].GetPosition().x;
		for (int i = 0; i < 5; i++)
		{
			Assert.Equal(data[i].BarCompSpriteName, drinks[i].drinkImage.Collection.spriteDefinitions[drinks[i].drinkImage.spriteId].name);
			Assert.Equal(data[i].BarCompDrinkWidth, drinks[i].GetSize().x);
			Assert.Equal(x, drinks[i].GetPosition().x, 3);
			// The drinks sit edge to edge: each one starts where the previous one's
			// BarCompDrinkWidth ends, so the second starts at the first x plus the beer's width.
			x += data[i].BarCompDrinkWidth;
			Assert.Equal(new Vector3(0f, -110f, 0f), drinks[i].drinkLabel.transform.localPosition);
			bool edited = i == 1;
			Assert.Equal(edited, drinks[i].drinkLabel.textEditedLook.gameObject.activeSelf);
			Assert.Equal(!edited, drinks[i].drinkLabel.text.gameObject.activeSelf);
		}
		Assert.Equal("Bière", drinks[0].drinkLabel.text.Text);
		Assert.Equal("Vin", drinks[1].drinkLabel.textEditedLook.Text);

		// A key with no translation comes back as the key itself in brackets.
		drinks[0].drinkLabel.SetText("Drink.Unknown");
		Assert.Equal("[Drink.Unknown]", drinks[0].drinkLabel.text.Text);
	}

	[Fact]
	public void BarScrollsByDraggingAndAShortTapOpensEditDrink()
	{
		ACBarScene scene = StartAtBar();
		Transform content = scene.barComp.GetComponent<SEScrollComponent>().Content.transform;
		ACBarCompDrink wine = BarDrinks(scene)[1];
		float before = content.localPosition.x;

		// A 70 unit drag to the left in five steps, starting on the wine, must scroll rather than
		// open the drink. After 120 frames the content settles at -80, a position the before check
		// shows it was not at.
		Drag(Line(Center(wine), Center(wine) + new Vector2(-70f, 0f), 5).ToArray());
		Frames(120);
		Assert.Equal(-80f, content.localPosition.x);
		Assert.True(before > -80f);
		Assert.Null(Scene<ACEditDrinkScene>());

		// A tap with no movement on the same drink opens EditDrink and hands over that drink's id
		// in EditDrinkSceneData.
		Tap(Center(wine));
		Frames(60);
		Assert.NotNull(Scene<ACEditDrinkScene>());
		Assert.Equal(DrinkId(wine), ACApplication.AppData.EditDrinkSceneData.EditedDrinkId);
	}

	[Fact]
	public void DrinkPulledOutOfTheBarFollowsTheFingerAndIsAddedToTheHourItIsDroppedOn()
	{
		ACBarScene scene = StartAtBar();
		ACBarCompDrink beer = BarDrinks(scene)[0];
		ACReceiptCompSection section = VisibleSection(scene);
		Vector2 start = Center(beer);
		Vector2 target = Center(section);

		EngineHost.SetTouch(0, start, TouchPhase.Began);
		Frames(1);
		EngineHost.SetTouch(0, start + new Vector2(0f, -110f), TouchPhase.Moved);
		Frames(1);
		// After 110 down there is no pulled-out copy yet; the next step, to 220, creates it under
		// the scene.
		Assert.Empty(scene.GetComponentsInChildren<ACBarCompPulledOutDrink>());
		EngineHost.SetTouch(0, start + new Vector2(0f, -220f), TouchPhase.Moved);
		Frames(1);
		ACBarCompPulledOutDrink pulledOut = scene.GetComponentsInChildren<ACBarCompPulledOutDrink>()[0];
		EngineHost.SetTouch(0, target, TouchPhase.Moved);
		Frames(1);
		// On the first move after it exists, the copy is placed exactly at the finger.
		Assert.Equal(target, (Vector2)pulledOut.transform.position);
		EngineHost.SetTouch(0, target, TouchPhase.Moved);
		Frames(1);
		// The hour's label takes the hover color only after a second frame at the target.
		Assert.Equal(ActiveLabelColor, section.label.startTimeText.Color);
		EngineHost.SetTouch(0, target, TouchPhase.Ended);
		Frames(2);

		// Unity's overloaded == reports a destroyed object as null, so this checks that the copy
		// was destroyed after release.
		Assert.True(pulledOut == null);
		Assert.NotEqual(ActiveLabelColor, section.label.startTimeText.Color);
		ACReceiptSection data = ACApplication.AppData.Receipt.GetSections().Find(s => s.StartTime == section.StartTime);
		// The beer is id 1. One drop adds one receipt drink and one silhouette to the hour.
		Assert.Equal(new List<int> { 1 }, data.DrinksIds);
		Assert.Single(section.drinks.GetComponentsInChildren<ACReceiptCompDrink>());
		Assert.Single(section.drinks.GetComponentsInChildren<ACReceiptCompDrinkSilhouette>());
	}

	[Fact]
	public void SecondDrinkWidensTheHourAndMovesTheHoursAfterIt()
	{
		ACBarScene scene = StartAtBar();
		ACReceiptCompSection section = VisibleSection(scene);
		ACReceiptCompSection nextSection = VisibleSection(scene, 1);
		float nextX = nextSection.GetPosition().x;
		DropFromBar(BarDrinks(scene)[0], Center(section));
		// One drink gives the hour a width of 80.
		Assert.Equal(80f, section.GetSize().x);

		DropFromBar(BarDrinks(scene)[3], Center(section));

		// With the beer and drink 4 the width is 40 + 24 + 40 = 104, which is 24 more than before.
		// The next hour moves right by that same 24.
		Assert.Equal(40f + 24f + 40f, section.GetSize().x);
		Assert.Equal(nextX + 24f, nextSection.GetPosition().x);
		Assert.Equal(2, section.drinks.GetComponentsInChildren<ACReceiptCompDrink>().Length);
		Assert.Equal(new List<int> { 1, 4 }, ACApplication.AppData.Receipt.GetSections().Find(s => s.StartTime == section.StartTime).DrinksIds);
	}

	[Fact]
	public void DrinkReleasedOutsideTheReceiptIsNotAdded()
	{
		ACBarScene scene = StartAtBar();

		// The point (320, 560) is off the receipt, so the release adds nothing, and the pulled-out
		// copy is still removed.
		DropFromBar(BarDrinks(scene)[0], new Vector2(320f, 560f));

		Assert.True(ACApplication.AppData.Receipt.IsEmpty());
		Assert.Empty(scene.GetComponentsInChildren<ACBarCompPulledOutDrink>());
	}

	[Fact]
	public void DrinkPulledOffTheReceiptIsRemovedOrMovedToTheHourItIsDroppedOn()
	{
		ACBarScene scene = StartAtBar();
		ACReceiptCompSection first = VisibleSection(scene);
		// A next of 2 leaves one hour between the source hour and the target hour.
		ACReceiptCompSection second = VisibleSection(scene, 2);
		DropFromBar(BarDrinks(scene)[0], Center(first));
		DropFromBar(BarDrinks(scene)[1], Center(first));
		ACReceiptCompDrink wine = Array.Find(first.drinks.GetComponentsInChildren<ACReceiptCompDrink>(), d => d.DrinkId == 2);

		// A receipt drink is pulled off upward, opposite to the bar's direction, by 100 and then
		// 160. It is then carried to the second hour and held there one frame.
		Drag(Center(wine), Center(wine) + new Vector2(0f, 100f), Center(wine) + new Vector2(0f, 160f), Center(second), Center(second));
		Frames(2);

		List<ACReceiptSection> data = ACApplication.AppData.Receipt.GetSections();
		Assert.Equal(new List<int> { 1 }, data.Find(s => s.StartTime == first.StartTime).DrinksIds);
		Assert.Equal(new List<int> { 2 }, data.Find(s => s.StartTime == second.StartTime).DrinksIds);
		Assert.Single(first.drinks.GetComponentsInChildren<ACReceiptCompDrink>());

		ACReceiptCompDrink moved = second.drinks.GetComponentsInChildren<ACReceiptCompDrink>()[0];
		// Released at the off-receipt point, the drink is removed from the data, yet the hour
		// still holds two silhouette children.
		Drag(Center(moved), Center(moved) + new Vector2(0f, 100f), Center(moved) + new Vector2(0f, 160f), new Vector2(320f, 560f));
		Frames(2);
		Assert.True(data.Find(s => s.StartTime == second.StartTime).IsEmpty());
		Assert.Equal(2, second.drinks.GetComponentsInChildren<ACReceiptCompDrinkSilhouette>().Length);
	}

	[Fact]
	public void CalculateWithAnEmptyReceiptShowsTheNoDrinksDialogThatBlocksTheScene()
	{
		ACBarScene scene = StartAtBar();

		Press(scene.calculateBt);
		Frames(10);
		// Press already waited 60 frames, and 10 more let the dialog appear. It is centred on the
		// 640x960 screen at z -7.
		ACNoDrinksDialog dialog = Assert.Single(FindAll<ACNoDrinksDialog>());
		Assert.Equal(new Vector3(320f, 480f, -7f), dialog.transform.position);
		Assert.False(scene.SceneEnabled);
		scene.SceneEnabled = false;
		Press(scene.HelpButton);
		Assert.Same(scene, Scene<ACBarScene>());

		// OK destroys the dialog and turns the scene back on, after which Help does change the
		// scene.
		Press(dialog.okBt);
		Assert.True(dialog == null);
		Assert.True(scene.SceneEnabled);
		Press(scene.HelpButton);
		Assert.NotNull(Scene<ACHelpScene>());
	}

	[Fact]
	public void CalculateWithDrinksOpensTheGraph()
	{
		ACBarScene scene = StartAtBar();
		DropFromBar(BarDrinks(scene)[0], Center(VisibleSection(scene)));

		Press(scene.calculateBt);

		Assert.NotNull(Scene<ACGraphScene>());
		Assert.Null(Scene<ACBarScene>());
	}

	[Fact]
	public void RestartCancelKeepsEverythingAndOkStartsOverFromLanguageSelect()
	{
		ACBarScene scene = StartAtBar();
		DropFromBar(BarDrinks(scene)[0], Center(VisibleSection(scene)));
		Press(scene.restartBt);
		Frames(10);
		// Cancel closes the dialog and leaves both the receipt and the enabled scene as they were.
		Press(Assert.Single(FindAll<ACRestartDialog>()).cancelBt);
		Assert.Empty(FindAll<ACRestartDialog>());
		Assert.True(scene.SceneEnabled);
		Assert.False(ACApplication.AppData.Receipt.IsEmpty());

		Press(scene.restartBt);
		Frames(10);
		// A plain Tap, without Press's 60 frames, shows that the receipt is not cleared at the
		// moment of the tap but during the frames of the restart that follow.
		Tap(ScreenPos(FindAll<ACRestartDialog>()[0].okBt));
		Assert.False(ACApplication.AppData.Receipt.IsEmpty());
		Frames(60);

		Assert.NotNull(Scene<ACLanguageSelectScene>());
		Assert.True(scene == null);
		Assert.True(ACApplication.AppData.Receipt.IsEmpty());
		// The restart also invalidates both saved scroll positions.
		Assert.False(ACApplication.AppData.BarSceneData.IsBarCompContentPosValid);
		Assert.False(ACApplication.AppData.BarSceneData.IsReceiptCompContentPosValid);
	}

	[Fact]
	public void ReceiptShowsTheCurrentHourOnFirstVisitAndBothScrollPositionsAreKeptAcrossVisits()
	{
		ACBarScene scene = StartAtBar();
		Transform receipt = scene.receiptComp.GetComponent<SEScrollComponent>().Content.transform;
		ACReceiptCompSection now = Sections(scene)[DateTime.Now.Hour];
		// On a first visit the receipt content is offset by minus the current hour's x, which puts
		// that hour at the content's origin.
		Assert.Equal(-now.GetPosition().x, receipt.localPosition.x);

		// One drag on the receipt row at y 200 and one on the bar move both scrolls; 300 frames
		// let them settle before the positions are read.
		Drag(Line(new Vector2(400f, 200f), new Vector2(300f, 200f), 4).ToArray());
		Drag(Line(Center(BarDrinks(scene)[2]), Center(BarDrinks(scene)[2]) + new Vector2(-60f, 0f), 4).ToArray());
		Frames(300);
		Vector3 receiptPos = receipt.localPosition;
		Vector3 barPos = scene.barComp.GetComponent<SEScrollComponent>().Content.transform.localPosition;

		Press(scene.LogoButton);
		Press(Scene<ACInfoScene>().CloseButton);
		Press(Scene<ACBarScene>().MascotButton);
		Press(Scene<ACInfoScene>().CloseButton);
		Press(Scene<ACBarScene>().HelpButton);
		Press(Scene<ACHelpScene>().CloseButton);

		ACBarScene back = Scene<ACBarScene>();
		// Each return builds a new Bar scene, so equal positions show they were restored on entry,
		// not kept by the old object.
		Assert.NotSame(scene, back);
		Assert.Equal(receiptPos, back.receiptComp.GetComponent<SEScrollComponent>().Content.transform.localPosition);
		Assert.Equal(barPos, back.barComp.GetComponent<SEScrollComponent>().Content.transform.localPosition);
	}

	private static List<T> FindAll<T>() where T : Component
	{
		List<T> found = new List<T>();
		// GameObject.Find returns only active objects with the exact name, so a dialog is found
		// only while its clone is active under one of these names.
		foreach (string name in new[] { "NoDrinksDialog(Clone)", "RestartDialog(Clone)" })
		{
			GameObject go = GameObject.Find(name);
			if (go != null && go.GetComponent<T>() != null) found.Add(go.GetComponent<T>());
		}
		return found;
	}
}
