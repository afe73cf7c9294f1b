using UnityEngine;




/// <summary>
/// Holds two action object fields and no behaviour of its own.
/// </summary>
public class SparkActionWhenPlayerInRadius : MonoBehaviour
{
    public GameObject enterActions;
    public GameObject leaveActions;
}
