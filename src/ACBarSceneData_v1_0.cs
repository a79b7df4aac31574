/*
 * Stores content positions for the bar and receipt components, each with its own validity flag.
 * Initialize zeroes both positions and marks them not yet valid.
 */
using UnityEngine;

public class ACBarSceneData_v1_0
{
    public Vector2 barCompContentPos;
    public Vector2 receiptCompContentPos;
    public bool isBarCompContentPosValid;
    public bool isReceiptCompContentPosValid;

    public void Initialize()
    {
        this.barCompContentPos = Vector2.zero;
        this.receiptCompContentPos = Vector2.zero;
        this.isBarCompContentPosValid = false;
        this.isReceiptCompContentPosValid = false;
    }
}
