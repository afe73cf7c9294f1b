/*
 * Supplies extra description text with a leading newline so it can be appended to other text; a
 * null or empty desc gives an empty string.
 */
using UnityEngine;

public class AdditionalDescription : MonoBehaviour, IDescription 
{
    public string desc;

    public string description
    {
        get
        {
            if(desc != null && desc.Length > 0)
            {
                return "\n" + desc;
            }

            return string.Empty;
        }
    }

     Transform IDescription.transform
    {
        get
        {
            return this.transform;
        }
    }
}
