/// <summary>
/// What a surface is made of, choosing the sound a hit or a step on it makes. Stored by number, so
/// append new types at the end.
/// </summary>
public enum SurfaceType
{
    Default,
    Water,
}
