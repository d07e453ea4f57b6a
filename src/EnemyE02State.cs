/// <summary>
/// The flags of EnemyE02 that other enemies read when they touch it.
/// </summary>
public class EnemyE02State
{
    public bool Frozen { get; set; }
}
