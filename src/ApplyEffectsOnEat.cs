/*
 * When the required StaminaOnClick reports food eaten, copies this object's effects onto the
 * player through the static Effect.Transfer.
 */
using UnityEngine;

[RequireComponent(typeof(StaminaOnClick))]
public class ApplyEffectsOnEat : MonoBehaviour
{
	void Start()
    {
        StaminaOnClick soc = GetComponent<StaminaOnClick>();

        if (soc)
        {
            soc.foodConsumedEvent += OnEatFood;
        }
    }

    void OnEatFood()
    {
        Effect.Transfer(transform, Player.instance.transform);
    }
}
