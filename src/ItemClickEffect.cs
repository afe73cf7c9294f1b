/*
 * Base class for item use effects. OnClickEffect checks CanApply and then the inherited conditions
 * against GetConditionsParam, and can ask for confirmation through the dialog. Apply runs the
 * subclass's OnApply, then the shared steps: actions, success sound, success message and possibly
 * consuming one item from the stack. Subclasses override the protected virtuals to change the
 * checks, messages, conditions target and the effect itself.
 */
using UnityEngine;

public class ItemClickEffect : Conditional {
    public AudioClip successSound;
    public bool confirmWithDialog;
    public string successMessage;
    public bool runActionsOnApply;
    public GameObject actionsGO;
    public bool consumeOnEffect = true;
    [Range(0, 1)]
    public float consumeChance = 1;

    public string failureMessage = "Unable to use that item now";
    public string dialogMessage = "Use item?";

    public void OnClickEffect() {
        // CanApply runs first, so subclasses can cache a target there for GetConditionsParam and
        // OnApply to use.
        if (CanApply() && CheckConditions(GetConditionsParam()))
        {
            if (confirmWithDialog)
            {
                DialogUI.instance.text = GetDialogMessage();
                DialogUI.instance.Show(OnDialogResponse);
            }
            else
            {
                Apply();
            }
        }
        else
        {
            var s = GetFailureMessage();
            if (s != null && s.Length > 0)
            {
                GUIMaster.ShowInfoText(s);
            }
        }
    }

    void Apply() {
        OnApply();

        if (runActionsOnApply)
        {
            if (actionsGO == null)
            {
                // With no actionsGO set, this object's own actions run. The field is then filled,
                // so later calls skip this check.
                actionsGO = gameObject;
            }
            actionsGO.RunActions(Player.instance.gameObject);
        }

        if (successSound)
        {
            SoundMaster.PlayQuick(successSound);
        }

        var s = GetSuccessMessage();
        if (s != null && s.Length > 0)
        {
            GUIMaster.ShowInfoText(s);
        }

        // Random.value lies in 0..1 inclusive, so consumeChance 1 always consumes, and 0.25
        // consumes about one use in four.
        if (consumeOnEffect && Random.value <= consumeChance)
        {
            // Get the item and modify stack size
            var item = GetComponent<Item>();
            if (item)
            {
                item.ModifyStackSize(-1);
            }
        }
    }

    protected virtual void OnApply() {
    }

    protected virtual bool CanApply() {
        return true;
    }

    protected virtual string GetDialogMessage() {
        return dialogMessage;
    }

    protected virtual string GetSuccessMessage() {
        return successMessage;
    }

    protected virtual string GetFailureMessage() {
        return failureMessage;
    }

    void OnDialogResponse(bool answer) {
        if (answer)
        {
            Apply();
        }
    }

    protected virtual Object GetConditionsParam()
    {
        return null;
    }
}
