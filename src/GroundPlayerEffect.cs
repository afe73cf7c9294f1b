/*
 * Raycasts down from 1000 units above this effect, for up to 3000 units, and moves the player 2
 * units above the first non-player physical surface hit.
 */
using UnityEngine;

public class GroundPlayerEffect : Effect 
{

    protected override void OnApply()
    {
        RaycastHit hit;

        if(Physics.Raycast(transform.position + new Vector3(0, 1000, 0), -Vector3.up, out hit, 3000f, LayerMaskMaster.GetMask(LayerMaskType.PhysicalMinusPlayer)))
        {
            Player.instance.transform.position = hit.point + new Vector3(0, 2, 0);
        }
    }
}
