/// <summary>
/// The flags of Enemy1 that other enemies read when they touch it.
/// </summary>
public class Enemy1State
{
    public bool RunFast { get; set; }
    public bool RunReady { get; set; }
    public bool Spin { get; set; }
    public bool Frozen { get; set; }
}
