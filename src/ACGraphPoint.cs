using UnityEngine;
using System.Collections;

/// <summary>
/// Komponenta reprezentujici body v grafu.
/// </summary>
public class ACGraphPoint : MonoBehaviour
{
	// materal pro barvene prouzku
	public MeshRenderer ColorRenderer = null;
	// korenovy adresar s content bodu
	public GameObject PointContent = null;
	// dotted line
	public GameObject DottedLine = null;

	// zda je bod vyznacen
	private bool selected = false;

	/// <summary>
	/// Level intoxikace.
	/// </summary>
	private int level = 0;
	
	/// <summary>
	/// Popiska casu
	/// </summary>
	private string timeCaption;
	public int Level { get { return level; } }


	private ACGraphScrollContent graphContent = null;

	private GameObject line = null;
	
	public string TimeCaption { get { return timeCaption; } }
	
	/// <summary>
	/// Callback pro touch event. 
	/// 
	/// Informuje content graph o vybranem bodu.
	/// </summary>
	public void OnTouchUp(SETouch touch)
	{
		graphContent.GraphPointSelected(this);
	}
	
	/// <summary>
	/// Nastavi spravnou level a podle levelu take spravnou barvu bodu.
	/// </summary>
	public void Setup(ACGraphScrollContent graphContent, int level, string timeCaption)
	{
		// uloz si rodice
		this.graphContent = graphContent;
		
		// nastav level intoxikace
		this.level = level;
		
		// nastav popisek
		this.timeCaption = timeCaption;

		// nastav spravnou barvu na zaklade levelu
		SetColorFromLevel(level);
	}
	
	/// <summary>
	/// Nastavi bod do spravne pozice reprezentujici body ve skutecnem svete.
	/// </summary>
	public void SetPosition(float x, float y)
	{
		// Each call creates a new line object under the point; calling it again leaves the
		// previous one in place.
		line = GameObject.Instantiate(DottedLine);
		line.gameObject.SetActive(true);
		line.transform.parent = transform;
		line.transform.localPosition = Vector3.zero;

		ACDottedLine dottedLine = line.GetComponent<ACDottedLine>();
		// The horizontal guide is 1000 plus x long, which reaches the axis only if the graph
		// origin is 1000 units left of the point's x reference.
		dottedLine.DrawWhiteLine(ACDottedLineDirection.Left, 1000.0f + x);
		dottedLine.DrawWhiteLine(ACDottedLineDirection.Down, y);

		// zpocatku chci, aby byly cary skryte, zapnou se pri vybrani bodu
		line.SetActive(false);
	}

	/// <summary>
	/// Zobrazi nebo skryje prazetkovane cary bodu.
	/// </summary>
	public void SetLinesVisible(bool linesVisible)
	{
		// SetPosition must run first, because line is null until then.
		line.SetActive(linesVisible);
	}


	/// <summary>
	/// Nastavi, zda je bod vybran.
	/// </summary>
	public void SetSelected(bool selected)
	{
		// nastav pouze v pripade pokud se zmenila situace
		if (this.selected == selected)
			return;

		// prekresli cary
		this.SetLinesVisible(selected);

		// nastav nove stav
		iTween.Stop(PointContent);
		// The running tween is stopped first so a quick reselect does not fight an unfinished
		// scale animation.
		this.selected = selected;

		// pokud byl bod oznacen tak ho zvetsi
		Vector3 desiredScale = new Vector3(1.0f, 1.0f, 1.0f);
		if (selected)
		{
			desiredScale = new Vector3(2.0f, 2.0f, 2.0f);
		}
		Hashtable tweenParams = new Hashtable();
		tweenParams.Add("time", 1.0f);
		tweenParams.Add("easetype", iTween.EaseType.easeOutElastic);
		tweenParams.Add("scale", desiredScale);
		iTween.ScaleTo(PointContent, tweenParams);
	}
	
	/// <summary>
	/// Nastavi spravnou barvu na zaklade level.
	/// Barvy jsou vypocitany na teto strance: http://www.colorhexa.com/
	/// </summary>
	private void SetColorFromLevel(int level)
	{
		// fialova barva - neznamy level
		Color linesColor = new Color(1.0f, 0.0f, 1.0f);
		
		// zmen barvu v zavislosti na skutecnem levelu
		switch(level)
		{
			// Levels 1 to 7 have their own colours; any other level stays magenta.
			case 1: // barva RGB(100,163,75)
				linesColor = new Color(100.0f / 255.0f, 163.0f / 255.0f, 75.0f / 255.0f);
				break;
			case 2: // barva RGB(1,121,67)
				linesColor = new Color(1.0f / 255.0f, 121.0f / 255.0f, 67.0f / 255.0f);
				break;
			case 3: // barva RGB(0,153,167)
				linesColor = new Color(0.0f / 255.0f, 153.0f / 255.0f, 167.0f / 255.0f);
				break;
			case 4: // barva RGB(0,41,166)
				linesColor = new Color(0.0f / 255.0f, 41.0f / 255.0f, 166.0f / 255.0f);
				break;
			case 5: // barva RGB(115,62,164)
				linesColor = new Color(115.0f / 255.0f, 62.0f / 255.0f, 164.0f / 255.0f);
				break;
			case 6: // barva RGB(163,62,135)
				linesColor = new Color(163.0f / 255.0f, 62.0f / 255.0f, 135.0f / 255.0f);
				break;
			case 7: // barva RGB(163,62,62)
				linesColor = new Color(163.0f / 255.0f, 62.0f / 255.0f, 62.0f / 255.0f);
				break;
		}
		
		// nastav prirazenou barvu
		ColorRenderer.material.color = linesColor;
	}
}
