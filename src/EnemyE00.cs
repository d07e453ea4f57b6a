using UnityEngine;

/// <summary>
/// Only what EnemyE12 reads of this enemy when the two touch: its state, and FrozenHold, true
/// while it is a frozen block being held or thrown.
/// </summary>
public class EnemyE00 : MonoBehaviour
{
    public bool FrozenHold;
    public EnemyE00State EnemyState { get; protected set; }

    void Start()
    {
        EnemyState = new EnemyE00State();
    }
}
