/*
 * Passes when the in-game clock, as fractional hours, lies in the window from startTime up to
 * endTime.
 */
using UnityEngine;

public class TimeOfDayCondition : Condition {

	public float startTime;
	public float endTime;

	public override bool OnCheckCondition (object o) {
		float time = TimeMaster.GetTime().getHour()
					+ (TimeMaster.GetTime().getMinute()/60f)
					+ (TimeMaster.GetTime().getSecond()/3600f);

		// A window crossing midnight, e.g. 22 to 4, passes at 23 or 2 but not at 12.
		if (startTime > endTime) 
		{
			if ((time > startTime && time >= endTime)
				|| (time <= startTime && time < endTime))
			{
				return true;
			}
		}
		else if (time >= startTime && time < endTime)
		{
			return true;
		}

		return false;
	}
}
