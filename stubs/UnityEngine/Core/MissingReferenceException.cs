// Stand-in for the engine's MissingReferenceException: the error for using an object after it was destroyed.
namespace UnityEngine
{
    public class MissingReferenceException : System.Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }
}
