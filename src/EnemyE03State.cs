/// <summary>
/// The flags of EnemyE03 that other enemies read when they touch it.
/// </summary>
public class EnemyE03State
{
    public bool RunFast { get; set; }
    public bool RunReady { get; set; }
    public bool Spin { get; set; }
    public bool Frozen { get; set; }
}
