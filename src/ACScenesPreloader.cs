/*
 * Creates a set of scenes one at a time before they are needed and tears each down once it has
 * rendered. Initialize fills a stack with four scene names, chosen by whether player settings are
 * complete. PreloadScene builds one scene, and its render callback marks it done. Update then
 * destroys that scene and pops the next one, and raises ScenesPreloadCompleted once the stack is
 * empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ACScenesPreloader : MonoBehaviour
{
    /// <summary>
    /// A stack, so scenes are built in reverse push order: "Bar" is built first and
    /// "LanguageSelect" last.
    /// </summary>
    private Stack<string> preloadedScenesNames;
    private ACScene actualPreloadedScene;
    /// <summary>
    /// Set by the render callback and read by Update; it decides when the current scene's object
    /// may be destroyed.
    /// </summary>
    private bool actualPreloadedSceneRendered;

    public event EventHandler ScenesPreloadCompleted;

    public void Initialize()
    {
        preloadedScenesNames = new Stack<string>();
        if (!ACApplication.AppData.ApplicationData.IsPlayerSettingsCompleted)
        {
            preloadedScenesNames.Push("LanguageSelect");
            preloadedScenesNames.Push("SexSelect");
            preloadedScenesNames.Push("WeightSelect");
            preloadedScenesNames.Push("Bar");
        }
        else
        {
            preloadedScenesNames.Push("Graph");
            preloadedScenesNames.Push("EditDrink");
            preloadedScenesNames.Push("Info");
            preloadedScenesNames.Push("Help");
        }
        actualPreloadedSceneRendered = false;
    }

    /// <summary>
    /// Update would also start the first scene on its own after Initialize, because no scene is
    /// current yet.
    /// </summary>
    public void StartScenesPreload()
    {
        PreloadScene();
    }

    private void PreloadScene()
    {
        actualPreloadedSceneRendered = false;
        // After Initialize the stack holds four names, and Update pops only when the count is
        // above zero, so Pop has a name to return on those paths.
        string preloadedSceneName = preloadedScenesNames.Pop();
        actualPreloadedScene = ACApplication.AppSceneDirector.InitScene(preloadedSceneName);
        actualPreloadedScene.OnStart();
        actualPreloadedScene.OnEnter();
        // The scene is torn down here, but its GameObject is destroyed later, in Update.
        actualPreloadedScene.OnRenderCompleted += delegate (object sender, EventArgs e)
        {
            ACScene scene = sender as ACScene;
            scene.OnExit();
            scene.OnDestroy();
            actualPreloadedSceneRendered = true;
        };
    }

    private void Update()
    {
        // Does nothing until Initialize has created the stack.
        if (preloadedScenesNames == null) { return; }
        // This uses Unity's null check, so a scene destroyed on an earlier frame compares as null
        // and lets the next name be popped.
        if (actualPreloadedScene == null)
        {
            if (preloadedScenesNames.Count > 0)
            {
                PreloadScene();
            }
            else
            {
                if (ScenesPreloadCompleted != null)
                {
                    ScenesPreloadCompleted(this, new EventArgs());
                }
            }
        }
        else if(actualPreloadedSceneRendered)
        {
            Destroy(actualPreloadedScene.gameObject);
        }
    }    
}
