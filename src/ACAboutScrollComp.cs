/*
 * Builds the About scroll list from two localized sections. Hidden prefabs are cloned into titles,
 * body texts and gap spacers, and each text's collider is fitted to its laid-out text. The
 * finished items go to the vertical scroll list in a fixed order: title, gap, text, section gap,
 * title, gap, text. Initialize must run before the list is shown, because nothing else fills it.
 */
using System.Collections.Generic;
using UnityEngine;

public class ACAboutScrollComp : MonoBehaviour
{
  public CCText sectionTitlePrefab;
  public CCText sectionTextPrefab;
  public SEColliderListItem titleGapPrefab;
  public SEColliderListItem sectionsGapPrefab;
  
  public void Initialize() {
    // Assumes the scroll component's content is an SEVerticalScrollList; the cast yields null for
    // any other content type.
    SEScrollComponent scrollComp = GetComponent<SEScrollComponent>();
    SEVerticalScrollList vScrollList = scrollComp.ScrollContent as SEVerticalScrollList;
    // The templates are deactivated so they stay hidden; each clone is reactivated when it is
    // made.
    sectionTitlePrefab.gameObject.SetActive(false);
    sectionTextPrefab.gameObject.SetActive(false);
    titleGapPrefab.gameObject.SetActive(false);
    sectionsGapPrefab.gameObject.SetActive(false);
    
    List<SEListItem> scrollItems = new List<SEListItem>();
    
    scrollItems.Add(InstantiateSectionTitle("Info.AboutAppTitle"));
    scrollItems.Add(InstantiateGap(titleGapPrefab));
    scrollItems.Add(InstantiateSectionText("Info.AboutAppText"));
    
    scrollItems.Add(InstantiateGap(sectionsGapPrefab));
    
    scrollItems.Add(InstantiateSectionTitle("Info.AboutGalmeBexTitle"));
    scrollItems.Add(InstantiateGap(titleGapPrefab));
    scrollItems.Add(InstantiateSectionText("Info.AboutGalmeBexText"));
    
    vScrollList.AddListItems(scrollItems);
    // After all items are added, the scroll is set to minus the list's total height, with 0 as the
    // second argument.
    scrollComp.SetVerticalPosition(-vScrollList.GetBounds().size.y, 0f);
  }
  
  /// <summary>
  /// Fits the text's BoxCollider to its caret bounds. For example, min (-100,-20) and max (100,20)
  /// give size 200x40 centred at (0,0); the existing z centre is kept. The collider on the text
  /// object must be a BoxCollider.
  /// </summary>
  private void SetupBoxCollider(CCText text) {
    BoxCollider boxCollider = text.gameObject.GetComponent<Collider>() as BoxCollider;
    
    Vector3 minBounds = text.CaretMinBounds;
    Vector3 maxBounds = text.CaretMaxBounds;
    
    boxCollider.size = new Vector3(maxBounds.x - minBounds.x, maxBounds.y - minBounds.y, 1f);
    boxCollider.center = new Vector3(minBounds.x + boxCollider.size.x / 2, minBounds.y + boxCollider.size.y / 2, boxCollider.center.z);
  }
  
  private SEColliderListItem InstantiateSectionTitle(string textKey) {
    // Text is assigned before SetupBoxCollider, so the collider matches the final localized
    // string.
    CCText titleText = Instantiate(sectionTitlePrefab);
    titleText.gameObject.SetActive(true);
    titleText.Text = GetLocalizedText(textKey);
    SetupBoxCollider(titleText);
    return titleText.GetComponent<SEColliderListItem>();
  }

  private SEColliderListItem InstantiateSectionText(string textKey) {
    CCText sectionText = Instantiate(sectionTextPrefab);
    sectionText.gameObject.SetActive(true);
    sectionText.Text = GetLocalizedText(textKey);
    SetupBoxCollider(sectionText);
    return sectionText.GetComponent<SEColliderListItem>();
  }
  
  private SEColliderListItem InstantiateGap(SEColliderListItem gapPrefab) {
    SEColliderListItem gap = Instantiate(gapPrefab);
    gap.gameObject.SetActive(true);
    return gap;
  }

  /// <summary>
  /// A key with no localized entry is shown in brackets, for example "[Info.AboutAppTitle]", rather
  /// than as an empty text.
  /// </summary>
  private string GetLocalizedText(string textKey) {
	  SELocalizedItem item = SEApplication.GetAppComponent<SETextLocalization>().GetLocalizedItem(textKey);
	  if (item == null) {
		  return "[" + textKey + "]";
	  }
	  return item.Text;
  }

}
