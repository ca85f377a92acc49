/// <summary>
/// Generic string serializer for reference types that also exposes a file extension and a deep
/// copy.
/// </summary>
public interface ISerializer<T> where T : class
{
	string Ext
	{
		get;
	}

	T DeserializeFromString(string objectData);

	string SerializeToString(T objectToSerialize);

	T DeepCopy(T objectToCopy);
}
