/// <summary>
/// Sparks once, with no parameter, right after the base Start runs.
/// </summary>
public class SparkConditionalOnStart : ConditionalSparker
{
	protected override void Start()
	{
		base.Start();
		SparkConditional();
	}
}
