/*
 * Stores a point or span of game time as whole seconds in primaryTime plus a fractional subSecond,
 * and derives second, minute, hour, day and year from it using TimeMaster.yearLength. Fractions
 * build up in subSecond and spill into primaryTime as whole seconds. It can also save and load
 * itself as separate component keys under a prefix.
 */
using UnityEngine;
using System;

[System.Serializable]
[ExecuteInEditMode]
public class TimeObject {


	public TimeObject(){
		primaryTime = 0;
		subSecond = 0;
	}

	public TimeObject(int y, int d, int h, int m, int s, float ss){
		// The long multipliers keep the products in 64-bit, so large years or days do not overflow
		// int.
		primaryTime = (long)y*(long)TimeMaster.yearLength*24L*60L*60L + d*24L*60L*60L + h*60L*60L + m*60L + s;
		subSecond = ss;
	}

	public TimeObject(int y, int d, int h, int m, int s){
		primaryTime = (long)y*(long)TimeMaster.yearLength*24L*60L*60L + d*24L*60L*60L + h*60L*60L + m*60L + s;
		subSecond = 0;
	}

	/// <summary>
	/// The single-value constructors leave subSecond at zero.
	/// </summary>
	public TimeObject(long p){
		primaryTime = p;
	}

	public TimeObject(double p){
		primaryTime = p;
	}

	public TimeObject(int p){
		primaryTime = p;
	}



	public TimeObject(long p, float ss){
		primaryTime = p;
		subSecond = ss;
	}

	public TimeObject(int p, float ss){
		primaryTime = p;
		subSecond = ss;
	}
	
	public TimeObject(double p, float ss){
		primaryTime = p;
		subSecond = ss;
	}

	public double primaryTime = 0;
	public float subSecond = 0;

	public static bool CompareTimes(TimeObject time1, TimeObject time2){
		// Returns true when time1 is at or after time2, including equal times.
		if (time1.primaryTime >= time2.primaryTime)
			return true;
		else
			return false;
	}

	public float getSubSecond(){
		return subSecond;
	}

	public int getSecond(){
		return (int)(primaryTime%60);
	}

	public int getMinute(){
		// Division is done on doubles and the cast truncates: 3725 seconds give minute 2, second 5
		// and hour 1.
		return (int)((primaryTime/60)%60);
	}

	public int getHour(){
		return (int)((primaryTime/60/60)%24);
	}

	public int getDay(){
		return (int)((primaryTime/60/60/24)%TimeMaster.yearLength);
	}

	public int getYear(){
		return (int)((primaryTime/60/60/24/TimeMaster.yearLength));
	}
	
	public void addSubSeconds(float s){
		subSecond += s;

		if (subSecond >= 1f)
		{
			addSeconds((int)subSecond);
			// The remainder keeps its sign: 1.2 adds 1 second and leaves 0.2, while -1.3 subtracts
			// 1 second and leaves -0.3.
			subSecond = subSecond % 1f;
		}else if (subSecond <= -1f)
		{
			addSeconds((int)subSecond);
			subSecond = subSecond % 1f;
		}
	}

	public void addSeconds(int s){
		primaryTime += s;

	}

	public void addMinutes(int m){
		primaryTime += m*60L;
	}

	public void addHours(int h){
		primaryTime += h*60L*60L;
	}

	public void addDays(int d){
		primaryTime += d*60L*60L*24L;
	}

	public void addYears(int y){
		// Without a TimeMaster instance no years are added, so Load then drops the year component.
		if (!TimeMaster.instance)
			return;
		primaryTime += y*60L*60L*24L*TimeMaster.yearLength;
	}
	
	public void Save(string prefix)
	{
		PlayerPrefs.SetInt(prefix+"year", getYear() );
		PlayerPrefs.SetInt(prefix+"day", getDay() );
		PlayerPrefs.SetInt(prefix+"hour", getHour() );
		PlayerPrefs.SetInt(prefix+"minute", getMinute() );
		PlayerPrefs.SetInt(prefix+"second", getSecond() );
		PlayerPrefs.SetFloat(prefix+"subSecond", getSubSecond() );
	}
	
	public void Load(string prefix)
	{
		if (PlayerPrefs.HasKey(prefix+"year"))
		{
			primaryTime = 0;
			addYears(PlayerPrefs.GetInt(prefix+"year"));
			addDays(PlayerPrefs.GetInt(prefix+"day"));
			addHours(PlayerPrefs.GetInt(prefix+"hour"));
			addMinutes(PlayerPrefs.GetInt(prefix+"minute"));
			addSeconds(PlayerPrefs.GetInt(prefix+"second"));

			subSecond = PlayerPrefs.GetFloat(prefix+"subSecond");
		}
	}

	public void DeleteSave(string prefix)
	{
		PlayerPrefs.DeleteKey(prefix+"year");
		PlayerPrefs.DeleteKey(prefix+"day");
		PlayerPrefs.DeleteKey(prefix+"hour");
		PlayerPrefs.DeleteKey(prefix+"minute");
		PlayerPrefs.DeleteKey(prefix+"second");
		PlayerPrefs.DeleteKey(prefix+"subSecond");
	}
	
}
