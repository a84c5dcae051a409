using System;

/// <summary>
/// Time stamps counted from 1970-01-01: utc true counts UTC, false the local clock.
/// </summary>
public class TimeUtil
{
	private static readonly DateTime epoch = new DateTime(1970, 1, 1);

	public static long getNowTicket(bool utc)
	{
		return getNowTicketMs(utc) / 1000;
	}

	public static long getNowTicketMs(bool utc)
	{
		DateTime now = utc ? DateTime.UtcNow : DateTime.Now;
		return (long)(now - epoch).TotalMilliseconds;
	}
}
