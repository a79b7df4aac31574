using UnityEngine;

/// <summary>
/// SELocalizedText přiřazuje správný text na svém objektu dle textKey, které je použito.
/// </summary>
public class SELocalizedText : MonoBehaviour {
	
	/// <summary>
	/// Text key identifikuje, jaký je to speciální text.
	/// </summary>
	public string TextKey = "N/A";

	/// <summary>
	/// Inicializace na startu.
	/// </summary>
	void Awake(){

		// Dohledat aplikacni komponentu s lokalizaci textu.
		SETextLocalization textLocalization = SEApplication.GetAppComponent<SETextLocalization>();

		// Without the localization component the text is left as set in the scene.
		if(textLocalization == null){
			Debug.LogWarning("Nelze nalezt aplikacni komponentu SETextLocalization");
		}
		else {
			
			SELocalizedItem localizedItem = textLocalization.GetLocalizedItem(TextKey);
			
			if(localizedItem != null){
				ApplyText(localizedItem.Text);
				
				// A Size of 0 means keep the size set on the component.
				if(localizedItem.Size != 0){
					ApplySize(localizedItem.Size);
				}
			}
			else {
				// A missing key shows the key in brackets, e.g. "[N/A]" for the default, so it is
				// easy to spot.
				ApplyText("[" + TextKey + "]");
			}
		}
	}
	
	/// <summary>
	/// Aplikuje text na objekt.
	/// </summary>
	/// <param name="text">Text.</param>
	private void ApplyText(string text){

		TextMesh textMesh = gameObject.GetComponent<TextMesh>();
		
		if(textMesh){
			textMesh.text = text;
		}

		GUIText guiText = gameObject.GetComponent<GUIText>();
		
		if(guiText){
			guiText.text = text;
		}
	}

	/// <summary>
	/// Aplikuje size na textu.
	/// </summary>
	/// <param name="size">Size.</param>
	private void ApplySize(float size){

		TextMesh textMesh = gameObject.GetComponent<TextMesh>();
		
		if(textMesh){
			textMesh.characterSize = size;
		}
		
		GUIText guiText = gameObject.GetComponent<GUIText>();
		
		if(guiText){
			// GUIText takes a whole font size, so the fraction is cut off: 12.7 gives 12.
			guiText.fontSize = (int)size;
		}
	}

}
