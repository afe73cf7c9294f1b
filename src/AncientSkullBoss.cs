/*
 * While enabled, this boss runs two endless attack timers as coroutines. One spawns a skull
 * explosion at skullPosition, and the other spawns explosions on a growing number of randomly
 * chosen pillar tops. Enabling the component also runs the OnEnableActions object's actions, and
 * disabling it runs the OnDisableActions object's actions. Disabling stops both timers, so
 * re-enabling restarts them from their first delay and from round one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(GameUnit))]
public class AncientSkullBoss : MonoBehaviour
{
    public GameObject SkullExplosionPrefab;
    public GameObject PillarExplosionPrefab;
    public GameObject OnEnableActions;
    public GameObject OnDisableActions;

    public Transform[] pillarTopLocations;
    public Transform skullPosition;

    public void OnEnable ()
    {
        StartCoroutine(SkullExplosionCoroutine());
        StartCoroutine(PillarExplosionCoroutine());

        if (OnEnableActions)
        {
            OnEnableActions.RunActions();
        }
    }

    public void OnDisable ()
    {
        StopAllCoroutines();

        if (OnDisableActions)
        {
            OnDisableActions.RunActions();
        }
    }

    IEnumerator SkullExplosionCoroutine ()
    {
        // The first skull attack comes 15 + 30 = 45 seconds after enabling, and later ones follow
        // every 30 seconds.
        yield return new WaitForSeconds(15);
        float timeBetweenAttacks = 30;

        while (true)
        {
            yield return new WaitForSeconds(timeBetweenAttacks);
            GameObject newGO = Instantiate(SkullExplosionPrefab, skullPosition.position, skullPosition.rotation) as GameObject;
            // Parenting the explosion to skullPosition makes it follow that transform's movement.
            newGO.transform.parent = skullPosition;
        }
    }

    IEnumerator PillarExplosionCoroutine ()
    {
        int round = 0;
        float timeBetweenAttacks = 15;

        int numOfFirePillars = 1; // Start with one fire pillar per round

        while (true)
        {
            // Rounds are counted before the wait, so round n fires at 15 × n seconds after
            // enabling.
            round++;

            yield return new WaitForSeconds(timeBetweenAttacks);

            // The pool is refilled from every pillar top each round, and each pick is removed from
            // it, so no pillar is chosen twice in one round. This needs at least numOfFirePillars
            // pillar tops, which is up to 3.
            List<Transform> pillarPool = new List<Transform>();
            pillarPool.AddRange(pillarTopLocations);

            for (int i = 0; i < numOfFirePillars; i++)
            {
                Transform pillarTransform = pillarPool[Random.Range(0, pillarPool.Count)];
                pillarPool.Remove(pillarTransform);

                GameObject newGO = Instantiate(PillarExplosionPrefab, pillarTransform.position, pillarTransform.rotation) as GameObject;
                newGO.transform.parent = pillarTransform;
            }

            // The count changes after this round's spawns, so rounds 1–3 spawn one pillar, rounds
            // 4–7 spawn two and round 8 onward spawns three.
            if (round == 3) // third round gets 2 fire pillars
                numOfFirePillars = 2;

            if (round == 7) // seventh round gets 3 fire pillars
                numOfFirePillars = 3;
        }
    }
}
