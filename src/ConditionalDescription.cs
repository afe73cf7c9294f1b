/*
 * Adds text to a description only while the inherited conditions pass, with a leading newline;
 * otherwise it adds an empty string.
 */
using UnityEngine;

public class ConditionalDescription : Conditional, IDescription 
{
    public string text;

    public string description
    {
        get
        {
            if(CheckConditions())
            {
                return "\n" + text;
            }

            else
            {
                return string.Empty;
            }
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
