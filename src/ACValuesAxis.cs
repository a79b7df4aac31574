/*
 * Fills the graph's value labels. SetValues writes four evenly spaced labels up to the maximum,
 * each in permille plus a mg/l line, and hides those that repeat the next label or read zero. The
 * three dotted-line labels are moved to their lines' world heights. Each one hides any earlier
 * label within 90 units of it or with the same text. Initialize hides everything first. SetValues
 * must run before the dotted-line setters, since those compare against its texts and positions.
 */
using UnityEngine;

public class ACValuesAxis : MonoBehaviour
{
  public CCText Value1;
  public CCText Value2;
  public CCText Value3;
  public CCText Value4;
  public CCText Value0DottedLine;
  public CCText Value1DottedLine;
  public CCText Value2DottedLine;
  
  public void Initialize() {
    Value1.gameObject.SetActive(false);
    Value2.gameObject.SetActive(false);
    Value3.gameObject.SetActive(false);
    Value4.gameObject.SetActive(false);
    Value0DottedLine.gameObject.SetActive(false);
    Value1DottedLine.gameObject.SetActive(false);
    Value2DottedLine.gameObject.SetActive(false);
  }

  public void SetValues(float maxValue) {
    Value1.gameObject.SetActive(true);
    Value2.gameObject.SetActive(true);
    Value3.gameObject.SetActive(true);
    Value4.gameObject.SetActive(true);
    
    // Quarter steps, for example max 1.6 gives 0.4, 0.8, 1.2 and 1.6.
    float maxValue0 = maxValue / 4;
    float maxValue1 = maxValue / 4 * 2;
    float maxValue2 = maxValue / 4 * 3;
    float maxValue3 = maxValue;
    
    Value1.Text = GetFormattedNumber(maxValue0);
    Value2.Text = GetFormattedNumber(maxValue1);
    Value3.Text = GetFormattedNumber(maxValue2);
    Value4.Text = GetFormattedNumber(maxValue3);
    
    Value1.Text += "\n" + GetFormattedMgL(maxValue0);
    Value2.Text += "\n" + GetFormattedMgL(maxValue1);
    Value3.Text += "\n" + GetFormattedMgL(maxValue2);
    Value4.Text += "\n" + GetFormattedMgL(maxValue3);
    
    string zeroText = GetFormattedNumber(0f) + "\n" + GetFormattedMgL(0f);
    // A label is hidden when rounding makes it equal the label above it or zero. For example max
    // 0.12 gives "0.0", "0.1", "0.1", "0.1", leaving only Value4. Value4 is never hidden here.
    if (Value1.Text == Value2.Text || Value1.Text == zeroText) {
      Value1.gameObject.SetActive(false);
    }
    
    if (Value2.Text == Value3.Text || Value2.Text == zeroText) {
      Value2.gameObject.SetActive(false);
    }
    
    if (Value3.Text == Value4.Text || Value3.Text == zeroText) {
      Value3.gameObject.SetActive(false);
    }
  }
  
  /// <summary>
  /// Only the y position is changed; x and z stay as placed in the scene.
  /// </summary>
  public void SetValue0DottedLine(float permille, float lineYWorldPos) {
    Value0DottedLine.gameObject.SetActive(true);
    Value0DottedLine.transform.position = new Vector3(Value0DottedLine.transform.position.x, lineYWorldPos, Value0DottedLine.transform.position.z);
    Value0DottedLine.Text = GetFormattedNumber(permille);
    Value0DottedLine.Text += "\n" + GetFormattedMgL(permille);
    SetValueVisibility(Value1, Value0DottedLine);
    SetValueVisibility(Value2, Value0DottedLine);
    SetValueVisibility(Value3, Value0DottedLine);
    SetValueVisibility(Value4, Value0DottedLine);
  }
  
  public void SetValue1DottedLine(float permille, float lineYWorldPos) {
    Value1DottedLine.gameObject.SetActive(true);
    Value1DottedLine.transform.position = new Vector3(Value1DottedLine.transform.position.x, lineYWorldPos, Value1DottedLine.transform.position.z);
    Value1DottedLine.Text = GetFormattedNumber(permille);
    Value1DottedLine.Text += "\n" + GetFormattedMgL(permille);
    SetValueVisibility(Value1, Value1DottedLine);
    SetValueVisibility(Value2, Value1DottedLine);
    SetValueVisibility(Value3, Value1DottedLine);
    SetValueVisibility(Value4, Value1DottedLine);
    // Also checks the earlier dotted-line label, so when two lines are close only the later one's
    // label stays.
    SetValueVisibility(Value0DottedLine, Value1DottedLine);
  }
  
  public void SetValue2DottedLine(float permille, float lineYWorldPos) {
    Value2DottedLine.gameObject.SetActive(true);
    Value2DottedLine.transform.position = new Vector3(Value2DottedLine.transform.position.x, lineYWorldPos, Value2DottedLine.transform.position.z);
    Value2DottedLine.Text = GetFormattedNumber(permille);
    Value2DottedLine.Text += "\n" + GetFormattedMgL(permille);
    SetValueVisibility(Value1, Value2DottedLine);
    SetValueVisibility(Value2, Value2DottedLine);
    SetValueVisibility(Value3, Value2DottedLine);
    SetValueVisibility(Value4, Value2DottedLine);
    SetValueVisibility(Value0DottedLine, Value2DottedLine);
    SetValueVisibility(Value1DottedLine, Value2DottedLine);
  }
  
  /// <summary>
  /// Rounds to one decimal, then halves, for example 0.8 becomes "0.4 mg/l".
  /// </summary>
  private string GetFormattedMgL(float permille) {
    permille = Mathf.Round(permille * 10) / 10;
    return (permille / 2) + " mg/l";
  }
  
  /// <summary>
  /// Rounds to one decimal and gives whole numbers a ".0", so 1 becomes "1.0‰" and 0.8 stays
  /// "0.8‰".
  /// </summary>
  private string GetFormattedNumber(float permille) {
    permille = Mathf.Round(permille * 10) / 10;
    
    string typedSign = "‰";
    if (permille - Mathf.Floor(permille) == 0) {
      return permille.ToString() + ".0" + typedSign;
    }
    return permille.ToString() + typedSign;
  }
  
  /// <summary>
  /// Only ever hides; a label hidden here is not shown again until SetValues or the setters
  /// reactivate it.
  /// </summary>
  private void SetValueVisibility(CCText visibilityValue, CCText mainValue) {
    if (Vector3.Distance(visibilityValue.transform.position, mainValue.transform.position) < 90) {
      visibilityValue.gameObject.SetActive(false);
    } else if (visibilityValue.Text == mainValue.Text) {
      visibilityValue.gameObject.SetActive(false);
    }
  }
}
