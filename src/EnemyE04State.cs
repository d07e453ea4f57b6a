/// <summary>
/// The flags of EnemyE04 that other enemies read when they touch it.
/// </summary>
public class EnemyE04State
{
    public bool Frozen { get; set; }
}
