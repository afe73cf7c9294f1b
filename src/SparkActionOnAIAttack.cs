/*
 * Sparks actions each time the AIAttack raises its attack event. It uses this object's own
 * AIAttack when none is assigned.
 */
using UnityEngine;

public class SparkActionOnAIAttack : ActionSparker
{
    public AIAttack aiAttack;

    protected override void Start()
    {
        base.Start();
        if(aiAttack == null)
        {
            aiAttack = GetComponent<AIAttack>();
        }

        // Without an AIAttack, no subscription is made and the sparker never fires.
        if (aiAttack)
        {
            aiAttack.attackEvent += OnAIAttack;
        }
    }

    void OnAIAttack()
    {
        SparkAction();
    }
}
