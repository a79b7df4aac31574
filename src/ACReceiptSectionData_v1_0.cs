/*
 * Holds one receipt time slot: its start time, its length in minutes and the ids of the drinks in
 * it. Initialize starts with no ids.
 */
using System;
using System.Collections.Generic;

public class ACReceiptSectionData_v1_0
{
    public DateTime startTime;
    public float durationMin;
    public List<int> drinksIds;

    public void Initialize(DateTime startTime, float durationMin)
    {
        this.startTime = startTime;
        this.durationMin = durationMin;
        this.drinksIds = new List<int>();
    }

}
