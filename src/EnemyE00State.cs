/// <summary>
/// The flags of EnemyE00 that other enemies read when they touch it.
/// </summary>
public class EnemyE00State
{
    public bool RunFast { get; set; }
    public bool RunReady { get; set; }
    public bool Frozen { get; set; }
}
