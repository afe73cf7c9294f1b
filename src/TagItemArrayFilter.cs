/// <summary>
/// Accepts items carrying requiredTag; with not set, the XOR flips the result so items lacking the
/// tag are accepted instead.
/// </summary>
public class TagItemArrayFilter : Filter
{
    public ItemTag requiredTag;
    public bool not;

    public override bool DoesObjectBelong(object obj)
    {
        Item item = obj as Item;

        if (item != null)
        {
            return item.tags.Contains(requiredTag) ^ not;
        }

        return false;
    }
}
