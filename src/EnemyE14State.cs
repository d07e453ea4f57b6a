/// <summary>
/// The flags of EnemyE14 that other enemies read when they touch it.
/// </summary>
public class EnemyE14State
{
    public bool Frozen { get; set; }
}
