/*
 * Horizontally scrolling receipt built from one section component per receipt section in app data.
 * Initialize creates the sections and restores the scroll position saved in bar scene data. It
 * saves that position again whenever a horizontal move finishes or is canceled. When a section
 * reports a pulled-out drink, this component cancels the scroll touch and spawns a draggable
 * pulled-out drink at the touch point, which the sections can then catch.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ACReceiptComp : MonoBehaviour
{
	public ACReceiptCompSection sectionPrefab;
	public ACReceiptCompPulledOutDrink pulledOutDrinkPrefab;

	private SEScrollComponent scrollComp;
	private List<ACReceiptCompSection> sections;
	
	public void Initialize()
	{
		scrollComp = GetComponent<SEScrollComponent>();
		sections = new List<ACReceiptCompSection>();
		
		// Prefabs are templates kept inactive, and each clone is activated after it is made.
		sectionPrefab.gameObject.SetActive(false);
		pulledOutDrinkPrefab.gameObject.SetActive(false);
		
		List<SEListItem> sectionItems = new List<SEListItem>();
		foreach (ACReceiptSection section in ACApplication.AppData.Receipt.GetSections())
		{
			ACReceiptCompSection sectionComp = InitSection(section);
			sections.Add(sectionComp);
			sectionItems.Add(sectionComp);
		}		
		SEHorizontalScrollList listContent = scrollComp.ScrollContent as SEHorizontalScrollList;
		listContent.AddListItems(sectionItems);

		SetupScrollCompContentPos();
		
		scrollComp.HorizontalMoveFinished += HandleScrollCompHorizontalMoveFinished;
		scrollComp.HorizontalMoveCanceled += HandleScrollCompHorizontalMoveCanceled;
	}
	
	public void SelectCurrentTimeSection()
	{
		// Picks the first section whose start hour matches the current hour and scrolls to it.
		// With no match nothing moves.
		int currentHour = DateTime.Now.TimeOfDay.Hours;
		
		foreach (ACReceiptCompSection section in sections)
		{
			if (section.StartTime.Hour == currentHour)
			{
				Vector2 sectionPosition = section.GetPosition();
				scrollComp.SetHorizontalPosition(-sectionPosition.x, 2f);
				break;
			}
		}
	}
	
	private void SetupScrollCompContentPos()
	{
		// Restores only a position that SaveScrollCompContentPos stored earlier.
		if (ACApplication.AppData.BarSceneData.IsReceiptCompContentPosValid)
		{
			scrollComp.ContentPosition = ACApplication.AppData.BarSceneData.ReceiptCompContentPos;
		}		
	}

	private ACReceiptCompSection InitSection(ACReceiptSection sectionData)
	{
		ACReceiptCompSection section = Instantiate(sectionPrefab);
		section.gameObject.SetActive(true);
		
		// Subscribes before Initialize so the handler is in place for every later pull.
		section.DrinkPulledOut += HandleSectionDrinkPulledOut;
		
		section.Initialize(sectionData);
		
		return section;
	}
	
	private void HandleSectionDrinkPulledOut(object sender, ACReceiptCompDrink.PulledOutEventArgs eventArgs)
	{
		// Cancels the list's own touch so the drag does not also scroll the list.
		GetComponent<SETouchable>().CancelTouch();
		
		ACReceiptCompPulledOutDrink pulledOutDrink = Instantiate(pulledOutDrinkPrefab);
		pulledOutDrink.gameObject.SetActive(true);
		
		pulledOutDrink.Initialize(eventArgs.DrinkId, eventArgs.FingerId);
		pulledOutDrink.transform.parent = transform;
		// The drink is placed at the sections' collider depth so its collider can overlap theirs.
		pulledOutDrink.transform.position = new Vector3(eventArgs.TouchPos.x, eventArgs.TouchPos.y, GetSectionColliderCenterZ());
	}
	
	/// <summary>
	/// Requires at least one section and reads the first one's collider depth.
	/// </summary>
	public float GetSectionColliderCenterZ()
	{
		return sections[0].GetColliderCenterZ();
	}
	
	private void HandleScrollCompHorizontalMoveFinished(object sender, SEScrollComponentEventArgs e)
	{
		SaveScrollCompContentPos();
	}
	
	private void HandleScrollCompHorizontalMoveCanceled(object sender, SEScrollComponentEventArgs e)
	{
		SaveScrollCompContentPos();
	}

	private void SaveScrollCompContentPos()
	{
		ACApplication.AppData.BarSceneData.ReceiptCompContentPos = scrollComp.ContentPosition;
		ACApplication.AppData.BarSceneData.IsReceiptCompContentPosValid = true;	
	}
}
