/// <summary>
/// Contract for objects that can be returned to a pool through Pool().
/// </summary>
public interface IPoolable
{
	void Pool();
}
