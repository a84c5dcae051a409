/*
 * Holds a day count that starts at 0 and two DateTime values.
 */
using System;

public class WeekCard
{
    public int effectDay;
    public DateTime effectDate;
    public DateTime receiveDate;

    public WeekCard()
    {
        effectDay = 0;
    }
}
