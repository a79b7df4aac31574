/*
 * Drives navigation between the app's screens as a fixed table of allowed moves. LoadScene matches
 * the requested scene name against the current one, and each permitted pair calls a private
 * routine that builds a transition animation and hands off to GoToScene. GoToScene instantiates
 * the resolution-specific prefab, asks the SEScenesDirector to replace the current scene with it,
 * then shifts the current name into the previous one. These two name fields are the only
 * navigation state, so LoadPrevScene works by replaying LoadScene with the stored previous name.
 * Unused assets are unloaded after each replacement ends.
 */
using UnityEngine;

public class ACAppSceneDirector : SEAppComponent, SEIAppSceneDirector
{
    /// <summary>
    /// These names serve as prefab name stems and as analytics screen ids, because LoadScene logs
    /// whatever name it receives.
    /// </summary>
    public const string LoadingAppSceneName = "LoadingApp";
    public const string LanguageSelectSceneName = "LanguageSelect";
    public const string ResultsWarningSceneName = "ResultsWarning";
    public const string SexSelectSceneName = "SexSelect";
    public const string WeightSelectSceneName = "WeightSelect";
    public const string BarSceneName = "Bar";
    public const string GraphSceneName = "Graph";
    public const string EditDrinkSceneName = "EditDrink";
    public const string InfoSceneName = "Info";
    public const string HelpSceneName = "Help";

    /// <summary>
    /// Performs the actual swap and animation of scene objects; its ReplaceSceneEnded event is
    /// subscribed once, in the constructor.
    /// </summary>
    private SEScenesDirector scenesDirector;
    /// <summary>
    /// Null until the first scene is shown; LoadScene treats null as the app's starting point.
    /// </summary>
    private string actualSceneName;
    /// <summary>
    /// The scene that was current before the last GoToScene; it stays null until two scenes have
    /// been shown.
    /// </summary>
    private string prevSceneName;

    public ACAppSceneDirector()
    {
        // The scenes director is constructed with a new GameObject named scenesDirectorStage.
        GameObject scenesDirectorObj = new GameObject("scenesDirectorStage");
        this.scenesDirector = new SEScenesDirector(scenesDirectorObj);
        this.scenesDirector.ReplaceSceneEnded += this.ReplaceSceneEnded;
        this.actualSceneName = null;
        this.prevSceneName = null;
    }

    /// <summary>
    /// The requested name is logged before any check, so a request matching no allowed pair still
    /// counts as a screen view but changes nothing. For example, asking for Graph while Help is
    /// current matches no branch and is ignored. Pairs are tested in order, and at most one branch
    /// runs.
    /// </summary>
    public void LoadScene(string sceneName)
    {
        ACAnalytics.AnalyticsLogScreen(sceneName);

        if (sceneName == LoadingAppSceneName && this.actualSceneName == null)
        {
            this.GoToLoadingApp();

        }
        else if (sceneName == LanguageSelectSceneName && this.actualSceneName == LoadingAppSceneName)
        {
            this.GoToLanguageSelectFromLoadingApp();

        }
        else if (sceneName == BarSceneName && this.actualSceneName == LoadingAppSceneName)
        {
            this.GoToBarFromLoadingApp();

        }
        else if (sceneName == LanguageSelectSceneName && this.actualSceneName == null)
        {
            // With no scene shown yet, Language select is entered the same way as from the loading
            // screen, with no animation.
            this.GoToLanguageSelectFromLoadingApp();

        }
        else if (sceneName == LanguageSelectSceneName && this.actualSceneName == BarSceneName)
        {
            this.GoToLanguageSelectFromBar();

        }
        else if (sceneName == ResultsWarningSceneName && this.actualSceneName == LanguageSelectSceneName)
        {
            this.GoToResultsWarningFromLanguageSelect();

        }
        else if (sceneName == SexSelectSceneName && this.actualSceneName == ResultsWarningSceneName)
        {
            this.GoToSexSelectFromResultsWarning();

        }
        else if (sceneName == WeightSelectSceneName && this.actualSceneName == SexSelectSceneName)
        {
            this.GoToWeightSelectFromSexSelect();

        }
        else if (sceneName == BarSceneName && this.actualSceneName == null)
        {
            // With no scene shown yet, Bar is entered as if from the loading screen, with no
            // animation.
            this.GoToBarFromLoadingApp();

        }
        else if (sceneName == BarSceneName && this.actualSceneName == WeightSelectSceneName)
        {
            this.GoToBarFromWeightSelect();

        }
        else if (sceneName == BarSceneName && this.actualSceneName == GraphSceneName)
        {
            this.GoToBarFromGraph();

        }
        else if (sceneName == BarSceneName && this.actualSceneName == EditDrinkSceneName)
        {
            this.GoToBarFromEditDrink();

        }
        else if (sceneName == BarSceneName && this.actualSceneName == InfoSceneName)
        {
            this.GoToBarFromInfo();

        }
        else if (sceneName == BarSceneName && this.actualSceneName == HelpSceneName)
        {
            this.GoToBarFromHelp();

        }
        else if (sceneName == GraphSceneName && this.actualSceneName == BarSceneName)
        {
            this.GoToGraphFromBar();

        }
        else if (sceneName == GraphSceneName && this.actualSceneName == InfoSceneName)
        {
            this.GoToGraphFromInfo();

        }
        else if (sceneName == EditDrinkSceneName && this.actualSceneName == BarSceneName)
        {
            this.GoToEditDrinkFromBar();

        }
        else if (sceneName == InfoSceneName && this.actualSceneName == BarSceneName)
        {
            this.GoToInfoFromBar();

        }
        else if (sceneName == InfoSceneName && this.actualSceneName == GraphSceneName)
        {
            this.GoToInfoFromGraph();

        }
        else if (sceneName == HelpSceneName && this.actualSceneName == BarSceneName)
        {
            this.GoToHelpFromBar();

        }
    }

    /// <summary>
    /// Going back is an ordinary move through LoadScene, so it only works when the reverse pair is
    /// in the table, and it updates prevSceneName as well. After Bar then Graph, going back shows
    /// Bar and makes Graph the previous scene, so a second call returns to Graph.
    /// </summary>
    public void LoadPrevScene()
    {
        if (this.prevSceneName != null)
        {
            this.LoadScene(this.prevSceneName);
        }
        else
        {
            Debug.LogWarning("Neexistuje predchozi scena.");
        }
    }

    /// <summary>
    /// The replacement starts before the names shift, so prevSceneName ends up holding the scene
    /// being left. This method is public and does not consult the allowed-move table, so callers
    /// can show any scene with any animation.
    /// </summary>
    public void GoToScene(string sceneName, SEScenesAnim sceneAnim)
    {
        SEScene actualScene = InitScene(sceneName);

        this.scenesDirector.ReplaceScene(actualScene, sceneAnim);

        this.prevSceneName = this.actualSceneName;
        this.actualSceneName = sceneName;
    }

    private void GoToLoadingApp()
    {
        // The loading screen is the first scene and appears with no animation.
        SEScenesAnimNone sceneAnim = new SEScenesAnimNone();

        this.GoToScene(LoadingAppSceneName, sceneAnim);
    }

    /// <summary>
    /// Language select follows the loading screen directly, with no animation.
    /// </summary>
    private void GoToLanguageSelectFromLoadingApp()
    {
        SEScenesAnimNone sceneAnim = new SEScenesAnimNone();

        this.GoToScene(LanguageSelectSceneName, sceneAnim);
    }

    private void GoToLanguageSelectFromBar()
    {
        // All shift transitions share 0.9 seconds and easeInOutExpo; only the direction and the
        // layering flag vary. Moves back to Bar mirror the direction used to leave it: for
        // example, Graph is entered Left and Bar returns Right.
        SEScenesAnimShift sceneAnim = new SEScenesAnimShift();
        sceneAnim.Time = 0.9f;
        sceneAnim.ShiftDirection = SEScenesAnimShift.ShiftDirectionType.Right;
        sceneAnim.Ease = iTween.EaseType.easeInOutExpo;

        this.GoToScene(LanguageSelectSceneName, sceneAnim);
    }

    private void GoToResultsWarningFromLanguageSelect()
    {
        SEScenesAnimShift sceneAnim = new SEScenesAnimShift();
        sceneAnim.Time = 0.9f;
        sceneAnim.ShiftDirection = SEScenesAnimShift.ShiftDirectionType.Left;
        sceneAnim.Ease = iTween.EaseType.easeInOutExpo;

        this.GoToScene(ResultsWarningSceneName, sceneAnim);
    }

    private void GoToSexSelectFromResultsWarning()
    {
        SEScenesAnimShift sceneAnim = new SEScenesAnimShift();
        sceneAnim.Time = 0.9f;
        sceneAnim.ShiftDirection = SEScenesAnimShift.ShiftDirectionType.Left;
        sceneAnim.Ease = iTween.EaseType.easeInOutExpo;

        this.GoToScene(SexSelectSceneName, sceneAnim);
    }

    private void GoToWeightSelectFromSexSelect()
    {
        SEScenesAnimShift sceneAnim = new SEScenesAnimShift();
        sceneAnim.Time = 0.9f;
        sceneAnim.ShiftDirection = SEScenesAnimShift.ShiftDirectionType.Left;
        sceneAnim.Ease = iTween.EaseType.easeInOutExpo;
        // The layering flag is set to false here, as it also is for the moves to Bar from Graph,
        // to EditDrink and to Info.
        sceneAnim.IsNewSceneInFront = false;

        this.GoToScene(WeightSelectSceneName, sceneAnim);
    }

    private void GoToBarFromLoadingApp()
    {
        SEScenesAnimNone sceneAnim = new SEScenesAnimNone();

        this.GoToScene(BarSceneName, sceneAnim);
    }

    private void GoToBarFromWeightSelect()
    {
        SEScenesAnimShift sceneAnim = new SEScenesAnimShift();
        sceneAnim.Time = 0.9f;
        sceneAnim.ShiftDirection = SEScenesAnimShift.ShiftDirectionType.Left;
        sceneAnim.Ease = iTween.EaseType.easeInOutExpo;

        this.GoToScene(BarSceneName, sceneAnim);
    }

    private void GoToBarFromGraph()
    {
        SEScenesAnimShift sceneAnim = new SEScenesAnimShift();
        sceneAnim.Time = 0.9f;
        sceneAnim.ShiftDirection = SEScenesAnimShift.ShiftDirectionType.Right;
        sceneAnim.Ease = iTween.EaseType.easeInOutExpo;
        sceneAnim.IsNewSceneInFront = false;

        this.GoToScene(BarSceneName, sceneAnim);
    }

    private void GoToBarFromEditDrink()
    {
        SEScenesAnimShift sceneAnim = new SEScenesAnimShift();
        sceneAnim.Time = 0.9f;
        // EditDrink and Info are entered Down from Bar, so the return to Bar goes Up.
        sceneAnim.ShiftDirection = SEScenesAnimShift.ShiftDirectionType.Up;
        sceneAnim.Ease = iTween.EaseType.easeInOutExpo;

        this.GoToScene(BarSceneName, sceneAnim);
    }

    private void GoToBarFromInfo()
    {
        SEScenesAnimShift sceneAnim = new SEScenesAnimShift();
        sceneAnim.Time = 0.9f;
        sceneAnim.ShiftDirection = SEScenesAnimShift.ShiftDirectionType.Up;
        sceneAnim.Ease = iTween.EaseType.easeInOutExpo;

        this.GoToScene(BarSceneName, sceneAnim);
    }

    private void GoToBarFromHelp()
    {
        SEScenesAnimShift sceneAnim = new SEScenesAnimShift();
        sceneAnim.Time = 0.9f;
        // Help is entered Up from Bar, so the return to Bar goes Down.
        sceneAnim.ShiftDirection = SEScenesAnimShift.ShiftDirectionType.Down;
        sceneAnim.Ease = iTween.EaseType.easeInOutExpo;

        this.GoToScene(BarSceneName, sceneAnim);
    }

    private void GoToGraphFromBar()
    {
        SEScenesAnimShift sceneAnim = new SEScenesAnimShift();
        sceneAnim.Time = 0.9f;
        sceneAnim.ShiftDirection = SEScenesAnimShift.ShiftDirectionType.Left;
        sceneAnim.Ease = iTween.EaseType.easeInOutExpo;

        this.GoToScene(GraphSceneName, sceneAnim);
    }

    private void GoToGraphFromInfo()
    {
        SEScenesAnimShift sceneAnim = new SEScenesAnimShift();
        sceneAnim.Time = 0.9f;
        // Up from Info mirrors the Down used to enter Info.
        sceneAnim.ShiftDirection = SEScenesAnimShift.ShiftDirectionType.Up;
        sceneAnim.Ease = iTween.EaseType.easeInOutExpo;

        this.GoToScene(GraphSceneName, sceneAnim);
    }

    private void GoToEditDrinkFromBar()
    {
        SEScenesAnimShift sceneAnim = new SEScenesAnimShift();
        sceneAnim.Time = 0.9f;
        sceneAnim.ShiftDirection = SEScenesAnimShift.ShiftDirectionType.Down;
        sceneAnim.Ease = iTween.EaseType.easeInOutExpo;
        sceneAnim.IsNewSceneInFront = false;

        this.GoToScene(EditDrinkSceneName, sceneAnim);
    }

    private void GoToInfoFromBar()
    {
        SEScenesAnimShift sceneAnim = new SEScenesAnimShift();
        sceneAnim.Time = 0.9f;
        sceneAnim.ShiftDirection = SEScenesAnimShift.ShiftDirectionType.Down;
        sceneAnim.Ease = iTween.EaseType.easeInOutExpo;
        sceneAnim.IsNewSceneInFront = false;

        this.GoToScene(InfoSceneName, sceneAnim);
    }

    private void GoToInfoFromGraph()
    {
        SEScenesAnimShift sceneAnim = new SEScenesAnimShift();
        sceneAnim.Time = 0.9f;
        sceneAnim.ShiftDirection = SEScenesAnimShift.ShiftDirectionType.Down;
        sceneAnim.Ease = iTween.EaseType.easeInOutExpo;
        sceneAnim.IsNewSceneInFront = false;

        this.GoToScene(InfoSceneName, sceneAnim);
    }

    private void GoToHelpFromBar()
    {
        SEScenesAnimShift sceneAnim = new SEScenesAnimShift();
        sceneAnim.Time = 0.9f;
        sceneAnim.ShiftDirection = SEScenesAnimShift.ShiftDirectionType.Up;
        sceneAnim.Ease = iTween.EaseType.easeInOutExpo;

        this.GoToScene(HelpSceneName, sceneAnim);
    }

    private void ReplaceSceneEnded(object newScene, SEScenesDirector.ChangeSceneEndedEventArgs eventArgs)
    {
        // Runs when a replacement finishes and asks Unity to free loaded assets that nothing
        // references any more.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Builds the Resources path from the current resolution profile number. For example, profile 2
    /// and Bar give Scenes/Scenes_2/BarScene.
    /// </summary>
    private string GetScenePrefabPath(string sceneName)
    {
        int resProfile = SEApplication.GetAppComponent<SEResolution2D>().GetCurrentResolution();
        return "Scenes/Scenes_" + resProfile + "/" + sceneName + "Scene";
    }

    /// <summary>
    /// Loads and instantiates the prefab, then returns its root's ACScene component, which is null
    /// if the root has no ACScene.
    /// </summary>
    public ACScene InitScene(string sceneName)
    {
        string scenePrefabPath = GetScenePrefabPath(sceneName);
        GameObject sceneObj = UnityEngine.GameObject.Instantiate(UnityEngine.Resources.Load(scenePrefabPath)) as GameObject;

        return sceneObj.GetComponent<ACScene>();
    }
}
