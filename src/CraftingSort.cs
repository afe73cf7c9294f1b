using System.Collections.Generic;

/// <summary>
/// Places ingredients into buckets, at most one ingredient per bucket and one bucket per ingredient.
/// An ingredient fits a bucket when it carries every ID the bucket asks for; a bucket asking for
/// none takes any ingredient. A solution places every ingredient, while buckets may stay empty.
/// Example: buckets {1} and {2}, ingredients {1, 2} and {1}: the first ingredient fills {1}, then
/// moves over to {2} so the second can take {1}.
/// </summary>
public class CraftingSort<T>
{
    private class Entry
    {
        public T reference;
        public List<int> ids;

        public Entry(T reference, List<int> ids)
        {
            this.reference = reference;
            this.ids = ids ?? new List<int>();
        }
    }

    private List<Entry> _buckets = new List<Entry>();
    private List<Entry> _ingredients = new List<Entry>();

    // Index of the ingredient in each bucket and of the bucket holding each ingredient, -1 for none.
    private int[] _bucketIngredient;
    private int[] _ingredientBucket;
    private bool _sorted;

    public void AddBucket(T reference, List<int> ids)
    {
        _buckets.Add(new Entry(reference, ids));
        _sorted = false;
    }

    public void AddIngredient(T reference, List<int> ids)
    {
        _ingredients.Add(new Entry(reference, ids));
        _sorted = false;
    }

    public bool DoesSolutionExist()
    {
        Sort();

        foreach (int bucket in _ingredientBucket)
        {
            if (bucket < 0)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Buckets left without an ingredient, in the order they were added.
    /// </summary>
    public T[] GetEmptyBucketReferences()
    {
        Sort();

        List<T> empty = new List<T>();

        for (int b = 0; b < _buckets.Count; b++)
        {
            if (_bucketIngredient[b] < 0)
            {
                empty.Add(_buckets[b].reference);
            }
        }

        return empty.ToArray();
    }

    /// <summary>
    /// The filled buckets with their ingredients, in the order the buckets were added.
    /// </summary>
    public List<CraftingSortBucketIngredientPair<T>> GetBucketIngredientPairs()
    {
        Sort();

        List<CraftingSortBucketIngredientPair<T>> pairs = new List<CraftingSortBucketIngredientPair<T>>();

        for (int b = 0; b < _buckets.Count; b++)
        {
            int i = _bucketIngredient[b];

            if (i >= 0)
            {
                pairs.Add(new CraftingSortBucketIngredientPair<T>(_buckets[b].reference, _ingredients[i].reference));
            }
        }

        return pairs;
    }

    /// <summary>
    /// Fills the buckets in the order they were added, moving placed ingredients along when that
    /// makes room (augmenting paths). A bucket once filled stays filled, so earlier buckets win
    /// when not all can be filled, and the most ingredients possible end up placed.
    /// </summary>
    private void Sort()
    {
        if (_sorted)
        {
            return;
        }

        _bucketIngredient = new int[_buckets.Count];
        _ingredientBucket = new int[_ingredients.Count];

        for (int b = 0; b < _bucketIngredient.Length; b++)
        {
            _bucketIngredient[b] = -1;
        }

        for (int i = 0; i < _ingredientBucket.Length; i++)
        {
            _ingredientBucket[i] = -1;
        }

        for (int b = 0; b < _buckets.Count; b++)
        {
            TryFill(b, new bool[_ingredients.Count]);
        }

        _sorted = true;
    }

    private bool TryFill(int bucket, bool[] visited)
    {
        for (int i = 0; i < _ingredients.Count; i++)
        {
            if (visited[i] || !Fits(_buckets[bucket], _ingredients[i]))
            {
                continue;
            }

            visited[i] = true;

            // Takes a free ingredient, or one whose bucket can be filled by another ingredient.
            if (_ingredientBucket[i] < 0 || TryFill(_ingredientBucket[i], visited))
            {
                _ingredientBucket[i] = bucket;
                _bucketIngredient[bucket] = i;
                return true;
            }
        }

        return false;
    }

    private static bool Fits(Entry bucket, Entry ingredient)
    {
        foreach (int id in bucket.ids)
        {
            if (!ingredient.ids.Contains(id))
            {
                return false;
            }
        }

        return true;
    }
}
