/*
 * Exposes a float progress value plus start, end, complete and float-carrying update events.
 */
using System;

public interface IProgress {
    event Action progressStartEvent;
    event Action progressEndEvent;
    event Action ProgressCompleteEvent;

    event Action<float> progressUpdatedEvent;
    float progress { get; }
}
