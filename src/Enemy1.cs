using UnityEngine;

/// <summary>
/// Only what EnemyE12 reads of this enemy when the two touch: its state, and FrozenHold, true
/// while it is a frozen block being held or thrown.
/// </summary>
public class Enemy1 : MonoBehaviour
{
    public bool FrozenHold;
    public Enemy1State EnemyState { get; protected set; }

    void Start()
    {
        EnemyState = new Enemy1State();
    }
}
