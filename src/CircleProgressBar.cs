/*
 * Shows one IProgress at a time as a radial fill by writing its progress value to the image
 * material's _Angle float. InitializeProgressBar resets the angle to 0, subscribes to the new
 * progress and shows the image. The end or complete event unsubscribes all three handlers, clears
 * the reference and hides the image.
 */
using UnityEngine;

public class CircleProgressBar : MonoBehaviour
{
    public static CircleProgressBar instance;

    public UnityEngine.UI.Image uiImage;
    private IProgress _progress;
    private Material _mat;
    private int _anglePropertyID;

    void Start()
    {
        instance = this;
        _mat = uiImage.material;
        _anglePropertyID = Shader.PropertyToID("_Angle");
    }

    public void InitializeProgressBar(IProgress progress)
    {
        OnProgressUpdated(0f);

        // A later call before the end unsubscribes the earlier progress first.
        if (_progress != null)
            OnProgressEnd();

        _progress = progress;
        progress.progressEndEvent += OnProgressEnd;
        progress.ProgressCompleteEvent += OnProgressEnd;
        progress.progressUpdatedEvent += OnProgressUpdated;

        uiImage.enabled = true;
    }

    void OnProgressEnd()
    {
        _progress.ProgressCompleteEvent -= OnProgressEnd;
        _progress.progressEndEvent -= OnProgressEnd;
        _progress.progressUpdatedEvent -= OnProgressUpdated;
        _progress = null;
        uiImage.enabled = false;
    }

    void OnProgressUpdated(float newProgress)
    {
        _mat.SetFloat(_anglePropertyID, newProgress);
    }
}
