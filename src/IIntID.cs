/// <summary>
/// Exposes a read-only integer identifier through the intID property.
/// </summary>
public interface IIntID {
	int intID {get;}
}
