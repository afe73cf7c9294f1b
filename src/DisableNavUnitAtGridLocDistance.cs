using UnityEngine;

[RequireComponent(typeof(NavUnit))]
[RequireComponent(typeof(AIMovement))]
public class DisableNavUnitAtGridLocDistance : DisableAtGridLocDistance {
    protected override void Start() {
        //assign them without fuss, base.Start() could still have non-fatal errors.
        this.components = new MonoBehaviour[2];
        this.components[0] = GetComponent<NavUnit>();
        this.components[1] = GetComponent<AIMovement>();

        // base.Start() runs only after both components are in the array, so it sees them.
        base.Start();
    }
}
