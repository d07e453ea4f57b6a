using UnityEngine;

/// <summary>
/// Bullet of EnemyE03, sharing its state class. Here only what EnemyE12 reads when the two
/// touch: its state, and FrozenHold, true while it is a frozen block being held or thrown.
/// </summary>
public class EnemyE03IdleBullet : MonoBehaviour
{
    public bool FrozenHold;
    public EnemyE03State EnemyState { get; protected set; }

    void Start()
    {
        EnemyState = new EnemyE03State();
    }
}
