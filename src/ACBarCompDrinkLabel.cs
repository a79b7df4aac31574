/*
 * Shows a localized drink name on a label with two looks, a normal sprite and text pair and an
 * edited-look pair, and switches between them.
 */
using UnityEngine;

public class ACBarCompDrinkLabel : MonoBehaviour
{
	public tk2dSprite bg;
	public CCText text;
	public tk2dSprite bgEditedLook;
	public CCText textEditedLook;
	
	public void SetText(string drinkNameKey)
	{
		string txt = string.Empty;
		float txtScale = text.transform.localScale.x;
		
		SELocalizedItem locItem = SEApplication.GetAppComponent<SETextLocalization>().GetLocalizedItem(drinkNameKey);
		if (locItem == null)
		{
			txt = "[" + drinkNameKey + "]";
			txtScale = text.transform.localScale.x;
		}
		else
		{
			if (locItem.Text != null) { txt = locItem.Text; }
			if (locItem.Size > 0) { txtScale = locItem.Size; }
		}
	
		text.Text = txt;
		textEditedLook.Text = txt;
		
		text.transform.localScale = new Vector3(txtScale, txtScale, 1f);
		textEditedLook.transform.localScale = new Vector3(txtScale, txtScale, 1f);
	}
	
	public void SetEditedLook(bool editedLook)
	{
		// Exactly one pair is active at a time.
		if (editedLook)
		{
			bgEditedLook.gameObject.SetActive(true);
			textEditedLook.gameObject.SetActive(true);
			bg.gameObject.SetActive(false);
			text.gameObject.SetActive(false);
		}
		else
		{
			bg.gameObject.SetActive(true);
			text.gameObject.SetActive(true);
			bgEditedLook.gameObject.SetActive(false);
			textEditedLook.gameObject.SetActive(false);
		}
	}
}
