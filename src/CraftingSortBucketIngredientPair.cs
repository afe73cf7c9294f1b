/// <summary>
/// One bucket of a CraftingSort with the ingredient placed in it.
/// </summary>
public class CraftingSortBucketIngredientPair<T>
{
    public T bucket;
    public T ingredient;

    public CraftingSortBucketIngredientPair(T bucket, T ingredient)
    {
        this.bucket = bucket;
        this.ingredient = ingredient;
    }
}
