/*
 * Plain flag holder for EnemyE12; Initialize clears all four flags, after which EnemyE12.Start
 * sets Idle.
 */
using UnityEngine;

public class EnemyE12State
{

    public EnemyE12State()
    { }

    public bool Die { get; set; }

    public bool Frozen { get; set; }
    public bool Idle { get; set; }
    public bool DieBurn { get; set; }
    public virtual void Initialize()
    {
        Die = false;
        Frozen = false;

        Idle = false;
        DieBurn = false;

    }
}
