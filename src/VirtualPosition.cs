using UnityEngine;

using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Root of the recentered world. Objects parented here move with it, so shifting this transform
/// shifts the whole world at once.
/// </summary>
public class VirtualPosition : Conditional, ISavable{
	public event System.Action beforeRepositionEvent;
	public event System.Action postRepositionEvent;

	public static VirtualPosition instance = null;
	public Transform characterTransform; //The transform of the character. Should always have a position of {0, 0, 0}
	
	public static Vector3 WorldToVirtual(Transform t){ return WorldToVirtual(t.position); }
	public static Vector3 WorldToVirtual(Vector3 pos){
		//Make pos relative to the local transform instead of the master transform.
		//This way, the system works even if the master transform is rotated/translated
		return instance.transform.InverseTransformPoint(pos);
	}
	
	public static Vector3 VirtualToWorld(Vector3 pos){
		//Make pos relative to the local transform instead of the master transform.
		//This way, the system works even if the master transform is rotated/translated
		return instance.transform.TransformPoint(pos);
	}
	
	
	/// <summary>
	/// Parents the new object under the recentered root so later shifts carry it along. The
	/// world-space position is set after parenting, so it lands where asked.
	/// </summary>
	public static GameObject InstantiateGlobal(GameObject go, Vector3 position, Quaternion rotation){
		GameObject clone = (GameObject)GameObject.Instantiate(go);
		
		clone.transform.parent = VirtualPosition.instance.transform;
		clone.transform.position = position;
		clone.transform.rotation = rotation;
		
		return clone;
	}
	
	public static GameObject InstantiateGlobal(GameObject go){
		return InstantiateGlobal(go, Vector3.zero, Quaternion.identity);
	}
	
	public void Reposition(){
		if (!CheckConditions()){
			return;
		}
		
		// Listeners record their virtual positions here, before the world moves, so they can be
		// restored afterwards.
		if (beforeRepositionEvent != null){
			beforeRepositionEvent();
		}
		
		// Only the horizontal offset is removed, so heights stay as they are. Example: character
		// at (9000, 40, -200) moves the world by (-9000, 0, 200), putting the character back over
		// x = 0, z = 0.
		Vector3 p = new Vector3(characterTransform.position.x, 0f, characterTransform.position.z);
		transform.position -= p;
		
		if (postRepositionEvent != null){
			postRepositionEvent();
		}
	}

	//Saving
	public void OnSave(string prefix){
		// Keys become prefix + "VPPosX" and so on. Saving the root's world position lets a load
		// restore the same offset.
		prefix += "VP";
		PlayerPrefs.SetFloat(prefix + "PosX", transform.position.x);
		PlayerPrefs.SetFloat(prefix + "PosY", transform.position.y);
		PlayerPrefs.SetFloat(prefix + "PosZ", transform.position.z);
	}

	public void OnLoad(string prefix){
		prefix += "VP";
		// Only X is checked. Y and Z are assumed to have been written with it by OnSave.
		if (PlayerPrefs.HasKey(prefix + "PosX")){
			float x = PlayerPrefs.GetFloat(prefix + "PosX");
			float y = PlayerPrefs.GetFloat(prefix + "PosY");
			float z = PlayerPrefs.GetFloat(prefix + "PosZ");

			transform.position = new Vector3(x, y, z);
			characterTransform.position = new Vector3(0f, characterTransform.position.y, 0f);
			// The world jumps under the character, so the motor must not ride its platform across it.
			characterTransform.GetComponent<CharacterMotor>().movingPlatform.enabled = false;
			StartCoroutine(EnablePlayerMovingPlatform());
		}
		else{
			print("playerprefs didn't have key" + prefix + "PosX");
		}
	}

    public void OnDeleteSave(string prefix)
    {
        prefix += "VP";
        PlayerPrefs.DeleteKey(prefix + "PosX");
        PlayerPrefs.DeleteKey(prefix + "PosY");
        PlayerPrefs.DeleteKey(prefix + "PosZ");
    }

	IEnumerator EnablePlayerMovingPlatform(){
		yield return new WaitForSeconds(0.1f);
		characterTransform.GetComponent<CharacterMotor>().movingPlatform.enabled = true;
	}
	
	protected override void Awake(){
		base.Awake();
		
		//Singleton
		instance = this;
		if (SaveMaster.instance){
			// After a load puts back the saved offset, the world is recentered around the
			// character again; before a save too, so the saved offset holds the character's place.
			SaveMaster.instance.loadCompleteEvent += Reposition;
			SaveMaster.instance.preSaveEvent += Reposition;
		}
	}
	
	/// <summary>
	/// Current world offset, or zero when no instance exists yet.
	/// </summary>
	public static Vector3 position{
		get{
			if (instance){
				return instance.transform.position;
			}
			else{
				return Vector3.zero;
			}
		}
	}
}
