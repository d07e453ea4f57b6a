/// <summary>
/// The flags of EnemyE01 that other enemies read when they touch it.
/// </summary>
public class EnemyE01State
{
    public bool Spin { get; set; }
    public bool Frozen { get; set; }
}
