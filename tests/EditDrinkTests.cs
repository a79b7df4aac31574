/*
 * Opens the EditDrink screen for the wine from the Bar and checks its two pickers, both as first
 * laid out and after drags. It also checks what OK, Default and Cancel do to the stored drink.
 * Pickers are read through Shown, which takes the item centred in the picker, so every read
 * follows enough frames for the picker to settle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The EditDrink screen, reached from the Bar by tapping the wine (12 %, 0.2 l; 5 to 20 % by 0.5,
/// 0.05 to 1 l by 0.05).
/// </summary>
public class EditDrinkTests : AppTest
{
	private ACEditDrinkScene OpenWine()
	{
		StartApp();
		ACApplication.AppData.ApplicationData.IsPlayerSettingsCompleted = true;
		RestartApp();
		Frames(150);
		// Matches on the plain label, which shows only while the wine keeps its default values;
		// OpenWineAgain matches the edited-look label instead.
		ACBarCompDrink wine = Array.Find(Scene<ACBarScene>().barComp.GetComponentsInChildren<ACBarCompDrink>(), d => d.drinkLabel.text.Text == "Vin");
		Tap(ScreenPos(wine));
		Frames(60);
		return Scene<ACEditDrinkScene>();
	}

	private static List<ACDrinkPropertyCompItem> Items(ACDrinkPropertyComp comp)
	{
		List<ACDrinkPropertyCompItem> items = new List<ACDrinkPropertyCompItem>(comp.scrollComp.Content.GetComponentsInChildren<ACDrinkPropertyCompItem>());
		// Sorting by value turns the items into the picker's steps, smallest first.
		items.Sort((a, b) => a.PropertyValue.CompareTo(b.PropertyValue));
		return items;
	}

	/// <summary>
	/// The value of the item standing in the middle of the picker's 400 high area.
	/// </summary>
	private static float Shown(ACDrinkPropertyComp comp)
	{
		float middle = comp.scrollComp.transform.position.y + 200f;
		// Find gives null while no item lies within 1 of the middle, and reading PropertyValue
		// then throws, so call this only on a settled picker.
		return Items(comp).Find(item => Mathf.Abs(item.GetComponent<Collider>().bounds.center.y - middle) < 1f).PropertyValue;
	}

	private static void DragPicker(ACDrinkPropertyComp comp, float dy)
	{
		// A point 75 right and 200 up from the picker's position is the middle of its area, where
		// Shown reads.
		Vector2 start = comp.scrollComp.transform.position + new Vector3(75f, 200f, 0f);
		Drag(Line(start, start + new Vector2(0f, dy), 5).ToArray());
		Frames(180);
	}

	[Fact]
	public void PickersListEveryStepWithTheCurrentValuesSelected()
	{
		ACEditDrinkScene scene = OpenWine();

		Assert.Equal("Vin", scene.editedDrinkComp.nameLabel.Text);
		Assert.Equal("wineBarComp", scene.editedDrinkComp.drinkImage.Collection.spriteDefinitions[scene.editedDrinkComp.drinkImage.spriteId].name);
		List<ACDrinkPropertyCompItem> strengths = Items(scene.alcoholVolumeComp);
		List<ACDrinkPropertyCompItem> sizes = Items(scene.glassSizeComp);
		// 5 to 20 in steps of 0.5 is 31 steps, and 0.05 to 1 in steps of 0.05 is 20. Step 15 is 5
		// + 15 × 0.5 = 12.5, labelled with a comma as decimal separator.
		Assert.Equal(31, strengths.Count);
		Assert.Equal(20, sizes.Count);
		Assert.Equal(5f, strengths[0].PropertyValue);
		Assert.Equal(20f, strengths[30].PropertyValue);
		Assert.Equal(1f, sizes[19].PropertyValue);
		Assert.Equal("12,5", strengths[15].label.Text);
		Assert.Equal("0,05", sizes[0].label.Text);
		Assert.Equal(12f, Shown(scene.alcoholVolumeComp));
		Assert.Equal(0.2f, Shown(scene.glassSizeComp));
		Assert.Equal("%", scene.alcoholVolumeComp.unitLabel.Text);
		Assert.Equal("l", scene.glassSizeComp.unitLabel.Text);
	}

	[Fact]
	public void DraggedValuesAreSavedOnOkAndTheBarShowsTheEditedLook()
	{
		ACEditDrinkScene scene = OpenWine();

		// Dragging strength down and size up by 120 moves each picker off its value; the stored
		// strength stays at 12 until OK.
		DragPicker(scene.alcoholVolumeComp, -120f);
		DragPicker(scene.glassSizeComp, 120f);
		float strength = Shown(scene.alcoholVolumeComp);
		float size = Shown(scene.glassSizeComp);
		Assert.NotEqual(12f, strength);
		Assert.NotEqual(0.2f, size);
		Assert.Equal(strength, scene.alcoholVolumeComp.GetSelectedAlcoholVolume());
		Assert.Equal(12f, ACApplication.AppData.Drinks.GetDrink(2).AlcoholVolume.ValueAct);

		Press(scene.okBt);

		ACBarScene bar = Scene<ACBarScene>();
		Assert.NotNull(bar);
		ACBarCompDrink wine = Array.Find(bar.barComp.GetComponentsInChildren<ACBarCompDrink>(), d => d.drinkLabel.textEditedLook.Text == "Vin");
		Assert.True(wine.drinkLabel.textEditedLook.gameObject.activeSelf);
		// The restart checks that the new values were saved, not only held in memory.
		RestartApp();
		Assert.Equal(strength, ACApplication.AppData.Drinks.GetDrink(2).AlcoholVolume.ValueAct);
		Assert.Equal(size, ACApplication.AppData.Drinks.GetDrink(2).GlassSize.ValueAct);
	}

	[Fact]
	public void DefaultMovesBothPickersBackWithoutSavingAndCancelLeavesTheDrink()
	{
		ACEditDrinkScene scene = OpenWine();
		// The values are set directly in the data while EditDrink is open. Cancel leaves them as
		// set, and reopening shows them in the pickers.
		ACApplication.AppData.Drinks.GetDrink(2).GlassSize.ValueAct = 0.5f;
		ACApplication.AppData.Drinks.GetDrink(2).AlcoholVolume.ValueAct = 14f;
		Press(scene.cancelBt);
		scene = OpenWineAgain();
		Assert.Equal(14f, Shown(scene.alcoholVolumeComp));
		Assert.Equal(0.5f, Shown(scene.glassSizeComp));

		// Default moves the pickers back to 12 and 0.2 but writes nothing to the drink.
		Press(scene.defaultBt);

		Assert.Equal(12f, Shown(scene.alcoholVolumeComp));
		Assert.Equal(0.2f, Shown(scene.glassSizeComp));
		Assert.Equal(14f, ACApplication.AppData.Drinks.GetDrink(2).AlcoholVolume.ValueAct);
		Press(scene.cancelBt);
		Assert.NotNull(Scene<ACBarScene>());
		Assert.Equal(0.5f, ACApplication.AppData.Drinks.GetDrink(2).GlassSize.ValueAct);
	}

	private ACEditDrinkScene OpenWineAgain()
	{
		// After the edit the wine shows its edited-look label, so it is matched on that label.
		ACBarCompDrink wine = Array.Find(Scene<ACBarScene>().barComp.GetComponentsInChildren<ACBarCompDrink>(), d => d.drinkLabel.textEditedLook.Text == "Vin");
		Tap(ScreenPos(wine));
		Frames(60);
		return Scene<ACEditDrinkScene>();
	}
}
