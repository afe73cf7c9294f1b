/*
 * Owns the game clock. Each frame while playing and unpaused, it applies any pending wait and
 * advances time by real time scaled by the day length and the speed multiplier. It then copies the
 * result to TimeDisplay and records the frame's change as deltaTime. In edit mode it first
 * rebuilds the time from the TimeDisplay fields, so editing those fields sets the clock. It saves
 * and loads the time as whole components, and its static accessors read the instance set in Awake.
 */
using UnityEngine;
using System;

[ExecuteInEditMode]
public class TimeMaster : MonoBehaviour, ISavable {

    public static int yearLength = 365;

	public float realMinutesPerDay = 1;

	public float timeSpeedMultiplier = 1f;

	public TimeDisplay timeDisplay;

	public TimeObject time = new TimeObject();

	public bool pauseTime = false;
	public bool reverseTime = false;
	static TimeObject _deltaTime = new TimeObject(0);


	public static TimeObject GetTime(){
		// Returns a new object, so changing it leaves the clock alone; its subSecond is the field
		// default of zero.
		return new TimeObject(instance.time.primaryTime);
	}

	public static TimeMaster GetInstance(){
		return TimeMaster.instance;
	}

	public static double primaryTime { get{ return instance.time.primaryTime; } }
	public static double seconds { get{ return instance.time.primaryTime; } }

	public static TimeObject deltaTime { get{ return _deltaTime; } }

	[NonSerialized]
	public WaitMaster waitMaster;

	double waitTime = 0;
	
	public void waitForTime(double waitTimeTemp)
	{
		// Waits add up and are applied in one jump at the start of the next ProgressTime.
		waitTime += waitTimeTemp;
	}
	
	public void waitForTime(float waitTimeTemp)
	{
		waitForTime((double)waitTimeTemp);
	}

	public void waitForTime(int waitTimeTemp)
	{
		waitForTime((double)waitTimeTemp);
	}

	public void waitForTime(TimeObject waitTimeTemp)
	{
		waitForTime(waitTimeTemp.primaryTime);
	}
	

	public static TimeMaster instance;
	void Awake()
	{
		instance = this;
		SaveMaster.RegisterSavable(this);
		waitMaster = gameObject.GetComponent<WaitMaster>();
	}



	void Start () {
		if (!gameObject.GetComponent<TimeDisplay>())
			gameObject.AddComponent<TimeDisplay>();
		timeDisplay = gameObject.GetComponent<TimeDisplay>();
	}

	void Update () {
		var oldTime = new TimeObject(time.primaryTime);

		if (Application.isEditor && !Application.isPlaying)
		{
			instance = this;
			UpdateTime();
		}

		// Keeps the divisor in ProgressTime from reaching zero.
		if (realMinutesPerDay < 0.01f)
			realMinutesPerDay = 0.01f;

		if (!pauseTime && Application.isPlaying)
			ProgressTime();

		timeDisplay.updateTime();

		// Includes jumps from waits and from reversed time, so it can be negative.
		_deltaTime = new TimeObject(time.primaryTime - oldTime.primaryTime);





	}

	public void OnSave(string prefix)
	{
		string ClassTag = prefix + "TimeMaster";

		PlayerPrefs.SetInt(ClassTag+"Second", time.getSecond());
		PlayerPrefs.SetInt(ClassTag+"Minute", time.getMinute());
		PlayerPrefs.SetInt(ClassTag+"Hour", time.getHour());
		PlayerPrefs.SetInt(ClassTag+"Day", time.getDay());
		PlayerPrefs.SetInt(ClassTag+"Year", time.getYear());
	}

	public void OnLoad(string prefix)
	{
		string ClassTag = prefix + "TimeMaster";



		if (PlayerPrefs.HasKey(ClassTag+"Second"))
		{
			int s = PlayerPrefs.GetInt(ClassTag+"Second");
			int m = PlayerPrefs.GetInt(ClassTag+"Minute");
			int h = PlayerPrefs.GetInt(ClassTag+"Hour");
			int d = PlayerPrefs.GetInt(ClassTag+"Day");
			int y = PlayerPrefs.GetInt(ClassTag+"Year");

			// Subsecond is not stored, so it resets to zero on load.
			time = new TimeObject(y,d,h,m,s);
		}
	}


	public void OnDeleteSave(string prefix)
	{
		string ClassTag = prefix + "TimeMaster";
		
		PlayerPrefs.DeleteKey(ClassTag+"Second");
		PlayerPrefs.DeleteKey(ClassTag+"Minute");
		PlayerPrefs.DeleteKey(ClassTag+"Hour");
		PlayerPrefs.DeleteKey(ClassTag+"Day");
		PlayerPrefs.DeleteKey(ClassTag+"Year");
	}


	void ProgressTime(){
		time.primaryTime += waitTime;
		waitTime = 0;

		if (!reverseTime)
			time.addSubSeconds( (1440f / realMinutesPerDay) * timeSpeedMultiplier * Time.deltaTime );
		else
			time.addSubSeconds( -1 * (1440f / realMinutesPerDay) * timeSpeedMultiplier * Time.deltaTime );
	}

	void UpdateTime(){

		time.primaryTime = 0;

		time.addSeconds(timeDisplay.second);
		time.addMinutes(timeDisplay.minute);
		time.addHours(timeDisplay.hour);
		time.addDays(timeDisplay.day);
		time.addYears(timeDisplay.year);
	}




}
