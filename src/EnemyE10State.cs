/// <summary>
/// The flags of EnemyE10 that other enemies read when they touch it.
/// </summary>
public class EnemyE10State
{
    public bool Frozen { get; set; }
}
