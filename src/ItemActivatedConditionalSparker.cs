/// <summary>
/// Sparks with no parameter whenever OnActivateItem is called.
/// </summary>
public class ItemActivatedConditionalSparker : ConditionalSparker
{
	public void OnActivateItem()
	{
		SparkConditional();
	}
}
