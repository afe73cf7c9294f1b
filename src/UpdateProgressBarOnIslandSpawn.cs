/*
 * Fills a progress bar as the count of islands still spawning falls. The highest count seen marks
 * the total, and each lower count sets percent to the finished fraction. The bar goes back to 0.1
 * whenever drawTarget starts drawing.
 */
using UnityEngine;

public class UpdateProgressBarOnIslandSpawn : MonoBehaviour {

    public GUIObject drawTarget;

    private GUIProgressBar progressBar;
    private int highestCount;
	// Use this for initialization
	void Start () {
        progressBar = GetComponent<GUIProgressBar>();

        progressBar.percent = 0.1f;

        drawTarget.drawStateChangeEvent += OnParentDrawstateChange;

        IslandPlacement.instance.spawningIslandsCountChangeEvent += OnIslandCountChange;
	}

    private void OnIslandCountChange(int count)
    {
        if (count > highestCount)
        {
            highestCount = count;
        }
        else if (highestCount != 0)
        {
            // With a peak of 8 and 2 still spawning, percent is (8 - 2) / 8 = 0.75.
            progressBar.percent = (highestCount - count) / (float)highestCount;
        }
    }

    private void OnParentDrawstateChange(bool state)
    {
        if(state)
        {
            highestCount = 0;
            progressBar.percent = 0.1f;
        }
    }
}
