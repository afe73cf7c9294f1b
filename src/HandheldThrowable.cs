/*
 * A held throwable whose force grows with how long the first action is held. Releasing spawns the
 * prefab facing the camera, credits its hit messages to the player, pushes it forward and takes
 * one item away.
 */
#pragma warning disable 0649

using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HandheldThrowable : HandheldModel
{
    public GameObject prefab;
    public float maxThrowForce = 1000;
    public float minThrowForce = 100;

    public float drawbackTime = 1; 
    private float _startDrawbackTime;

    public Vector3 throwPos;

    public override void OnAction1Down()
    {
        handGhettoAnimator.Move(throwPos, drawbackTime);
        _startDrawbackTime = Time.time;
    }

    public override void OnAction1Up()
    {
        float time = Time.time - _startDrawbackTime;
        // Lerp clamps its fraction: with forces 100 to 1000 and drawbackTime 1, a 0.5 s hold gives
        // 550 and any hold beyond 1 s gives 1000.
        float power = Mathf.Lerp(minThrowForce, maxThrowForce, time/drawbackTime);

        if (transform && prefab)
        {
            var go = VirtualPosition.InstantiateGlobal(prefab, transform.position, Framework.mainCamera.transform.rotation);
            go.SetActive(true);

            var messages = go.GetInterfacesInChildren<IHitMessageSource>();
            foreach (var m in messages)
            {
                m.hitMessage.transform = Player.instance.transform;
            }

            go.GetComponent<Rigidbody>().AddForce(go.transform.forward * power);
        }

        // This is checked before removal; when another item remains, inputs are dropped and come
        // back once the activation animation replays.
        if (item.stackSize > 1)
        {
            UnregisterInputs();
            PlayActivationAnimation();
        }

        Inventory.instance.RemoveItem(item, 1);
    }

    public override void ModifyHitMessages(IEnumerable<HitMessageComponent> components)
    {
        Debug.LogError("Tried to modify hit messages on a throwable (currently only potions): " + transform.name);
    }
}
