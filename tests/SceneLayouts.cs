/*
 * Builds, in code, the scene roots and dialog templates the app loads by path, each holding the
 * scripts, sprites, buttons, colliders and scroll areas its scene code reaches for. AddAll runs
 * one builder per scene. Each builder makes a registered root, fills it through small helpers, and
 * wires the scene component's fields to the objects it made. Positions are in root-local units on
 * the 640 by 960 screen, with y growing upward.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The part the editor's prefabs play: for each scene only the objects its script's fields and
/// GetComponent calls need, with blank sprites, handed to Resources where ACAppSceneDirector looks.
/// Backgrounds cover the 640x960 screen; buttons sit in front (z -6) of the scroll areas (z 0, colliders 10 deep).
/// Templates stand at z 0 where the code keeps a copy's local position on reparenting.
/// </summary>
public static class SceneLayouts
{
	/// <summary>
	/// Prefix of every scene path; Root appends the name and "Scene", so the Bar layout is
	/// registered as Scenes/Scenes_1/BarScene.
	/// </summary>
	public const string Path = "Scenes/Scenes_1/";

	/// <summary>
	/// Each call builds a full new set of objects and registrations; the Bar builder also registers
	/// the two dialog templates under Prefabs/.
	/// </summary>
	public static void AddAll()
	{
		LoadingApp();
		LanguageSelect();
		ResultsWarning();
		SexSelect();
		WeightSelect();
		Bar();
		EditDrink();
		Graph();
		Info();
		Help();
	}

	/// <summary>
	/// The root is registered under the scene's path and named after it ("Info" becomes the object
	/// InfoScene). The scene component of type T is handed back through the out parameter for the
	/// builder to wire.
	/// </summary>
	private static GameObject Root<T>(string name, out T scene) where T : ACScene
	{
		GameObject root = new GameObject(name + "Scene");
		EngineHost.AddPrefab(Path + name + "Scene", root);
		scene = root.AddComponent<T>();
		return root;
	}

	/// <summary>
	/// Dialog templates are registered under Prefabs/ and get no scene component.
	/// </summary>
	private static GameObject Prefab(string name)
	{
		GameObject root = new GameObject(name);
		EngineHost.AddPrefab("Prefabs/" + name, root);
		return root;
	}

	/// <summary>
	/// The parent is set before localPosition, so the given position ends up relative to the
	/// parent, whatever world position the new object had.
	/// </summary>
	public static GameObject Child(GameObject parent, string name, Vector3 localPosition)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.localPosition = localPosition;
		return child;
	}

	/// <summary>
	/// The definition carries only a name and bounds of width by height centred on the sprite's
	/// origin; it has no texture.
	/// </summary>
	private static tk2dSprite Sprite(GameObject parent, string name, Vector3 localPosition, float width, float height)
	{
		tk2dSprite sprite = Child(parent, name, localPosition).AddComponent<tk2dSprite>();
		tk2dSpriteDefinition definition = new tk2dSpriteDefinition();
		definition.name = name;
		definition.bounds = new Bounds(Vector3.zero, new Vector3(width, height, 0f));
		sprite.Collection.spriteDefinitions.Add(definition);
		return sprite;
	}

	/// <summary>
	/// Centred at (320, 480) and 640 by 960, the background covers the root from 0 to 640 across
	/// and 0 to 960 up.
	/// </summary>
	private static tk2dSprite Background(GameObject root)
	{
		return Sprite(root, "bg", new Vector3(320f, 480f, 0f), 640f, 960f);
	}

	private static BoxCollider Box(GameObject go, Vector3 size, Vector3 center)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.center = center;
		return box;
	}

	/// <summary>
	/// The 100 by 60 collider is centred on the button, so a button at (160, 600) spans x 110 to
	/// 210 and y 570 to 630.
	/// </summary>
	public static SEButton Button(GameObject parent, string name, float x, float y)
	{
		GameObject go = Child(parent, name, new Vector3(x, y, -6f));
		Box(go, new Vector3(100f, 60f, 1f), Vector3.zero);
		go.AddComponent<SETouchable>();
		return go.AddComponent<SEButton>();
	}

	private static CCText Text(GameObject parent, string name, Vector3 localPosition)
	{
		return Child(parent, name, localPosition).AddComponent<CCText>();
	}

	/// <summary>
	/// The flag turns on exactly one scrolling direction; ContentClass is passed as a type name
	/// string, for example SEHorizontalScrollList for the Bar's drinks.
	/// </summary>
	private static SEScrollComponent Scroll(GameObject go, string contentClass, float width, float height, bool horizontal)
	{
		SEScrollComponent scroll = go.AddComponent<SEScrollComponent>();
		scroll.ContentClass = contentClass;
		scroll.Width = width;
		scroll.Height = height;
		scroll.HorizontalScrolling = horizontal;
		scroll.VerticalScrolling = !horizontal;
		return scroll;
	}

	private static void LoadingApp()
	{
		ACLoadingAppScene scene;
		GameObject root = Root("LoadingApp", out scene);
		scene.bg = Background(root);
		scene.scenesPreloader = Child(root, "preloader", Vector3.zero).AddComponent<ACScenesPreloader>();
	}

	private static void LanguageSelect()
	{
		ACLanguageSelectScene scene;
		GameObject root = Root("LanguageSelect", out scene);
		scene.bg = Background(root);
		// The four language buttons form a two by two grid, with columns at x 160 and 480 and rows
		// at y 600 and 400; SceneChangeTests taps the one at (480, 400).
		scene.deChBt = Button(root, "de", 160f, 600f);
		scene.frChBt = Button(root, "fr", 480f, 600f);
		scene.itChBt = Button(root, "it", 160f, 400f);
		scene.enChBt = Button(root, "en", 480f, 400f);
	}

	private static void ResultsWarning()
	{
		ACResultsWarningScene scene;
		GameObject root = Root("ResultsWarning", out scene);
		scene.bg = Background(root);
		scene.confirmBt = Button(root, "confirm", 320f, 100f);
	}

	private static void SexSelect()
	{
		ACSexSelectScene scene;
		GameObject root = Root("SexSelect", out scene);
		scene.bg = Background(root);
		scene.femaleBt = Button(root, "female", 160f, 480f);
		scene.maleBt = Button(root, "male", 480f, 480f);
	}

	/// <summary>
	/// Weight items are 80 wide (two digits) or 100 wide (three digits), in a 640 wide picker at
	/// y 400 to 500.
	/// </summary>
	private static void WeightSelect()
	{
		ACWeightSelectScene scene;
		GameObject root = Root("WeightSelect", out scene);
		scene.bg = Background(root);
		scene.barBt = Button(root, "bar", 320f, 100f);
		GameObject picker = Child(root, "weightScroll", new Vector3(0f, 400f, 0f));
		ACWeightScrollComp comp = picker.AddComponent<ACWeightScrollComp>();
		scene.weightScrollComp = comp;
		comp.weightScrollComp = Scroll(picker, "SEHorizontalSelectiveScrollList", 640f, 100f, true);
		comp.twoDigitsItem = WeightItem(picker, "twoDigits", 80f);
		comp.threeDigitsItem = WeightItem(picker, "threeDigits", 100f);
		// The range 40 to 150 holds both two-digit (40 to 99) and three-digit (100 to 150)
		// weights, matching the two item templates above.
		comp.minWeight = 40;
		comp.maxWeight = 150;
	}

	private static ACWeightScrollCompItem WeightItem(GameObject parent, string name, float width)
	{
		GameObject go = Child(parent, name, Vector3.zero);
		// The box is centred at half the width and 50 up, so it covers the item from its origin
		// rightward and upward: 0 to 80 by 0 to 100 for the two-digit item.
		Box(go, new Vector3(width, 100f, 1f), new Vector3(width / 2f, 50f, 0f));
		ACWeightScrollCompItem item = go.AddComponent<ACWeightScrollCompItem>();
		item.weightLabel = Text(go, "label", Vector3.zero);
		return item;
	}

	/// <summary>
	/// Bar of drinks at y 650 to 850, receipt at y 150 to 450 with its hours 300 high, buttons at the
	/// bottom and top rows.
	/// </summary>
	private static void Bar()
	{
		ACBarScene scene;
		GameObject root = Root("Bar", out scene);
		scene.bg = Background(root);
		// With their 60-unit height, bottom-row buttons at y 60 span 30 to 90 and top-row buttons
		// at y 910 span 880 to 940, inside the screen.
		scene.restartBt = Button(root, "restart", 80f, 60f);
		scene.calculateBt = Button(root, "calculate", 320f, 60f);
		scene.HelpButton = Button(root, "help", 560f, 60f);
		scene.LogoButton = Button(root, "logo", 80f, 910f);
		scene.MascotButton = Button(root, "mascot", 560f, 910f);
		// Building the dialog templates here both registers them under Prefabs/ and stores them on
		// the scene.
		scene.noDrinkDialogPrefab = NoDrinksDialog();
		scene.restartDialogPrefab = RestartDialog();

		GameObject bar = Child(root, "bar", new Vector3(0f, 650f, 0f));
		Scroll(bar, "SEHorizontalScrollList", 640f, 200f, true);
		scene.barComp = bar.AddComponent<ACBarComp>();
		GameObject drink = Child(bar, "drink", Vector3.zero);
		// The drink box, 100 by 200 centred at (0, 100), puts the drink's origin at its bottom
		// middle. It spans x -50 to 50 and y 0 to 200, filling the bar's 200-unit height, and the
		// 80 by 160 image is centred in it.
		Box(drink, new Vector3(100f, 200f, 1f), new Vector3(0f, 100f, 0f));
		drink.AddComponent<SETouchable>();
		scene.barComp.drinkPrefab = drink.AddComponent<ACBarCompDrink>();
		scene.barComp.drinkPrefab.drinkImage = Sprite(drink, "image", new Vector3(0f, 100f, 0f), 80f, 160f);
		GameObject label = Child(drink, "label", Vector3.zero);
		ACBarCompDrinkLabel drinkLabel = label.AddComponent<ACBarCompDrinkLabel>();
		// The normal and edited-look backgrounds and texts lie on top of each other at the label's
		// origin.
		drinkLabel.bg = Sprite(label, "labelBg", Vector3.zero, 100f, 30f);
		drinkLabel.text = Text(label, "text", Vector3.zero);
		drinkLabel.bgEditedLook = Sprite(label, "labelBgEdited", Vector3.zero, 100f, 30f);
		drinkLabel.textEditedLook = Text(label, "textEdited", Vector3.zero);
		scene.barComp.drinkPrefab.drinkLabel = drinkLabel;
		GameObject pulledOut = Child(bar, "pulledOutDrink", Vector3.zero);
		// Unlike the drink in the bar, the pulled-out drink's collider is a trigger and the object
		// is draggable.
		Box(pulledOut, new Vector3(40f, 60f, 1f), Vector3.zero).isTrigger = true;
		pulledOut.AddComponent<SETouchable>();
		pulledOut.AddComponent<SEDraggable>();
		scene.barComp.pulledOutDrinkPrefab = pulledOut.AddComponent<ACBarCompPulledOutDrink>();
		scene.barComp.pulledOutDrinkPrefab.drinkImage = Sprite(pulledOut, "image", Vector3.zero, 40f, 60f);

		GameObject receipt = Child(root, "receipt", new Vector3(0f, 150f, 0f));
		// The receipt's collider covers it from x 0 to 640 and y 0 to 300; each receipt drink's
		// touchable is pointed at this collider below.
		BoxCollider receiptCollider = Box(receipt, new Vector3(640f, 300f, 10f), new Vector3(320f, 150f, 0f));
		Scroll(receipt, "SEHorizontalScrollList", 640f, 300f, true);
		scene.receiptComp = receipt.AddComponent<ACReceiptComp>();
		GameObject section = Child(receipt, "section", Vector3.zero);
		// A section is 80 wide and as tall as the receipt, with its origin at the bottom-left; its
		// label sits at its bottom middle, 20 up.
		Box(section, new Vector3(80f, 300f, 1f), new Vector3(40f, 150f, 0f));
		ACReceiptCompSection sectionComp = section.AddComponent<ACReceiptCompSection>();
		sectionComp.daySeparator = Sprite(section, "daySeparator", Vector3.zero, 4f, 300f);
		sectionComp.label = Child(section, "label", new Vector3(40f, 20f, 0f)).AddComponent<ACReceiptCompSectionLabel>();
		sectionComp.label.startTimeText = Text(sectionComp.label.gameObject, "startTime", Vector3.zero);
		// The drinks holder sits 100 up and 1 unit towards negative z from the section.
		GameObject drinks = Child(section, "drinks", new Vector3(0f, 100f, -1f));
		sectionComp.drinks = drinks.AddComponent<ACReceiptCompSectionDrinks>();
		GameObject receiptDrink = Child(drinks, "drink", Vector3.zero);
		Box(receiptDrink, new Vector3(40f, 60f, 1f), new Vector3(20f, 30f, 0f));
		receiptDrink.AddComponent<SETouchable>().ScrollCollider = receiptCollider;
		sectionComp.drinks.drinkPrefab = receiptDrink.AddComponent<ACReceiptCompDrink>();
		sectionComp.drinks.drinkPrefab.drinkImage = Sprite(receiptDrink, "image", Vector3.zero, 40f, 60f);
		GameObject silhouette = Child(drinks, "silhouette", Vector3.zero);
		Box(silhouette, new Vector3(40f, 60f, 1f), new Vector3(20f, 30f, 0f));
		sectionComp.drinks.drinkSilhouettePrefab = silhouette.AddComponent<ACReceiptCompDrinkSilhouette>();
		scene.receiptComp.sectionPrefab = sectionComp;
		GameObject receiptPulledOut = Child(receipt, "pulledOutDrink", Vector3.zero);
		Box(receiptPulledOut, new Vector3(40f, 60f, 1f), Vector3.zero).isTrigger = true;
		receiptPulledOut.AddComponent<SETouchable>();
		receiptPulledOut.AddComponent<SEDraggable>();
		scene.receiptComp.pulledOutDrinkPrefab = receiptPulledOut.AddComponent<ACReceiptCompPulledOutDrink>();
		scene.receiptComp.pulledOutDrinkPrefab.drinkImage = Sprite(receiptPulledOut, "image", Vector3.zero, 40f, 60f);
	}

	private static ACNoDrinksDialog NoDrinksDialog()
	{
		GameObject root = Prefab("NoDrinksDialog");
		// Both dialog roots are placed by world position at the screen centre.
		root.transform.position = new Vector3(320f, 480f, 0f);
		ACNoDrinksDialog dialog = root.AddComponent<ACNoDrinksDialog>();
		// The 400 by 300 background spans x 120 to 520 and y 330 to 630 around that centre; the ok
		// button lands 100 below it, at y 380.
		dialog.bg = Sprite(root, "bg", Vector3.zero, 400f, 300f);
		dialog.okBt = Button(root, "ok", 0f, -100f);
		return dialog;
	}

	private static ACRestartDialog RestartDialog()
	{
		GameObject root = Prefab("RestartDialog");
		root.transform.position = new Vector3(320f, 480f, 0f);
		ACRestartDialog dialog = root.AddComponent<ACRestartDialog>();
		dialog.bg = Sprite(root, "bg", Vector3.zero, 400f, 300f);
		// Ok and cancel sit 100 either side of the centre, at x 220 and 420.
		dialog.okBt = Button(root, "ok", -100f, -100f);
		dialog.cancelBt = Button(root, "cancel", 100f, -100f);
		return dialog;
	}

	/// <summary>
	/// Strength picker at x 100 to 250 and glass picker at x 390 to 540, both y 300 to 700, items 50
	/// high.
	/// </summary>
	private static void EditDrink()
	{
		ACEditDrinkScene scene;
		GameObject root = Root("EditDrink", out scene);
		scene.bg = Background(root);
		scene.defaultBt = Button(root, "default", 100f, 100f);
		scene.okBt = Button(root, "ok", 320f, 100f);
		scene.cancelBt = Button(root, "cancel", 540f, 100f);
		GameObject edited = Child(root, "editedDrink", new Vector3(320f, 820f, 0f));
		scene.editedDrinkComp = edited.AddComponent<ACEditedDrinkComp>();
		scene.editedDrinkComp.nameLabel = Text(edited, "name", Vector3.zero);
		scene.editedDrinkComp.drinkImage = Sprite(edited, "image", Vector3.zero, 80f, 160f);
		GameObject alcohol = Child(root, "alcoholVolume", new Vector3(100f, 300f, 0f));
		scene.alcoholVolumeComp = alcohol.AddComponent<ACAlcoholVolumeComp>();
		PropertyPicker(scene.alcoholVolumeComp, alcohol);
		GameObject glass = Child(root, "glassSize", new Vector3(390f, 300f, 0f));
		scene.glassSizeComp = glass.AddComponent<ACGlassSizeComp>();
		PropertyPicker(scene.glassSizeComp, glass);
		// The unit labels stand 20 right of each 150-wide picker and halfway up its 400-unit
		// height.
		scene.alcoholVolumeComp.unitLabel = Text(alcohol, "unit", new Vector3(170f, 200f, 0f));
		scene.glassSizeComp.unitLabel = Text(glass, "unit", new Vector3(170f, 200f, 0f));
	}

	private static void PropertyPicker(ACDrinkPropertyComp comp, GameObject go)
	{
		comp.scrollComp = Scroll(go, "SEVerticalSelectiveScrollList", 150f, 400f, false);
		GameObject item = Child(go, "item", Vector3.zero);
		// Item boxes put the origin at the bottom-left and cover 150 by 50 from it, so eight items
		// fill the 400-unit picker.
		Box(item, new Vector3(150f, 50f, 1f), new Vector3(75f, 25f, 0f));
		comp.itemPrefab = item.AddComponent<ACDrinkPropertyCompItem>();
		comp.itemPrefab.label = Text(item, "label", Vector3.zero);
	}

	/// <summary>
	/// Graph area 640 wide and 458 high at y 300; the detailed info box opens at x 350 and closes at
	/// 930, 200 high at y 60 to 260.
	/// </summary>
	private static void Graph()
	{
		ACGraphScene scene;
		GameObject root = Root("Graph", out scene);
		scene.bg = Background(root);
		scene.backBt = Button(root, "back", 80f, 910f);
		scene.logoBt = Button(root, "logo", 560f, 910f);

		GameObject templates = Child(root, "templates", Vector3.zero);
		// With the templates parent inactive, no template object is active in the hierarchy, so
		// Unity runs none of their components' Awake, Start or Update while they sit here.
		templates.SetActive(false);
		GameObject dottedLine = Child(templates, "dottedLine", Vector3.zero);
		ACDottedLine dotted = dottedLine.AddComponent<ACDottedLine>();
		// The three dots are siblings of the dotted line under templates, not its children.
		dotted.GreenLineDot = Child(templates, "greenDot", Vector3.zero);
		dotted.WhiteLineDot = Child(templates, "whiteDot", Vector3.zero);
		dotted.RedLineDot = Child(templates, "redDot", Vector3.zero);
		GameObject point = Child(templates, "graphPoint", Vector3.zero);
		Box(point, new Vector3(40f, 40f, 1f), Vector3.zero);
		point.AddComponent<SETouchable>();
		ACGraphPoint graphPoint = point.AddComponent<ACGraphPoint>();
		graphPoint.PointContent = Child(point, "content", Vector3.zero);
		graphPoint.ColorRenderer = graphPoint.PointContent.AddComponent<MeshRenderer>();
		// The dotted line template is shared: both the graph point and the graph content refer to
		// it.
		graphPoint.DottedLine = dottedLine;
		GameObject timePoint = Child(templates, "timePoint", Vector3.zero);
		timePoint.AddComponent<ACTimePoint>().ccText = Text(timePoint, "caption", Vector3.zero);
		GameObject line = Child(templates, "graphLine", Vector3.zero);
		line.AddComponent<ACGraphLine>();
		GameObject lineEnd = Child(templates, "graphLineEnd", Vector3.zero);
		lineEnd.AddComponent<ACGraphLineEnd>();

		GameObject area = Child(root, "graphScroll", new Vector3(0f, 300f, 0f));
		SEScrollComponent scroll = Scroll(area, "SEScrollComponentContent", 640f, 458f, true);
		GameObject content = Child(area, "content", Vector3.zero);
		scroll.Content = content;
		ACGraphScrollContent graph = content.AddComponent<ACGraphScrollContent>();
		scene.GraphScrollContent = graph;
		graph.GraphPoint = point;
		graph.TimePoint = timePoint;
		graph.GraphLine = line;
		graph.GraphLineEnd = lineEnd;
		graph.DottedLine = dottedLine;
		GameObject axis = Child(root, "valuesAxis", new Vector3(20f, 300f, 0f));
		graph.ValuesAxis = axis.AddComponent<ACValuesAxis>();
		// The four axis labels stand at quarter steps of the 458-unit graph height: 458 / 4 =
		// 114.5, giving 114, then 229, 343 and 458.
		graph.ValuesAxis.Value1 = Text(axis, "value1", new Vector3(0f, 114f, 0f));
		graph.ValuesAxis.Value2 = Text(axis, "value2", new Vector3(0f, 229f, 0f));
		graph.ValuesAxis.Value3 = Text(axis, "value3", new Vector3(0f, 343f, 0f));
		graph.ValuesAxis.Value4 = Text(axis, "value4", new Vector3(0f, 458f, 0f));
		// The three dotted-line labels all sit at the same point, 600 across and level with the
		// axis origin.
		graph.ValuesAxis.Value0DottedLine = Text(axis, "value0Line", new Vector3(600f, 0f, 0f));
		graph.ValuesAxis.Value1DottedLine = Text(axis, "value1Line", new Vector3(600f, 0f, 0f));
		graph.ValuesAxis.Value2DottedLine = Text(axis, "value2Line", new Vector3(600f, 0f, 0f));

		GameObject info = Child(root, "detailedInfo", new Vector3(350f, 160f, -6f));
		Box(info, new Vector3(580f, 200f, 1f), new Vector3(290f, 0f, 0f));
		info.AddComponent<SETouchable>();
		// The panel has a draggable, but with moving switched off.
		info.AddComponent<SEDraggable>().MoveEnabled = false;
		ACDetailedInfo detailedInfo = info.AddComponent<ACDetailedInfo>();
		detailedInfo.BackgroundSprite = Sprite(info, "infoBg", Vector3.zero, 580f, 200f);
		detailedInfo.TimeText = Text(info, "time", new Vector3(20f, 60f, 0f));
		detailedInfo.InfoText = Text(info, "info", new Vector3(20f, 0f, 0f)).gameObject;
		// The panel and the graph content refer to each other, and the scroll area below gets the
		// same panel.
		detailedInfo.graphContent = graph;
		graph.DetailedInfo = detailedInfo;
		area.AddComponent<ACGraphScrollComponent>().DetailedInfo = detailedInfo;
	}

	/// <summary>
	/// About list 600 wide at y 300 to 800; link buttons, the analytics toggle and close at the
	/// bottom and top.
	/// </summary>
	private static void Info()
	{
		ACInfoScene scene;
		GameObject root = Root("Info", out scene);
		scene.BackgroundSprite = Background(root);
		scene.CloseButton = Button(root, "close", 560f, 910f);
		scene.LorriroLinkButton = Button(root, "lorriro", 100f, 200f);
		scene.GalmeBexButton = Button(root, "galmebex", 320f, 200f);
		scene.SYROFENButton = Button(root, "syrofen", 540f, 200f);
		scene.gaButton = Button(root, "analytics", 320f, 80f);
		// The check mark is a child of the analytics button. The two sprites are separate new
		// instances, so InfoTests can tell which one the check shows.
		scene.gaCheck = Child(scene.gaButton.gameObject, "check", Vector3.zero).AddComponent<SpriteRenderer>();
		scene.notSelSprite = new Sprite();
		scene.selSprite = new Sprite();
		GameObject about = Child(root, "about", new Vector3(20f, 300f, 0f));
		Scroll(about, "SEVerticalScrollList", 600f, 500f, false);
		ACAboutScrollComp comp = about.AddComponent<ACAboutScrollComp>();
		comp.sectionTitlePrefab = AboutText(about, "title");
		comp.sectionTextPrefab = AboutText(about, "text");
		// A title is followed by a 10-unit gap, and sections are separated by a 40-unit gap.
		comp.titleGapPrefab = Gap(about, "titleGap", 10f);
		comp.sectionsGapPrefab = Gap(about, "sectionsGap", 40f);
		scene.aboutScrollComp = comp;
	}

	private static CCText AboutText(GameObject parent, string name)
	{
		CCText text = Text(parent, name, Vector3.zero);
		text.Width = 600f;
		// The one-unit box is only a starting size: InfoTests expects a placed text item to be as
		// tall as its text, 60 units for the first section's text.
		Box(text.gameObject, Vector3.one, Vector3.zero);
		text.gameObject.AddComponent<SEColliderListItem>();
		return text;
	}

	private static SEColliderListItem Gap(GameObject parent, string name, float height)
	{
		GameObject go = Child(parent, name, Vector3.zero);
		// Centred at (300, height / 2), the box covers the gap from its origin: 0 to 600 across
		// and 0 to 40 up for the sections gap.
		Box(go, new Vector3(600f, height, 1f), new Vector3(300f, height / 2f, 0f));
		return go.AddComponent<SEColliderListItem>();
	}

	private static void Help()
	{
		ACHelpScene scene;
		GameObject root = Root("Help", out scene);
		scene.BackgroundSprite = Background(root);
		// Help holds only a background and a close button at the top right.
		scene.CloseButton = Button(root, "close", 560f, 910f);
	}
}
