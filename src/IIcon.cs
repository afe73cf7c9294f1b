/*
 * Extends IDescription and ITitle with a read-only icon Texture and Color.
 */
using UnityEngine;

public interface IIcon : IDescription, ITitle {

    Texture icon { get; }
    Color color { get; }
}
