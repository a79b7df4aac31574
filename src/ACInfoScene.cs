/*
 * Info screen: it wires a close button, three buttons that open localized URLs and an analytics
 * toggle, and fills the About scroll list. The toggle's checkmark sprite is read from the
 * GoogleAnalyticsEnabled preference when the scene starts and again after each click.
 */
using System;
using UnityEngine;

public class ACInfoScene : ACScene
{
	public tk2dSprite BackgroundSprite;
	public SEButton CloseButton;
	public SEButton LorriroLinkButton;
	public SEButton GalmeBexButton;
	public SEButton SYROFENButton;
  public ACAboutScrollComp aboutScrollComp;
  
  public SEButton gaButton;
  public SpriteRenderer gaCheck;
  public Sprite notSelSprite;
  public Sprite selSprite;
  
  public override void OnStart() {
    CloseButton.Clicked += new EventHandler(CloseButtonClicked);
    LorriroLinkButton.Clicked += new EventHandler(LorriroLinkButtonClicked);
    GalmeBexButton.Clicked += new EventHandler(GalmeBexButtonClicked);
    SYROFENButton.Clicked += new EventHandler(SYROFENButtonClicked);
    gaButton.Clicked += new EventHandler(GAButtonClicked);
    aboutScrollComp.Initialize();

    InitGACheck();
  }
  
  public override Bounds GetBackgroundWorldBounds() {
    Bounds bounds = BackgroundSprite.GetUntrimmedBounds();
    Vector3 worldCenter = BackgroundSprite.transform.TransformPoint(bounds.center);
    return new Bounds(worldCenter, bounds.size);
  }
  
  private void CloseButtonClicked(object sender, EventArgs e) {
    // Returns to whichever scene was shown before, not to a fixed one.
    ACApplication.AppSceneDirector.LoadPrevScene();
  }
  
  private void LorriroLinkButtonClicked(object sender, EventArgs e) {
    SELocalizedItem item = SEApplication.GetAppComponent<SETextLocalization>().GetLocalizedItem("Info.LorriroLogoUrl");
    // Nothing opens when the localized URL entry is missing.
    if (item != null) {
      Application.OpenURL(item.Text);
    }
  }
  
  private void GalmeBexButtonClicked(object sender, EventArgs e) {
    SELocalizedItem item = SEApplication.GetAppComponent<SETextLocalization>().GetLocalizedItem("Info.GalmeBexUrl");
    if (item != null) {
      Application.OpenURL(item.Text);
    }
  }
  
  private void SYROFENButtonClicked(object sender, EventArgs e) {
    SELocalizedItem item = SEApplication.GetAppComponent<SETextLocalization>().GetLocalizedItem("Info.SYROFENUrl");
    if (item != null) {
      Application.OpenURL(item.Text);
    }
  }
  
  private void GAButtonClicked(object sender, EventArgs e) {
    // An unset preference counts as enabled (1), and any value other than 1 flips to 1. The new
    // value is saved at once, and the checkmark is then redrawn from the stored value.
    int isGoogleAnalyticsEnabled = PlayerPrefs.GetInt("GoogleAnalyticsEnabled", 1);
    if (isGoogleAnalyticsEnabled == 1) {
      isGoogleAnalyticsEnabled = 0;
    } else {
      isGoogleAnalyticsEnabled = 1;
    }
    
    PlayerPrefs.SetInt("GoogleAnalyticsEnabled", isGoogleAnalyticsEnabled);
    PlayerPrefs.Save();
    
    InitGACheck();
  }
  
  private void InitGACheck() {
    int isGoogleAnalyticsEnabled = PlayerPrefs.GetInt("GoogleAnalyticsEnabled", 1);
    
    if (isGoogleAnalyticsEnabled == 1) {
      gaCheck.sprite = selSprite;
    } else {
      gaCheck.sprite = notSelSprite;
    }
  }
}
