/*
 * Startup scene that covers its background with a collider, preloads the other scenes, and on
 * completion goes to language selection if player settings are incomplete, otherwise to "Bar".
 */
using System;
using UnityEngine;

public class ACLoadingAppScene : ACScene
{
  public tk2dSprite bg;
  public ACScenesPreloader scenesPreloader;
  
  public override void OnStart() {
    BoxCollider boxCollider = gameObject.AddComponent<BoxCollider>();
    // BoxCollider centre is local, so the world centre of the background is converted into this
    // transform's space.
    boxCollider.center = transform.InverseTransformPoint(GetBackgroundWorldBounds().center);
    boxCollider.size = GetBackgroundWorldBounds().size;
    scenesPreloader.Initialize();
    // Subscribed before StartScenesPreload, so a completion raised during that call is still
    // handled.
    scenesPreloader.ScenesPreloadCompleted += new EventHandler(ScenesPreloadCompleted);
    scenesPreloader.StartScenesPreload();
  }
  
  public override Bounds GetBackgroundWorldBounds() {
    Bounds bounds = bg.GetUntrimmedBounds();
    Vector3 worldCenter = bg.transform.TransformPoint(bounds.center);
    return new Bounds(worldCenter, bounds.size);
  }
  
  private void ScenesPreloadCompleted(object sender, EventArgs e) {
    LoadNextScene();
  }

  private void LoadNextScene() {
    if (!ACApplication.AppData.ApplicationData.IsPlayerSettingsCompleted) {
      ACApplication.AppSceneDirector.LoadScene("LanguageSelect");
    } else {
      ACApplication.AppSceneDirector.LoadScene("Bar");
    }
  }
}
