using UnityEngine;

/// <summary>
/// A projectile the player throws; enemies read its name, such as Fire or Snow, to know what hit
/// them.
/// </summary>
public class ProjectileB : MonoBehaviour
{
    public string NameProjectile;
}
