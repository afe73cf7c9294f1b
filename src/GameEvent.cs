/*
 * A switchable event with start and end callbacks, registered with EventMaster from Awake until
 * OnDestroy. StartEvent and EndEvent change isActive only on a real change and only while the
 * event is enabled. On each change they fire the delegate and then the virtual hook. When
 * timeDependent is set, CheckConditions reduces the current, start and end times to positions
 * within the recurrence period, then starts or ends the event from that window. It calls
 * OnCheckConditions in every case.
 */
using UnityEngine;
using System;

[Serializable]
public class GameEvent : MonoBehaviour {

	public enum enRecurrence{Once, hourly, daily, yearly};

	public Action startAction;
	public Action endAction;

	public string name = "NewEvent";
	public bool eventEnabled = true;
	public TimeObject startTime = new TimeObject(); 
	public TimeObject endTime = new TimeObject();
	public bool timeDependent = true;
	public bool isActive = false;
	public enRecurrence recurrence;
	public int period = 1;

	public void StartEvent(){
		// A disabled event ignores start and end requests and leaves isActive unchanged.
		if (eventEnabled == false){
			return;
		}
		// Repeated starts do nothing, so subscribers fire once per activation.
		if (isActive == false){
			isActive = true;
			if (startAction != null) {
				startAction();
			}
			OnStartEvent();
		}

	}

	public void EndEvent(){
		if (eventEnabled == false){
			return;
		}
		if (isActive == true){
			isActive = false;
			if (endAction != null) {
				endAction();
			}
			OnEndEvent();
		}
	}

	public void CheckConditions () {
		//handle activation cause
		if (timeDependent){
			TimeObject time = TimeMaster.GetTime();
			double sTime = 0;
			double eTime = 0;
			double currentTime = 0;
			switch (recurrence){
			case enRecurrence.Once:
				currentTime = time.primaryTime;
				sTime 		= startTime.primaryTime;
				eTime		= endTime.primaryTime;
				break;
			// Hourly compares seconds into the hour. For example, 12:30:15 gives 15 + 30*60 =
			// 1815.
			case enRecurrence.hourly:
				currentTime = time.getSecond()	   							+ time.getMinute()*60;
				sTime 		= startTime.getSecond()							+ startTime.getMinute()*60;
				eTime		= endTime.getSecond()							+ endTime.getMinute()*60;
				break;
			case enRecurrence.daily:
				currentTime = time.getSecond()	   + time.getMinute()*60	+ time.getHour()*60*60;
				sTime 		= startTime.getSecond()+ startTime.getMinute()*60	+ startTime.getHour()*60*60;
				eTime		= endTime.getSecond()  + endTime.getMinute()*60	+ endTime.getHour()*60*60;
				break;
			case enRecurrence.yearly:
				// Yearly subtracts the whole years, in seconds, from primaryTime, which leaves the
				// offset within the year.
				currentTime = time.primaryTime	- time.getYear()*60*60*24*TimeMaster.yearLength;
				sTime 		= startTime.primaryTime	- startTime.getYear()*60*60*24*TimeMaster.yearLength;
				eTime		= endTime.primaryTime - endTime.getYear()*60*60*24*TimeMaster.yearLength; 
				break;
			}

			//check to see if active
			if (isActive == false){
				if (sTime >= eTime){ //true if endTime == startTime or endTime is set < startTime this is allowed, because we assume endTIme is in the coming hour/day/year

					// A wrapping window, such as a daily start at 22:00 and end at 02:00, is
					// active from the start to the period's end and from the period's start up to
					// the end.
					if (currentTime >= sTime || currentTime < eTime){
						StartEvent();
					}
				}else{
					if (currentTime >= sTime && currentTime < eTime){
						StartEvent();
					}
				}
			}else{
				if (sTime >= eTime){
					// The event ends only in the gap from end to start, which is the complement of
					// the wrapping window.
					if (currentTime >= eTime && currentTime < sTime){
						EndEvent();
					}
				}else{	
					if (currentTime >= eTime || currentTime < sTime){
						EndEvent();
					}
				}
			}
		}
		OnCheckConditions();
	}

	public bool IsEventActive() {
		return isActive;
	}

	public virtual void OnStartEvent () {}
	public virtual void OnEndEvent () {}
	public virtual void OnCheckConditions () {}


	protected virtual void Awake(){
		EventMaster.instance.register(this);
	}

	protected virtual void Start () {}

	//call unregister on destroy
	void OnDestroy(){
		EventMaster.instance.unregister(this);
	}
}
