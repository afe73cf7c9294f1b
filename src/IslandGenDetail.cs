/*
 * Holds the settings for one terrain detail layer and turns them into a Unity DetailPrototype.
 * CreateDetailPrototype can first re-roll the density, size, spread and color fields from their
 * curves with the supplied random iterator, then copies the results into a new prototype.
 * ApplyRandomVariation overwrites the serialized fields in place, so after a varied call the
 * inspector values are gone, and a later call starts from the already-varied colors. The spawn
 * height, steepness, target and spread consistency fields are not copied into the prototype; they
 * are only carried on this object.
 */
using UnityEngine;


/// <summary>
/// Serializable so instances can be edited as nested fields in the inspector.
/// </summary>
[System.Serializable]
public class IslandGenDetail
{
	public GameObject prototype;
	public Texture2D prototypeTexture;
	public Color healthyColor;
	public Color dryColor;
	public float minSpawnSteepness;

	[Tooltip("The average number of prototypes to be placed per block.")]
	public float targetPerBlock = 1f;
	[Tooltip("The maximum number of prototypes that can be placed in a single block.")]
	public int maximumPerBlock = int.MaxValue;
	[Range(0f, 1f)]
	public float spreadConsistency = 0.5f;
	public float minWidth = 1f;
	public float maxWidth = 1f;
	public float minHeight = 1f;
	public float maxHeight = 1f;
	public float noiseSpread = 0.05f;
	public float bendFactor = 1f;
	public DetailRenderMode renderMode = DetailRenderMode.Grass;
	
	public float maxSpawnHeight = float.PositiveInfinity;
	public float minSpawnHeight = 66f;
	public float blendSpawnHeight = 5f;
	public float maxSpawnSteepness = 42f;
	public float blendSpawnSteepness = 5f;

	[Tooltip("Causes foliage to be randomized island to island.")]
	public bool foliageVariation = true;
	[Tooltip("Y = spread consistency. X is randomized from 0 to 1.")]
	public AnimationCurve spreadConsistencyGraph = new AnimationCurve(
		new Keyframe(0f, 0f, 1f, 1f),
		new Keyframe(1f, 1f, 1f, 1f)
	);
	[Tooltip("Y = target per block. X is randomized from 0 to 1.")]
	public AnimationCurve targetPerBlockGraph = new AnimationCurve(
		new Keyframe(0f, 3f, 1f, 1f),
		new Keyframe(1f, 20f,1f, 1f)
	);
	[Tooltip("Y = noise spread. X is randomized from 0 to 1.")]
	public AnimationCurve noiseSpreadGraph = new AnimationCurve(
		new Keyframe(0f, 0f, 1f, 1f),
		new Keyframe(1f, 1f, 1f, 1f)
	);
	[Tooltip("Y = maximum height. X is randomized from 0 to 1.")]
	public AnimationCurve heightGraph = new AnimationCurve(
		new Keyframe(0f, 0.4f, 1f, 1f),
		new Keyframe(1f, 1f, 1f, 1f)
	);
	[Tooltip("Y = height variation amount. Y=0: no variation. Y=1: full variation--ranges from Height Graph at Y=0 to height chosen by Height Graph. X is randomized from 0 to 1.")]
	public AnimationCurve heightVariationGraph = new AnimationCurve(
		new Keyframe(0f, 0f, 1f, 1f),
		new Keyframe(1f, 1f, 1f, 1f)
	);
	[Tooltip("Y = maximum width. X is randomized from 0 to 1.")]
	public AnimationCurve widthGraph = new AnimationCurve(
		new Keyframe(0f, 0.5f, 1f, 1f),
		new Keyframe(1f, 1.25f,1f, 1f)
	);
	[Tooltip("Y = width variation amount. Y=0: no variation. Y=1: full variation--ranges from Width Graph at Y=0 to width chosen by Width Graph. X is randomized from 0 to 1.")]
	public AnimationCurve widthVariationGraph = new AnimationCurve(
		new Keyframe(0f, 0f, 1f, 1f),
		new Keyframe(1f, 1f, 1f, 1f)
	);
	[Tooltip("Y = blended color between Dry Color and Healthy Color (0 = dry, 1 = healthy). X is randomized from 0 to 1.")]
	public AnimationCurve colorGraph = new AnimationCurve(
		new Keyframe(0f, 0f, 2f, 2f),
		new Keyframe(1f, 1f, 0f, 0f)
	);
	[Tooltip("Y = the amount of variation in grass color. Y=0:no variation. Y=1: full variation--ranges from dryColor to color chosen by Color Graph. X is randomized from 0 to 1.")]
	public AnimationCurve colorVariationGraph = new AnimationCurve(
		new Keyframe(0f, 0f, 1f, 1f),
		new Keyframe(1f, 1f, 1f, 1f)
	);

	/// <summary>
	/// Create a new DetailPrototype using this IslandGenDetail's variables.
	/// </summary>
	/// <returns>The detail prototype.</returns>
	public DetailPrototype CreateDetailPrototype(RandomLibraryIterator rand)
	{
		// When false, the fields are used exactly as set in the inspector.
		if(foliageVariation)
		{
			ApplyRandomVariation(rand);
		}

		return new DetailPrototype
		{
			prototype = this.prototype,
			prototypeTexture = this.prototypeTexture,
			minWidth = this.minWidth,
			maxWidth = this.maxWidth,
			minHeight = this.minHeight,
			maxHeight = this.maxHeight,
			noiseSpread = this.noiseSpread,
			bendFactor = this.bendFactor,
			healthyColor = this.healthyColor,
			dryColor = this.dryColor,
			renderMode = this.renderMode,
		};
	}

	public void ApplyRandomVariation(RandomLibraryIterator rand)
	{
		// Each field takes its own draw, in this order, so reordering lines changes every later
		// value for the same iterator sequence.
		targetPerBlock = targetPerBlockGraph.Evaluate(rand.NextRange(0f, 1f));

		maxHeight = heightGraph.Evaluate(rand.NextRange(0f, 1f));
		// Variation v pulls minHeight from maxHeight down toward the curve's X=0 value: with
		// heightGraph(0)=0.4 and maxHeight 1, v=0 gives 1 (no variation) and v=1 gives 0.4.
		minHeight = heightGraph.Evaluate(0f) + (1f - heightVariationGraph.Evaluate(rand.NextRange(0f, 1f))) * (maxHeight - heightGraph.Evaluate(0f));

		maxWidth = widthGraph.Evaluate(rand.NextRange(0f, 1f));
		// Same scheme as height: with widthGraph(0)=0.5 and maxWidth 1.25, v=1 gives minWidth 0.5
		// and v=0 gives 1.25.
		minWidth = widthGraph.Evaluate(0f) + (1f - widthVariationGraph.Evaluate(rand.NextRange(0f, 1f))) * (maxWidth - widthGraph.Evaluate(0f));

		noiseSpread = noiseSpreadGraph.Evaluate(rand.NextRange(0f, 1f));

		// Clamped because an edited curve can leave 0..1, while spreadConsistency is ranged 0..1.
		spreadConsistency = Mathf.Clamp01(spreadConsistencyGraph.Evaluate(rand.NextRange(0f, 1f)));

		// Blends from the current dry color to the current healthy color by the color curve's
		// value.
		healthyColor = Color.Lerp(dryColor, healthyColor, colorGraph.Evaluate(Mathf.Clamp01(rand.NextRange(0f, 1f))));
		// Runs after the line above, so it blends toward the new healthy color: a variation of 1
		// keeps the old dry color, and 0 makes dry equal healthy so the grass shows no color
		// variation.
		dryColor = Color.Lerp(dryColor, healthyColor, 1f - Mathf.Clamp01(colorVariationGraph.Evaluate(rand.NextRange(0f, 1f))));
	}
}
