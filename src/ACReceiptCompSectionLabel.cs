/*
 * Shows a section's start time and swaps its colour to a highlight while active.
 */
using UnityEngine;
using System;
using System.Globalization;

public class ACReceiptCompSectionLabel : MonoBehaviour
{
	public CCText startTimeText;
	
	private Color normalLookColor;
	
	public void Initialize(DateTime startTime)
	{
		// Uses the short time pattern of the fixed fr-CH culture and keeps the colour set in the
		// scene as the normal look.
		startTimeText.Text = startTime.ToString("t", CultureInfo.CreateSpecificCulture("fr-CH"));
		
		normalLookColor = startTimeText.Color;
	}
	
	public void SetActiveLook(bool activeLook)
	{
		if (activeLook)
		{
			startTimeText.Color = new Color(1f,0.647f,0f);
			
		}
		else
		{
			startTimeText.Color = normalLookColor;
		}
	}
}
