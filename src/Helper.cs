/*
 * Formats a count of seconds as minutes, seconds and hundredths, so 75.25 becomes "1:15.25".
 */
using UnityEngine;

public static class Helper {
	
	public static string SecondsToTime (float seconds)
	{
		int tt_sec = (int)seconds % 60;
		int tt_min = (int)seconds / 60;
		// The fraction after whole seconds is shown with two decimals by the .00 part of the
		// format.
		float tt_milsec = seconds - (int)seconds;
		string result = string.Format("{0:0}:{1:00}{2:.00}", 
		                              tt_min, tt_sec, tt_milsec);
		return result;
	}
}
