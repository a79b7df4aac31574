using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Reprezentuje box s informacemi k bodu v grafu.
/// </summary>
public class ACDetailedInfo : MonoBehaviour, SEIDraggableListener
{
	// sprite box
	public tk2dSprite BackgroundSprite = null;

	public ACGraphScrollContent graphContent = null;	
	
	// textova popiska casu (uzivatelske zobrazeni casu)
	public CCText TimeText = null;
	// textova popiska s informacemi o cilove urovni intoxikace
	public GameObject InfoText = null;

	// hodnoty nastavene pres SetZeroPromilleInfo
	private int zeroPromilleTimeH; // cas do nuly promile
	/// <summary>
	/// Total hours until zero per mille, later split into days and hours when it is 24 or more.
	/// </summary>
	private int fullHours; // kolik je celych hodin
	private float maxPermille; // promile v nule

	// X pozice stavu prouzku
	private float openedPositionX = 350.0f; // opened stav
	/// <summary>
	/// The X limits are compared with world position while dragging but applied as local position
	/// in MoveTo, so they agree only if the parent has no offset or scale.
	/// </summary>
	private float closedPositionX = 930.0f; // closed stav

	// aktualni stav prouzku
	private ACDetailedInfoState state = ACDetailedInfoState.Interactive;

	// promena slouzi k detekci, jeslti vyvolavany event scrollu informace kliknutim / posunem se vyvolava nad bodem v grafu
	private bool canDeselectGraphPoints = true;

	/// <summary>
	/// Unity event vyvolany po inicializaci objektu, pred jakoukoli jeho aktualizaci.
	/// </summary>
	void Awake() 
	{
		// po inicializaci objektu zajisti otevreni prouzku
		OpenInfo(false);
	}

	/// <summary>
	/// Nastavi promenou, ze neni mozne nad vybranyma bodama processovat event deselect.
	/// </summary>
	public void CantDeselectGraphPoints()
	{
		// Clears the flag so the next close does not deselect graph points. MoveTo sets it back to
		// true, so the flag lasts for one move only.
		canDeselectGraphPoints = false;
	}

	/// <summary>
	/// Nastaveni informaci zabyvajicich se casem do nuly promile.
	/// </summary>
	public void SetZeroPromilleInfo(int zeroPromilleTimeH, int zeroPromilleElapsedDays, int fullHours, float maxPermille)
	{
		// The elapsed-days argument is not stored.
		this.zeroPromilleTimeH = zeroPromilleTimeH;
		this.fullHours = fullHours;
		this.maxPermille = maxPermille;

		// prepni na informace o case do nuly promile
		SwitchToZeroPromilleInfo();
	}

	/// <summary>
	/// Nastavi promenne objektu a zobrazi informace pro danou uroven opilosti v danem cas.
	/// </summary>
	public void ShowInfoForLevel(int level, string timeCaption)
	{
		// nastav velikost boxiku na zaklade levelu
		BackgroundSprite.spriteId = BackgroundSprite.Collection.GetSpriteIdByName("infoBg0" + level);

		// nastav caption casu
		TimeText.Text = timeCaption;

		// informace o aktualnich stavu
		CCText textItem = InfoText.GetComponent<CCText>();
		// Cleared first so an old text is not left showing when the localization lookup fails.
		textItem.Text = string.Empty;

		// musi existovat objekt textove lokalizace
		SETextLocalization textLocalization = SEApplication.GetAppComponent<SETextLocalization>();
		if (textLocalization == null) 
		{
			Debug.LogWarning("Nelze nacist aplikacni komponentu SETextLocalization.");
		}
		else
		{
			// jmeno lokalizovane polozky
			string localizedItemName = "Graph.Level" + level;
			
			// zjisti lokalizovanou hodnotu
			SELocalizedItem localizedItem = textLocalization.GetLocalizedItem(localizedItemName);
			
			// zda ji slo nacist
			if (localizedItem != null)
			{
				textItem.Text = localizedItem.Text;
				InfoText.transform.localScale = new Vector3(localizedItem.Size, localizedItem.Size, 1.0f);
				// The localized item must carry a numeric TextWidth entry, otherwise Int32.Parse
				// throws.
				int textWidth = Int32.Parse( localizedItem["TextWidth"] );
				textItem.Width = textWidth;
			}
		}

		// zobraz texty
		OpenInfo(true);
	}

	/// <summary>
	/// Callback na zacatek tahu prstem po obrazovce.
	/// </summary>
	public void OnDraggingStarted()
	{
		// Stops any running slide so the drag controls the position directly.
		iTween.Stop(gameObject);
		state = ACDetailedInfoState.Interactive;
	}
	
	/// <summary>
	/// Callback na konec tahu prstem po obrazovce.
	/// </summary>
	public void OnDraggingEnded(Vector3 draggingSpeed)
	{
		// kontrola směru protažení
		if(draggingSpeed.x > 0)
		{
			// A positive X speed means a swipe to the right, towards the closed position. A speed
			// of zero counts as opening.
			CloseInfo(true);
		}
		else
		{
			OpenInfo(true);
		}
	}

	/// <summary>
	/// Callback na tahu prstem po obrazovce.
	/// </summary>
	public void OnDraggingMoved(Vector3 moveDeltaPosition)
	{
		// Clamps the panel between the opened and closed X while it is dragged.
		float newX = transform.position.x + moveDeltaPosition.x;
		if (newX < openedPositionX)
			newX = openedPositionX;
		else if (newX > closedPositionX)
			newX = closedPositionX;
		transform.position = new Vector3(newX, transform.position.y, transform.position.z);
	}

	/// <summary>
	/// Zavre popisky.
	/// </summary>
	public void CloseInfo(bool animated)
	{
		// kontrola statu
		if(state == ACDetailedInfoState.Closed)
		{
			return;
		}

		// The state is set before the move, so a completion callback sees the new state.
		state = ACDetailedInfoState.Closed;
		MoveTo(closedPositionX, animated);
	}

	/// <summary>
	/// Otevre popisky
	/// </summary>
	public void OpenInfo(bool animated)
	{
		// kontrola statu
		if(state == ACDetailedInfoState.Opened)
		{
			return;
		}

		// Awake calls this first; the state starts as Interactive, so the first open is not
		// skipped.
		state = ACDetailedInfoState.Opened;
		MoveTo(openedPositionX, animated);
	}

	/// <summary>
	/// Presune prouzek na parametrem specifikovanou pozici.
	/// </summary>
	private void MoveTo(float targetX, bool animated)
	{
		// kontrola animace
		iTween.Stop(gameObject);
		
		// doafnout promene
		canDeselectGraphPoints = true;
		
		// kontrola jestli se ma animovat
		if (animated) 
		{
			// aktivuj animaci
			Hashtable tweenParams = new Hashtable();
			tweenParams.Add("x", targetX);
			tweenParams.Add("time", 0.5);
			tweenParams.Add("islocal", true);
			tweenParams.Add("easetype", iTween.EaseType.easeOutCubic);
			tweenParams.Add("oncomplete", "MoveCompletedCallback");
			// iTween calls MoveCompletedCallback by name on this object through SendMessage, so
			// the method must keep that name and stay public.
			iTween.MoveTo(gameObject, tweenParams);
			
		} else 
		{
			// presun bez animace
			transform.localPosition = new Vector3( targetX, transform.localPosition.y, transform.localPosition.z );
			// Without animation the callback runs at once, so closing still resets the info.
			MoveCompletedCallback();
		}
	}

	/// <summary>
	/// Metoda volana na konci behu animace posouvani proukzu
	/// </summary>
	public void MoveCompletedCallback()
	{
		// pokud je scrollview reprezentujici informace uzavrena
		if(state == ACDetailedInfoState.Closed)
		{
			// ... odznac selected items
			if (canDeselectGraphPoints) 
			{
				// Passing null clears the selection in the graph content.
				graphContent.GraphPointSelected(null);
			}
			
			// ... prepni na informace o case do nuly promile
			SwitchToZeroPromilleInfo();
		}
	}

	/// <summary>
	/// Prepne Detailed Info Box na informace o case do nuly promile.
	/// </summary>
	private void SwitchToZeroPromilleInfo()
	{
		// nastav pozadi
		BackgroundSprite.spriteId = BackgroundSprite.Collection.GetSpriteIdByName("infoBg01");

		// zaokrouhli na 0.1
		maxPermille = Mathf.Round(maxPermille * 10) / 10.0f;
		// zformatuj maximalni permile
		string promilleStr = "\u2030"; // znak promile
		// The value is first rounded to one decimal, and the zero branch below is chosen on that
		// rounded value. For example, 0.04 rounds to 0.0 and counts as zero.
		TimeText.Text = string.Format("{0:0.0}" + promilleStr, maxPermille);
		TimeText.Text += " = " + GetFormattedMgL(maxPermille);

		// informace o aktualnich stavu
		CCText textItem = InfoText.GetComponent<CCText>();
		textItem.Text = string.Empty;

		// nastav informace v detailned info zavisle na hodnote 0
		if(maxPermille == 0.0f)
		{
			// vynuluj informace o casech
			SetupZeroMaxPermilleInfoText(textItem);
		}
		else
		{
			// nastav spravne texty s casama
			SetupMaxPermilleInfoText(textItem);
		}
	}

	/// <summary>
	/// Vrati naformatovanou hodnotu v mg/l pro dane promile.
	/// </summary>
	private string GetFormattedMgL(float permille)
	{
		// zaokrouhli na 0.1
		permille = Mathf.Round(permille * 10) / 10.0f;
		// mg/l is taken as half the per mille value. For example, 1.2 per mille gives 0.6 mg/l.
		// The output uses the device culture for its decimal separator.
		return (permille / 2.0f).ToString() + " mg/l";
	}

	/// <summary>
	/// Nastavi label objektu na informace o nulove hodnote alkoholu.
	/// </summary>
	private void SetupZeroMaxPermilleInfoText(CCText infoText)
	{
		// musi existovat objekt textove lokalizace
		SETextLocalization textLocalization = SEApplication.GetAppComponent<SETextLocalization>();
		if (textLocalization == null) 
		{
			Debug.LogWarning("Nelze nacist aplikacni komponentu SETextLocalization.");
			return;
		}
		
		// jmeno lokalizovane polozky
		string localizedItemName = "Graph.NotMeasurable";
		
		// zjisti lokalizovanou hodnotu
		SELocalizedItem localizedItem = textLocalization.GetLocalizedItem(localizedItemName);
		
		// zda ji slo nacist
		if (localizedItem != null)
		{
			infoText.Text = localizedItem.Text;
			InfoText.transform.localScale = new Vector3(localizedItem.Size, localizedItem.Size, 1.0f);
			int textWidth = Int32.Parse( localizedItem["TextWidth"] );
			infoText.Width = textWidth;
		}
	}

	/// <summary>
	/// Nastavi label objektu na informace o casu po ktery bude dle prepocitavani toxikace v tele alkohol.
	/// </summary>
	private void SetupMaxPermilleInfoText(CCText infoText)
	{
		// prepocitej den a hodiny
		string zeroPromilleTimeHStr = zeroPromilleTimeH.ToString();

		// musi existovat objekt textove lokalizace
		SETextLocalization textLocalization = SEApplication.GetAppComponent<SETextLocalization>();
		if (textLocalization == null) 
		{
			Debug.LogWarning("Nelze nacist aplikacni komponentu SETextLocalization.");
			return;
		}

		// jmeno lokalizovane polozky
		string localizedItemName;

		// zjisti lokalizovanou hodnotu
		SELocalizedItem localizedItem;

		// kolik casu bude do nuly promile
		if(fullHours < 24) // mene jak den
		{
			// The format arguments are {0} hours and {1} the zero-per-mille time.
			localizedItemName = "Graph.ZeroLevelLessDay";
			// zjisti lokalizovanou hodnotu
			localizedItem = textLocalization.GetLocalizedItem(localizedItemName);
			if (localizedItem != null)
				infoText.Text = string.Format(localizedItem.Text, fullHours, zeroPromilleTimeHStr);

		}
		else  // den a vice
		{
			// The format arguments are {0} days, {1} the remaining hours and {2} the
			// zero-per-mille time. For example, 30 hours gives 1 and 6.
			localizedItemName = "Graph.ZeroLevelMoreDay";
			// zjisti lokalizovanou hodnotu
			localizedItem = textLocalization.GetLocalizedItem(localizedItemName);
			if (localizedItem != null)
				infoText.Text = string.Format(localizedItem.Text, fullHours / 24, fullHours % 24, zeroPromilleTimeHStr);
		}
			
		if(localizedItem != null)
		{
			InfoText.transform.localScale = new Vector3(localizedItem.Size, localizedItem.Size, 1.0f);
			int textWidth = Int32.Parse( localizedItem["TextWidth"] );
			infoText.Width = textWidth;
		}
	}
}
