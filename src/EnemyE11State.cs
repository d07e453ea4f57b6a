/// <summary>
/// The flags of EnemyE11 that other enemies read when they touch it.
/// </summary>
public class EnemyE11State
{
    public bool Frozen { get; set; }
}
