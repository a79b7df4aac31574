/*
 * Draws a horizontally scrolling line graph of permille values, one sample every 100 units of x.
 * DisplayGraph scales the samples to a 458-unit height, adds line segments, hour captions and
 * midnight markers. Where a rising segment crosses a fixed threshold it adds a tappable point, and
 * it adds up to three horizontal reference lines taken from localized settings. Selecting a point
 * scrolls it into view, and only when that scroll ends are its level and time shown. A user drag
 * cancels that pending display. The axis labels and the summary panel are filled from the same
 * maximum value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class ACGraphScrollContent : SEScrollComponentContent
{
  /// <summary>
  /// Left at its default of 0, so graph heights run from 0 to MAX_PERMILLE_GRAPH_VALUE.
  /// </summary>
  public static float MIN_PERMILLE_GRAPH_VALUE;
  public static float MAX_PERMILLE_GRAPH_VALUE = 458f;
  
  public ACDetailedInfo DetailedInfo;
  public GameObject GraphPoint;
  public GameObject TimePoint;
  public ACValuesAxis ValuesAxis;
  public GameObject GraphLine;
  public GameObject GraphLineEnd;
  public GameObject DottedLine;
  
  /// <summary>
  /// GetBounds reads height and width; DisplayGraph widens width once all samples are drawn.
  /// </summary>
  private float height = 458f;
  private float width = 970f;

  private List<ACGraphPoint> graphPoints;
  /// <summary>
  /// Graph points sit at z -2, in front of time captions and midnight lines at z -1.
  /// </summary>
  private float graphPointsZIndex = -2f;
  private ACGraphPoint currentGraphPoint;
  /// <summary>
  /// Maps threshold permille values to level numbers, filled by InitPermilleLevels in Awake.
  /// </summary>
  private Dictionary<float, int> permilleLevels;
  private int minutesInUnit;
  /// <summary>
  /// Starts at (0,0) and tracks the last candidate point, used to space points at least 40 units
  /// apart.
  /// </summary>
  private Vector2 lastGraphPointPosition;

  public static float GRAPH_VALUE_HOUR_INTERVAL = 100f;
  
  void Awake() {
    graphPoints = new List<ACGraphPoint>();
    
    InitPermilleLevels();
    ValuesAxis.Initialize();
  }

  /// <summary>
  /// Call once per graph, after Awake. A sample at index i is drawn at x = i*100. Lines, threshold
  /// points and captions start from the second sample, since each needs the previous sample.
  /// </summary>
  public void DisplayGraph(List<float> permilleValues, int minutesInUnit, int startingUnit) {
    // This handler is what removes a pending info display when the user starts dragging.
    scrollComponent.UserDraggingStarted += new EventHandler<SEScrollComponentEventArgs>(UserDraggingStarted);
    this.minutesInUnit = minutesInUnit;
    // For an empty list this returns float.MinValue and the loop below adds nothing.
    float maxPermille = GetMaxPermille(permilleValues);
    ValuesAxis.SetValues(maxPermille);
    
    Vector3 lastPoint = Vector3.zero;
    float lastPermille = 0f;
    for (int i = 0; i < permilleValues.Count; i++) {
      float permille = permilleValues[i];
      float graphPosition = GetGraphPositionFromPermille(permille, maxPermille);
      Vector3 currentPoint = new Vector3(i * GRAPH_VALUE_HOUR_INTERVAL, graphPosition, 0f);
      
      if (i != 0) {
        AddGraphLine(lastPoint, currentPoint);
        
        CheckAddingGraphPoint(startingUnit, i, lastPermille, permille, maxPermille, lastPoint, currentPoint);
      }
      
      lastPoint = currentPoint;
      lastPermille = permille;
      
      if (i != 0) {
        string formattedTime = GetFormattedTime(startingUnit + i);
        AddTimePoint(i * GRAPH_VALUE_HOUR_INTERVAL, formattedTime);
        
        if (IsMidnight(startingUnit + i)) {
          AddMidnightLine(i * GRAPH_VALUE_HOUR_INTERVAL);
        }
      }
    }
    
    InitDottedGreenLine(maxPermille);
    InitDottedWhiteLine(maxPermille);
    InitDottedRedLine(maxPermille);
    
    int lastUnit = startingUnit + permilleValues.Count - 1;
    int elapsedDays;
    string lastTime = GetFormattedTime(lastUnit, out elapsedDays);
    // Hour of day of the last sample; for example lastUnit 30 with 60-minute units gives 30 % 24 =
    // 6.
    int lastTimeHourOfDay = (int)(Mathf.Floor(lastUnit * minutesInUnit / 60f) % 24);
    // Whole hours between the first and last sample, for example 5 samples of 60 minutes give 4.
    int lastTimeHours = (int)Mathf.Floor((lastUnit - startingUnit) * minutesInUnit / 60f);
    DetailedInfo.SetZeroPromilleInfo(lastTimeHourOfDay, elapsedDays, lastTimeHours, maxPermille);
    // Leaves 800 units after the last sample; for example 10 samples give a width of 1800.
    width = permilleValues.Count * GRAPH_VALUE_HOUR_INTERVAL + 800f;
  }

  /// <summary>
  /// Marks only the given point as selected, clears all others, then starts the scroll-and-show
  /// sequence for it.
  /// </summary>
  public void GraphPointSelected(ACGraphPoint selectedPoint) {
    foreach (ACGraphPoint currentPoint in graphPoints) {
      if (currentPoint == selectedPoint) {
        currentPoint.SetSelected(true);
        ShowGraphPointInfo(selectedPoint);
      } else {
        currentPoint.SetSelected(false);
      }
    }
  }

  public override Bounds GetBounds() {
    return new Bounds(new Vector3(width / 2, height / 2, 0), new Vector3(width, height, 0));
  }

  /// <summary>
  /// Skips a point within 40 units of the previous candidate. The stored position updates even when
  /// a point is skipped, so spacing is measured from the last candidate, not the last drawn point.
  /// </summary>
  private void AddGraphPoint(int level, string formattedTime, Vector2 position) {
    float distance = Vector2.Distance(position, lastGraphPointPosition);
    lastGraphPointPosition = position;
    if (distance < 40f) {
      return;
    }

    GameObject newGraphPoint = Instantiate(GraphPoint);
    newGraphPoint.gameObject.SetActive(true);
    ACGraphPoint acGraphPoint = newGraphPoint.GetComponent<ACGraphPoint>();
    SETouchable touchable = newGraphPoint.GetComponent<SETouchable>();
		
    // Parented to this content so the point scrolls with the graph.
    newGraphPoint.transform.parent = gameObject.transform;
    newGraphPoint.transform.localPosition = new Vector3(position.x, position.y, graphPointsZIndex);
    
    acGraphPoint.SetPosition(position.x, position.y);
    // The point's touch handling is given the scroll view's collider.
    touchable.ScrollCollider = scrollComponent.GetComponent<Collider>();
    acGraphPoint.Setup(this, level, formattedTime);
    
    graphPoints.Add(acGraphPoint);
  }
  
  private void AddTimePoint(float position, string text) {
    GameObject newTimePoint = Instantiate(TimePoint);
    newTimePoint.gameObject.SetActive(true);
    ACTimePoint timePoint = newTimePoint.GetComponent<ACTimePoint>();
    
    timePoint.SetCaption(text);
    
    newTimePoint.transform.parent = gameObject.transform;
    newTimePoint.transform.localPosition = new Vector3(position, 0f, -1f);
  }

  /// <summary>
  /// Scrolls so the point lands 120 units from the left edge over 1 unit of time. The details
  /// appear only when HorizontalMoveFinished fires.
  /// </summary>
  private void ShowGraphPointInfo(ACGraphPoint graphPoint) {
    DetailedInfo.CantDeselectGraphPoints();
    
    float pointPosition = graphPoint.gameObject.transform.localPosition.x;
    scrollComponent.HorizontalMoveFinished += new EventHandler<SEScrollComponentEventArgs>(ScrollComponentMoveFinished);
    currentGraphPoint = graphPoint;
    scrollComponent.SetHorizontalPosition(-(pointPosition - 120f), 1f);
  }

  private void ScrollComponentMoveFinished(object sender, SEScrollComponentEventArgs args) {
    // Unsubscribes first so that later, unrelated scroll moves do not show the info again.
    // Removing a new delegate for the same method and target removes the earlier one.
    scrollComponent.HorizontalMoveFinished -= new EventHandler<SEScrollComponentEventArgs>(ScrollComponentMoveFinished);
    
    DetailedInfo.ShowInfoForLevel(currentGraphPoint.Level, currentGraphPoint.TimeCaption);
  }
  
  /// <summary>
  /// Dropping the move-finished handler means a drag that starts mid-scroll cancels the pending
  /// info display.
  /// </summary>
  private void UserDraggingStarted(object sender, SEScrollComponentEventArgs args) {
    scrollComponent.HorizontalMoveFinished -= new EventHandler<SEScrollComponentEventArgs>(ScrollComponentMoveFinished);
  }

  private float GetMaxPermille(List<float> permilleValues) {
    // get max promille
    float maxValue = float.MinValue;
    foreach (float permilleValue in permilleValues) {
      if (permilleValue > maxValue) {
        maxValue = permilleValue;
      }
    }
    return maxValue;
  }

  /// <summary>
  /// Scales linearly so maxPermille reaches the top; for example with max 1.6, a value of 0.8 gives
  /// 458/1.6*0.8 = 229. A max of 0 returns 0 so the division is never reached.
  /// </summary>
  private float GetGraphPositionFromPermille(float permille, float maxPermille) {
    if (maxPermille == 0) {
      return 0;
    }
    float pixelsPerValue = ((MAX_PERMILLE_GRAPH_VALUE - MIN_PERMILLE_GRAPH_VALUE) / maxPermille);
    float valueOfPermille = pixelsPerValue * permille;
    float graphPosition = valueOfPermille + MIN_PERMILLE_GRAPH_VALUE;
    
    return graphPosition;
  }

  /// <summary>
  /// The unit parameter is a count of units; minutesInUnit converts it. For example, unit 75 with
  /// 20-minute units gives 1500 min, which is "01:00" with 1 elapsed day.
  /// </summary>
  private string GetFormattedTime(float unit) {
    int days;
    return GetFormattedTime(unit, out days);
  }

  /// <summary>
  /// For example unit 2.5 with 60-minute units gives 150 minutes, 2 whole hours and 30 minutes,
  /// formatted "02:30" with 0 elapsed days.
  /// </summary>
  private string GetFormattedTime(float unit, out int elapsedDays) {
    // Rounded to whole minutes first, so a fraction just below a whole hour rolls over to it.
    float totalMinutes = Mathf.Round(unit * minutesInUnit);
    float totalHours = totalMinutes / 60;
    int wholeHours = (int)Mathf.Floor(totalHours);
    int minutes = (int)Mathf.Round((totalHours - wholeHours) * 60);
    int totalWholeHours = wholeHours;
    wholeHours = wholeHours % 24;
    // Days are counted from the hours removed by the modulo, for example 49 hours gives hour 1 and
    // (49-1)/24 = 2 days.
    elapsedDays = (totalWholeHours - wholeHours) / 24;
    string formattedTime = wholeHours + ":";
    if (minutes < 10) {
      formattedTime = formattedTime + "0" + minutes;
    } else {
      formattedTime += minutes;
    }
    if (wholeHours < 10) {
      formattedTime = "0" + formattedTime;
    }
    return formattedTime;
  }

  /// <summary>
  /// Unlike GetFormattedTime, total minutes are not rounded first. For example unit 72 with
  /// 20-minute units gives 1440 minutes, hour 24 % 24 = 0 and minute 0, so it returns true.
  /// </summary>
  public bool IsMidnight(float unit) {
    float totalMinutes = unit * minutesInUnit;
    float totalHours = totalMinutes / 60;
    int wholeHours = (int)Mathf.Floor(totalHours);
    int minutes = (int)Mathf.Round((totalHours - wholeHours) * 60);
    wholeHours = wholeHours % 24;
    if (wholeHours == 0 && minutes == 0) {
      return true;
    }
    return false;
  }

  /// <summary>
  /// Each segment also gets an end cap at its end point b.
  /// </summary>
  private void AddGraphLine(Vector3 a, Vector3 b) {
    GameObject newLine = Instantiate(GraphLine);
    newLine.gameObject.SetActive(true);
    newLine.transform.parent = transform;
    ACGraphLine acGraphLine = newLine.GetComponent<ACGraphLine>();
    acGraphLine.SetPosition(a, b);
    
    GameObject newLineEnd = Instantiate(GraphLineEnd);
    newLineEnd.gameObject.SetActive(true);
    newLineEnd.transform.parent = transform;
    ACGraphLineEnd acGraphLineEnd = newLineEnd.GetComponent<ACGraphLineEnd>();
    acGraphLineEnd.SetPosition(b);
  }

  /// <summary>
  /// A threshold counts when a rising segment passes it (last &lt; key &lt;= current) or a flat
  /// segment lies exactly on it. Falling segments add no points. For example 0.3 to 0.9 crosses 0.5
  /// and 0.8, giving levels 3 and 4.
  /// </summary>
  private void CheckAddingGraphPoint(int startingUnit, int unitsCount, float lastPermille, float permille, float maxPermille, Vector3 a, Vector3 b) {
    foreach (var permilleLevel in permilleLevels) {
      if ((permilleLevel.Key > lastPermille && permilleLevel.Key <= permille) || (permilleLevel.Key == lastPermille && permilleLevel.Key == permille)) {
        DisplayGraphPoint(startingUnit, unitsCount, permilleLevel.Key, permilleLevel.Value, lastPermille, permille, maxPermille, a, b);
      }
    }
  }
  
  /// <summary>
  /// Finds where the segment a-b meets the threshold's height and converts that x back into time.
  /// </summary>
  private void DisplayGraphPoint(int startingUnit, int unitsCount, float pointPermille, int level, float lastPermille, float permille, float maxPermille, Vector3 a, Vector3 b) {
    float graphPosition = GetGraphPositionFromPermille(pointPermille, maxPermille);
    float x = a.x;
    Ray ray = new Ray(a, b - a);
    Plane plane = new Plane(new Vector3(0, 1, 0), new Vector3(0, graphPosition, 0));
    float distance;
    // A flat segment is parallel to the plane, so the raycast fails and x stays at a.x.
    if (plane.Raycast(ray, out distance)) {
        x = ray.GetPoint(distance).x;
    }
    float distanceFromA = x - a.x;
    // For example, a.x 200 and x 250 give 0.5 units past the previous sample.
    float unitsDistance = 1 / GRAPH_VALUE_HOUR_INTERVAL * distanceFromA;
    // The previous sample's unit is startingUnit + unitsCount - 1, because a belongs to index
    // unitsCount - 1.
    float unit = (startingUnit + unitsCount - 1) + unitsDistance;
    string time = GetFormattedTime(unit);
    AddGraphPoint(level, time, new Vector2(x, graphPosition));
  }

  private void AddMidnightLine(float xValue) {
    GameObject newMidnightLine = Instantiate(DottedLine);
    newMidnightLine.gameObject.SetActive(true);
    newMidnightLine.transform.parent = gameObject.transform;
    newMidnightLine.transform.localPosition = new Vector3(xValue, 0f, -1f);
    
    ACDottedLine acDottedLine = newMidnightLine.GetComponent<ACDottedLine>();
    // The line is drawn upward over the full graph height.
    acDottedLine.DrawWhiteLine(ACDottedLineDirection.Up, height);
  }

  /// <summary>
  /// The green, white and red lines use the localized keys with suffix 0, none and 2. Each is drawn
  /// only when its level is positive and no higher than the graph maximum. They run in that order
  /// because each later ValuesAxis call hides the earlier labels it overlaps.
  /// </summary>
  private void InitDottedGreenLine(float maxPermille) {
    SELocalizedItem item = SEApplication.GetAppComponent<SETextLocalization>().GetLocalizedItem("Graph.MaxAllowedPermilleLevel0");
    if (item == null) {
      return;
    }
    // float.Parse throws when the localized value is missing or malformed.
    float maxAllowedPermilleLevel = float.Parse(item["MaxAllowedPermilleLevel"], CultureInfo.InvariantCulture);
    if (maxAllowedPermilleLevel <= 0f) {
      return;
    }
    if (maxAllowedPermilleLevel > maxPermille) {
      return;
    }
    GameObject dottedLine = Instantiate(DottedLine);
    dottedLine.gameObject.SetActive(true);
    float lineYPos = GetGraphPositionFromPermille(maxAllowedPermilleLevel, maxPermille);
    // Parented to this content's parent with local x 0, so the 1000-unit line does not move with
    // the scrolled content.
    dottedLine.transform.parent = gameObject.transform.parent;
    dottedLine.transform.localPosition = new Vector3(0f, lineYPos, -2f);
    ACDottedLine acDottedLine = dottedLine.GetComponent<ACDottedLine>();
    acDottedLine.DrawGreenLine(ACDottedLineDirection.Right, 1000);
    // Passes the world y so the axis label can line up with the line.
    ValuesAxis.SetValue0DottedLine(maxAllowedPermilleLevel, dottedLine.transform.position.y);
  }
  
  private void InitDottedWhiteLine(float maxPermille) {
    SELocalizedItem item = SEApplication.GetAppComponent<SETextLocalization>().GetLocalizedItem("Graph.MaxAllowedPermilleLevel");
    if (item == null) {
      return;
    }
    float maxAllowedPermilleLevel = float.Parse(item["MaxAllowedPermilleLevel"], CultureInfo.InvariantCulture);
    if (maxAllowedPermilleLevel <= 0f) {
      return;
    }
    if (maxAllowedPermilleLevel > maxPermille) {
      return;
    }
    GameObject dottedLine = Instantiate(DottedLine);
    dottedLine.gameObject.SetActive(true);
    float lineYPos = GetGraphPositionFromPermille(maxAllowedPermilleLevel, maxPermille);
    dottedLine.transform.parent = gameObject.transform.parent;
    dottedLine.transform.localPosition = new Vector3(0f, lineYPos, -2f);
    ACDottedLine acDottedLine = dottedLine.GetComponent<ACDottedLine>();
    acDottedLine.DrawWhiteLine(ACDottedLineDirection.Right, 1000);
    ValuesAxis.SetValue1DottedLine(maxAllowedPermilleLevel, dottedLine.transform.position.y);
  }
  
  private void InitDottedRedLine(float maxPermille) {
    SELocalizedItem item = SEApplication.GetAppComponent<SETextLocalization>().GetLocalizedItem("Graph.MaxAllowedPermilleLevel2");
    if (item == null) {
      return;
    }
    float maxAllowedPermilleLevel = float.Parse(item["MaxAllowedPermilleLevel"], CultureInfo.InvariantCulture);
    if (maxAllowedPermilleLevel <= 0f) {
      return;
    }
    if (maxAllowedPermilleLevel > maxPermille) {
      return;
    }
    GameObject dottedLine = Instantiate(DottedLine);
    dottedLine.gameObject.SetActive(true);
    float lineYPos = GetGraphPositionFromPermille(maxAllowedPermilleLevel, maxPermille);
    dottedLine.transform.parent = gameObject.transform.parent;
    dottedLine.transform.localPosition = new Vector3(0f, lineYPos, -2f);
    ACDottedLine acDottedLine = dottedLine.GetComponent<ACDottedLine>();
    acDottedLine.DrawRedLine(ACDottedLineDirection.Right, 1000);
    ValuesAxis.SetValue2DottedLine(maxAllowedPermilleLevel, dottedLine.transform.position.y);
  }
  
  /// <summary>
  /// Threshold keys in permille and the level passed to each graph point; keys must be unique
  /// because Dictionary.Add rejects duplicates.
  /// </summary>
  private void InitPermilleLevels() {
    permilleLevels = new Dictionary<float, int>();
    permilleLevels.Add(0.2f, 2);
    permilleLevels.Add(0.5f, 3);
    permilleLevels.Add(0.8f, 4);
    permilleLevels.Add(2.5f, 5);
    permilleLevels.Add(3f, 6);
    permilleLevels.Add(10f, 7);
  }
}
