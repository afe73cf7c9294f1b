/*
 * Describes an integer from WorldState stored under key, wrapped in textBefore and textAfter,
 * shown as value/max when maxValue is positive.
 */
using UnityEngine;

public class WorldStateIntDescription : MonoBehaviour, IDescription {
    public string[] key = new[] { string.Empty };
    [Tooltip("Set to zero for less to not show a max")] public int maxValue;
    public string textBefore;
    public string textAfter;
    [Tooltip("When set to false, the value will be set to maxValue when value is greater than maxValue")]public bool canExceed;

    public string description
    {
        get
        {
            int value = WorldState.instance.GetInt(key);
            string val;
            if (maxValue > 0)
            {
                // Example: value 7 with maxValue 5 shows 5/5, or 7/5 when canExceed is set.
                if (!canExceed && value > maxValue)
                {
                    value = maxValue;   
                }
                val = value + "/" + maxValue;
            }
            else
            {
                val = value.ToString();
            }

            // The leading newline puts this on its own line after other descriptions.
            return string.Format("\n{0} {1} {2}", textBefore, val, textAfter);
        }
    }

	void Start () {

	}

    Transform IDescription.transform
    {
        get { return transform; }
    }
}
