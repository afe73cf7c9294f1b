using UnityEngine;

// Basic interface that returns a string
// title for an object

public interface ITitle {

	/// <summary>
	/// Read-only here; the implementer decides the title, and callers cannot assign it.
	/// </summary>
	string title {get;}
}
