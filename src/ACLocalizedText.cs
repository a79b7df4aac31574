/*
 * When the object wakes, sets the text of the CCText on the same object from the localization
 * entry for TextKey, and scales the object when the entry gives a size.
 */
using UnityEngine;

public class ACLocalizedText : MonoBehaviour
{
    public string TextKey = "N/A";

	private void Awake()
	{
        SETextLocalization textLocalization = SEApplication.GetAppComponent<SETextLocalization>();

        if (textLocalization == null)
        {
            Debug.LogWarning("Nelze nalezt aplikacni komponentu SETextLocalization");
            
            return;
        }

        SELocalizedItem localizedItem = textLocalization.GetLocalizedItem(this.TextKey);
        
        if (localizedItem != null)
        {  
            this.ApplyText(localizedItem.Text);
            if (localizedItem.Size != 0f)
            {
                this.ApplySize(localizedItem.Size);
            }
        }
        else
        {
            // A missing entry shows the key in brackets, for example [N/A] for the default key.
            this.ApplyText("[" + this.TextKey + "]");
		}
    }

    private void ApplyText(string text)
    {
        CCText ccText = gameObject.GetComponent<CCText>();

        if (ccText)
        {
            ccText.Text = text;
        }
    }

    private void ApplySize(float size)
    {
        // Scales x and y by the entry's size and keeps z at 1; a size of zero means none and is
        // skipped above.
        this.transform.localScale = new Vector3(size, size, 1f);
    }
}
