/// <summary>
/// The flags of EnemyE16 that other enemies read when they touch it.
/// </summary>
public class EnemyE16State
{
    public bool Spin { get; set; }
    public bool Frozen { get; set; }
}
