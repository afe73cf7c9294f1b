/*
 * Burns a handheld torch for hoursDuration hours of WorldTimer time, with the timer running only
 * while the torch is equipped. The light dims as 1 − p² of the timer's completion p, and when the
 * timer ends the item is removed from its container and destroyed, and the player is told. Elapsed
 * time is saved and restored through ISavableData.
 */
using UnityEngine;

[RequireComponent(typeof(HandheldModel))]
public class Torch : MonoBehaviour, ISavableData 
{
    public float hoursDuration;
    public Light torchLight;
    public WorldTimer torchTimer;

    public float debugTime;

    /// <summary>
    /// Full brightness, read from the light's intensity in Awake.
    /// </summary>
    float maxBrightness;

    public void OnActivated()
    {
        torchTimer.paused = false;
    }

    public void OnDeactivated()
    {
        torchTimer.paused = true;
    }

    void Update()
    {
        if (!torchTimer.paused && torchLight != null)
        {
            // Example: half burned gives 1 − 0.25 = 0.75 of full brightness, so dimming speeds up
            // near the end.
            torchLight.intensity = maxBrightness * (1 -Mathf.Pow(torchTimer.percentComplete, 2f));
        }

        debugTime = torchTimer.percentComplete;
    }

    void Awake()
    {
        // Only a timer created here gets the duration and the end callback; an assigned torchTimer
        // keeps its own setup.
        if(torchTimer == null)
        {
            torchTimer = gameObject.AddComponent<WorldTimer>();
            // Hours are converted to seconds, so 2 hours becomes 7200.
            torchTimer.InitTimer(hoursDuration * 60 * 60);
            torchTimer.paused = true;
            torchTimer.onTimerEnd += onTorchTimerEnd;
        }

        if(torchLight != null)
        {
            maxBrightness = torchLight.intensity;
        }
    }

    void onTorchTimerEnd()
    {
        HandheldModel handheldModelComponent = GetComponent<HandheldModel>();
        HandheldItem handheldItemComponent = handheldModelComponent.handheldItem;

        Item item = handheldItemComponent.GetComponent<Item>();

        item.RemoveFromItemContainer();

        // Destroys the held item's whole object, not just this model.
        Destroy(handheldItemComponent.gameObject);

        GUIMaster.instance.AddInfoText("Your torch has burned out");
    }


        public SaveData GetSaveData(SaveData data)
        {
        
        SaveData.EnsureExistance(ref data);

        data.objectData["TorchElapsedTime"] = torchTimer.elapsedTime;
        
        return data;
        }

        public void LoadSaveData(SaveData data)
        {
        if(data != null)
        {
        
        TimeObject timeObj =  data.GetObjectData<TimeObject>("TorchElapsedTime");
        
        // A missing entry leaves the timer's elapsed time unchanged.
        if(timeObj != null)
        {
	        if(torchTimer != null)
	       	{
	       		torchTimer.elapsedTime = timeObj;
	       	}
	       	else
	       	{
	       		Debug.LogError("TorchTimer was null", this);
	       	}
        }


        }
        
        
        }

}
