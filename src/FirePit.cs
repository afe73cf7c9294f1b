/*
 * Runs a fire pit that burns for a fixed time and picks which interaction actions to run depending
 * on whether it is lit. Lighting adds a WorldTimer component set to 20 hours, and when that timer
 * ends it unlights the fire. The burn model is shown while lit. The elapsed burn time is the only
 * saved state, and loading it relights the fire from that point.
 */
using UnityEngine;


public class FirePit : MonoBehaviour, ISaveData 
{
	public GameObject burnModel;
	public WorldInteractable worldInteractable;

	public GameObject notLitInteractActions;
	public GameObject litInteractActions;

	readonly int _burnHours = 20;

	WorldTimer timer;

    /// <summary>
    /// The fire counts as lit exactly while a timer component is held. After Destroy removes it,
    /// Unity's null comparison reports it as null.
    /// </summary>
    public bool isFireLit
    {
        get
        {
            if (timer == null)
            {
                return false;
            }
            return true;
        }
    }

	public void LightFire(TimeObject elapsedTime)
	{
		timer = gameObject.AddComponent<WorldTimer>();
		timer.InitTimer(new TimeObject(0,0,_burnHours,0,0));
        // Elapsed time is set after InitTimer, so a loaded fire resumes partway through its 20
        // hours instead of starting over.
        timer.elapsedTime = elapsedTime;
		timer.onTimerEnd += UnlightFire;
		burnModel.SetActive(true);
	}

    public void LightFire()
    {
        LightFire(new TimeObject());
    }

	public void UnlightFire()
	{
		if (timer)
		{
			Destroy(timer);
		}
		burnModel.SetActive(false);
	}

    public object GetSaveData()
    {
        if (timer != null)
        {
            return timer.elapsedTime;
        }
        return null;
    }

    public void LoadSaveData(object data)
    {
        TimeObject time = data as TimeObject;
        if (time != null)
        {
            LightFire(time);
        }
    }


    /// <summary>
    /// If LoadSaveData has already lit the fire before Start, the timer exists and the fire keeps
    /// burning; otherwise the model is hidden.
    /// </summary>
    void Start()
    {
        if (timer == null)
        {
            UnlightFire();
        }
        worldInteractable.interactEvent += OnInteract;
    }

	void OnInteract()
	{
		if (isFireLit)
		{
			ActionHelper.RunActions(litInteractActions);
		}
		else
		{
			ActionHelper.RunActions(notLitInteractActions);
		}
	}




}
