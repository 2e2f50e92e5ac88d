/// <summary>
/// A component on a pooled object that knows its pool entry, so it can hand itself back.
/// </summary>
public interface IPooledObject
{
    PooledObject PoolReference { get; set; }
}
