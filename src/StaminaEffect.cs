/*
 * Base component for food effects. PlayerStamina asks OnUseStamina how to split a cost between
 * special and normal stamina. CopyTo clones a template onto a game object and runs OnInitialize
 * there. OnDestroy later runs OnTerminate, so subclasses can apply their changes in one hook and
 * undo them in the other.
 */
using UnityEngine;

// this class defines the behaviour inheritable for specific
// food effects. Special stamina is used up before normal food
// for the stamina uses listed in staminaTags.

public class StaminaEffect : MonoBehaviour, ISavable, IDescription {

    // allows specific foods to respond to specific uses of stamina
    public virtual bool OnUseStamina(float amount, PlayerStamina.StaminaTag tag, out PlayerStamina.StaminaChange staminaChange) {
        // A tag listed in staminaTags puts the whole amount on special stamina, and any other tag
        // puts all of it on normal; both paths return true, and a null staminaTags throws here.
        foreach (var t in staminaTags) {
            if (t == tag) {
                staminaChange = new PlayerStamina.StaminaChange(0, amount);
                return true;
            }
        }
        staminaChange = new PlayerStamina.StaminaChange(amount, 0);
        return true;
    }

    public virtual void OnUseStaminaEffect() {
    }


    /// <summary>
    /// Gates OnTerminate, so a copy that never ran OnInitialize is not undone when destroyed.
    /// </summary>
    private bool isInitialized;
    public int id;

    public void Initialize() {
        isInitialized = true;
        OnInitialize();
    }

    protected virtual void OnInitialize() {
        print("init special stamina");
    }

    protected virtual void OnTerminate() {
        print("terminating special stamina");
    }

    public Color color = Color.green;
    public float staminaAmount = 20;
    public bool alwaysUseSpecial = true;
    public PlayerStamina.StaminaTag[] staminaTags;

    public virtual StaminaEffect CopyTo(GameObject go) {
        // Subclasses add their own component type and copy their own fields in AddCopyToGO; the
        // shared fields are set here before Initialize runs.
        var effect = AddCopyToGO(go);
        effect.color = color;
        effect.staminaAmount = staminaAmount;
        // The array is assigned by reference, so the copy and the template share one staminaTags
        // array.
        effect.staminaTags = staminaTags;
        effect.Initialize();
        return effect;
    }

    virtual protected StaminaEffect AddCopyToGO(GameObject go) {
        return go.AddComponent<StaminaEffect>();
    }

    public void OnSave(string prefix) {
    }

    public void OnLoad(string prefix) {
    }

    public void OnDeleteSave(string prefix) {
    }

    public virtual string description {
        // For example, a staminaAmount of 20 reads "20 special food" followed by a newline.
        get { return (staminaAmount + " special food\n"); }
    }

    Transform IDescription.transform {
        get { return this.transform; }
    }

    void OnDestroy() {
        if (isInitialized) {
            OnTerminate();
        }
    }
}
