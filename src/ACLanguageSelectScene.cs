/*
 * Language picker: each of four buttons sets the same code on the SELocale component and on the
 * app's stored settings, then loads the "ResultsWarning" scene.
 */
using System;
using UnityEngine;

public class ACLanguageSelectScene : ACScene
{
  public tk2dSprite bg;
  public SEButton deChBt;
  public SEButton frChBt;
  public SEButton itChBt;
  public SEButton enChBt;
  
  public override void OnStart() {
    deChBt.Clicked += new EventHandler(DeChBtClicked);
    frChBt.Clicked += new EventHandler(FrChBtClicked);
    itChBt.Clicked += new EventHandler(ItChBtClicked);
    enChBt.Clicked += new EventHandler(EnChBtClicked);
  }
  
  public override Bounds GetBackgroundWorldBounds() {
    Bounds bounds = bg.GetUntrimmedBounds();
    Vector3 worldCenter = bg.transform.TransformPoint(bounds.center);
    return new Bounds(worldCenter, bounds.size);
  }
  
  private void DeChBtClicked(object sender, EventArgs e) {
    // The locale and the settings language are set together so both hold the same code.
    SEApplication.GetAppComponent<SELocale>().ApplicationLocale = "de";
    ACApplication.AppData.Settings.Language = "de";
    ACApplication.AppSceneDirector.LoadScene("ResultsWarning");
  }
  
  private void FrChBtClicked(object sender, EventArgs e) {
    SEApplication.GetAppComponent<SELocale>().ApplicationLocale = "fr";
    ACApplication.AppData.Settings.Language = "fr";
    ACApplication.AppSceneDirector.LoadScene("ResultsWarning");
  }
  
  private void ItChBtClicked(object sender, EventArgs e) {
    SEApplication.GetAppComponent<SELocale>().ApplicationLocale = "it";
    ACApplication.AppData.Settings.Language = "it";
    ACApplication.AppSceneDirector.LoadScene("ResultsWarning");
  }
  
  private void EnChBtClicked(object sender, EventArgs e) {
    SEApplication.GetAppComponent<SELocale>().ApplicationLocale = "en";
    ACApplication.AppData.Settings.Language = "en";
    ACApplication.AppSceneDirector.LoadScene("ResultsWarning");
  }
}
