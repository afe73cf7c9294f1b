/*
 * Works like UICloseSequence, except that when nothing is left to hide it shows the last element
 * of the sequence.
 */
using System.Linq;

public class UICloseSequencePlusOpen : UICloseSequence
{
    public override void DoAction(object o)
    {
        if(!HideNextInSequence())
        {
            if (closeSequence.Length > 0)
            {
                closeSequence.Last().Show();
            }
        }        
    }
}
