/*
 * Holds the clock's broken-down fields for viewing and editing; updateTime copies them from
 * TimeMaster's time and does nothing if no TimeMaster exists.
 */
using UnityEngine;

public class TimeDisplay : MonoBehaviour {

	[Range(0,59)]
	public int second;
	[Range(0,59)]
	public int minute;
	[Range(0,23)]
	public int hour;
	public int day;
	public int year;

	public TimeObject toDisplay;

	public bool update = true;
	
	public long getTime(){
		// Converts back to total seconds: 1 hour, 2 minutes and 5 seconds give 3725.
		return second + (minute*60L) + (hour*60L*60L) + (day*60L*60L*24L) + (year * (TimeMaster.yearLength*24L*60L*60L));
	}

	public void updateTime(){
		if (!TimeMaster.GetInstance())
		{
			return;
		}
		toDisplay = TimeMaster.GetInstance().time;
		second = toDisplay.getSecond();
		minute = toDisplay.getMinute();
		hour = toDisplay.getHour();
		day = toDisplay.getDay();
		year = toDisplay.getYear();
	}

	void Start () {
	}
	
	void Update () {
	}
}
