/// <summary>
/// Hands out a value once: Add gives it the first time and 0 until Remove, which gives it back
/// negated, once. Adding the results to a total adds the value at most once.
/// </summary>
public class AddOnceEnforcer
{
	float _value;
	bool _added;

	public AddOnceEnforcer(float value)
	{
		_value = value;
	}

	public float Add()
	{
		if (_added)
		{
			return 0f;
		}
		_added = true;
		return _value;
	}

	public float Remove()
	{
		if (!_added)
		{
			return 0f;
		}
		_added = false;
		return -_value;
	}
}
