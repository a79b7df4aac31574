/*
 * Builds the default receipt as 48 consecutive one-hour sections, each starting with an empty
 * drink list.
 */
using System;
using System.Collections.Generic;

public class ACReceiptData_v1_0
{
    private const int startTimeH = 0;
    private const int durationH = 48;
    private const float sectionDurationMin = 60;

    public List<ACReceiptSectionData_v1_0> sections;    

    public void Initialize()
    {
        this.sections = new List<ACReceiptSectionData_v1_0>();
        for (int i = 0; i < durationH; i++)
        {
            // The index is split into a day and an hour of January in year 1. For example, i = 25
            // gives day 2, hour 1, which is 01:00 on 2 January.
            int day = (i / 24) + 1;
            int hours = i % 24;

            if (day > 20)
            {
                break;
            }

            DateTime time = new DateTime(1, 1, day, hours, 0, 0);
            ACReceiptSectionData_v1_0 section = new ACReceiptSectionData_v1_0();
            section.Initialize(time, sectionDurationMin);
            this.sections.Add(section);
        }
    }

}
