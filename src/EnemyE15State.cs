/// <summary>
/// The flags of EnemyE15 that other enemies read when they touch it.
/// </summary>
public class EnemyE15State
{
    public bool Frozen { get; set; }
}
