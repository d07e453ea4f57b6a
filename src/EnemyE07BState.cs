/// <summary>
/// The flags of EnemyE07B that other enemies read when they touch it.
/// </summary>
public class EnemyE07BState
{
    public bool Frozen { get; set; }
}
