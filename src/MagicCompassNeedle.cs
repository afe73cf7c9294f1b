/*
 * Turns a compass needle toward a MagicCompassTarget whose targetTag matches, chosen from the
 * targets on the island at the player's grid location. Targets are gathered on enable and whenever
 * the player's grid cell changes; if the island is still spawning, gathering waits for its
 * spawn-complete callback. Each frame the needle picks a target, works out the world bearing to it
 * relative to the player's yaw, and accelerates toward that angle with damped velocity. With no
 * target it heads for a new random angle each frame, so it wanders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MagicCompassNeedle : MonoBehaviour 
{
    /// <summary>
    /// Angular acceleration per second toward the target angle.
    /// </summary>
    public float rotationSpeed =1;
    /// <summary>
    /// Multiplier applied to velocity each frame: below 1 it damps the swing, and at 1 the needle
    /// keeps all its momentum.
    /// </summary>
    public float dampening = 1;

    public float directionOffset;
    public string targetTag = string.Empty;

    public IslandGenerator islandObject;

    /// <summary>
    /// When true the closest target is tracked; when false a random target is picked on each
    /// selection.
    /// </summary>
    public bool trackClosest =true;
    public MagicCompassTarget currentTarget;
    public List<MagicCompassTarget> currentObjects;

    float targetAngle;
    float velocity;

    GridPosition currentGridPos = GridPosition.zero;

    public List<MagicCompassTarget> GetTrackableObjects()
    {
        if(islandObject == null || IslandPlacement.instance)
        {
            islandObject = GetCurrentIslandObject();
        }

        
            if (islandObject != null)
            {
            if (islandObject.isSpawning)
            {
                // Returns null for now; the callback fills currentObjects once spawning ends.
                islandObject.OnSpawnCompleteObserver += GetTrackableObjectsIslandSpawned; 
                return null;
            }
            else
            {
                // Only targets whose tag matches exactly are tracked, including the empty default.
                return islandObject.gameObject.GetComponentsInChildren<MagicCompassTarget>().Where(n => n.targetTag == targetTag).ToList<MagicCompassTarget>();
            }
           
                
            }
       
            return null;
    }

    public void GetTrackableObjectsIslandSpawned(IslandGenerator islandGenerator)
    {
        currentObjects = GetTrackableObjects();
    }

    public float GetDirectionOffset(Transform targetTransform)
    {
        // Height is dropped. Example: a target 1 unit along +X gives an angle of 90 and a cross
        // product pointing up, so +90; along -X gives -90.
        Vector3 toTarget = new Vector3(targetTransform.position.x - transform.position.x, 0, targetTransform.position.z - transform.position.z);
        
        float angle = Vector3.Angle(Vector3.forward, toTarget);

        float sign = Mathf.Sign(Vector3.Dot(Vector3.up, Vector3.Cross(Vector3.forward, toTarget)));

        return angle * sign;
    }

    public MagicCompassTarget SelectTrackableObject()
    {
        if (currentObjects != null && currentObjects.Count > 0)
        {
            MagicCompassTarget closest;

            if(trackClosest)
            {
                closest = currentObjects[0];
                float closestDist = Mathf.Infinity;

                // Null entries, such as destroyed targets, are skipped when comparing distances.
                for (int i = 0; i < currentObjects.Count; i++)
                {
                    if (currentObjects[i] == null)
                    {
                        continue;
                    }

                    float dist = Vector3.Distance(currentObjects[i].transform.position, transform.position);

                    if (dist < closestDist)
                    {
                        closest = currentObjects[i];
                        closestDist = dist;
                    }
                }

                return closest;
            } 
            else
            {
                // Random mode picks again on every call, and Update calls this every frame.
                int index = UnityEngine.Random.Range(0, currentObjects.Count);
                return currentObjects[index];

            }
        }
        return null;
    }

	
	// Update is called once per frame
	void Update () 
    {
          float targetAngle;
          if(currentTarget == null)
          {
              if(currentObjects != null && currentObjects.Count > 0)
              {
                // Destroyed targets compare equal to null in Unity, so they are pruned before a
                // new target is chosen.
                currentObjects.RemoveAll(item => null == item);
                          currentTarget = SelectTrackableObject();

              }
              
              directionOffset = UnityEngine.Random.value * 360 ;
              targetAngle = directionOffset;
          }
          else
          {
              directionOffset = GetDirectionOffset(currentTarget.transform);
              // Subtracting the player's yaw makes the bearing relative to the player's facing.
              // Example: a target at bearing 90 with the player at yaw 90 gives 0.
              targetAngle = -Player.instance.transform.eulerAngles.y + directionOffset;
          }

         // The target is chosen again every frame after the angle is computed, so the closest
         // target can change mid-swing.
         currentTarget = SelectTrackableObject();

        float fromAngle = transform.localEulerAngles.y;

        // Only the sign of the shortest turn is used, not its size, so the needle overshoots and
        // swings back until dampening settles it.
        float movementDirection = ShortestRotDirection(fromAngle, targetAngle);

        //rotate
        velocity += movementDirection * Time.deltaTime * rotationSpeed;
        
        velocity *= dampening;

        // Velocity is the number of degrees added to the needle's local yaw this frame.
        transform.localEulerAngles = new Vector3(0,fromAngle + velocity, 0);


        // Gathering again on a grid change picks up the targets of an island the player has just
        // entered.
        if (IslandPlacement.instance.GetPlayerGridLoc() != currentGridPos)
        {
            currentGridPos = IslandPlacement.instance.GetPlayerGridLoc();
            currentObjects = GetTrackableObjects();
        } 
	}

    void OnEnable()
    {
        currentObjects = GetTrackableObjects();
        currentTarget = SelectTrackableObject();
    }

    IslandGenerator GetCurrentIslandObject()
    {
        if(!IslandPlacement.instance)
        {
            return null;
        }

          GridPosition islandGridPos = IslandPlacement.instance.GetPlayerGridLoc();

          // DoesContainIsland can rewrite islandGridPos through its out parameter, and the
          // rewritten cell is then used to fetch the generator.
          if(IslandPlacement.instance.DoesContainIsland(islandGridPos, out islandGridPos))
          {
              IslandGenerator islandGen = IslandPlacement.instance.GetIslandGeneratorForGridLoc(islandGridPos);

              return islandGen;
          }

          return null;
    }

    /// <summary>
    /// Returns the signed shortest turn in degrees, positive toward larger angles and negative
    /// toward smaller ones, after negative inputs are shifted up by 360.
    /// </summary>
    private float ShortestRot(float from, float to)
    {
        if(from < 0) {
            from += 360;
        }

        if(to < 0) {
            to += 360;
        }

        // Return early if:
        // -equal, or
        // -from == 360 and to == 0, or
        // -from == 0 and to == 360
        if (from == to
            || (from == 0 && to == 360)
            || (from == 360 && to == 0)) {
            return 0.0f;
        }

        // Example: from 350 to 10 gives v1 = 20 and v2 = 340, so the result is +20; from 10 to 350
        // takes the branch below and returns -20.
        var v1 = 360f - from + to;  // Vector length from A to B going up
        var v2 = from - to;         // Vector length from A to B going down

        // A < B?
        if (from < to) {
            if(to > 0)
            {
                v1 = to - from; // Vector length from A to B going up
                v2 = 360 - to + from; // Vector length from A to B going down
            }
            else
            {
                v1 = 360 - to + from;
                v2 = to - from;
            }
        }

        return v1 <= v2 ? v1 : -v2;
    }

    private float ShortestRotDirection(float from, float to)
    {
        // A result of zero counts as positive.
        return ShortestRot(from, to) >= 0 ? 1 : -1;
    }
}
