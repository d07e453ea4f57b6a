/// <summary>
/// The flags of EnemyE13 that other enemies read when they touch it.
/// </summary>
public class EnemyE13State
{
    public bool Frozen { get; set; }
}
