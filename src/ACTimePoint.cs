/*
 * Sets the caption text of one time label on the graph.
 */
using UnityEngine;

public class ACTimePoint : MonoBehaviour
{
  public CCText ccText;
  
  public void SetCaption(string caption) {
    ccText.Text = caption;
  }
}
