/// <summary>
/// The flags of EnemyE07 that other enemies read when they touch it.
/// </summary>
public class EnemyE07State
{
    public bool Frozen { get; set; }
}
