/*
 * Rebuilds the whole scene from nothing. It destroys every existing object, inactive ones
 * included, then creates a solid platform on layer 8, the player, and an EnemyE12 crawler with its
 * tuning values and helper objects. The manager and screen scripts each get an object of their
 * own, and Parts uses reflection to fill each screen's public GameObject, Component and AudioClip
 * fields. A row of small tagged triggers high above the platform holds the things that can touch
 * the crawler. Find lets the host look these objects up by name or by parent and name.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds one level's scene as the editor would: every part that a script's field refers to is
/// its own GameObject, named after that field. Blank Sprites and AudioClips stand in for the
/// missing art and sound.
/// </summary>
public static class Level
{
    public static void Build()
    {
        // Passing true takes inactive objects too, so nothing from an earlier build survives; a
        // child already destroyed along with its parent is passed over by the destroyed check
        // inside Destroy.
        foreach (var old in Object.FindObjectsOfType<Transform>(true))
        {
            Object.Destroy(old.gameObject);
        }

        var platform = Make("Platform", 0, 0);
        // Layer 8 is the one bit set in the masks below: 1 << 8 = 256.
        platform.layer = 8;
        // A solid 4 x 1 box centred on the origin, so its top edge is at y = 0.5 and it spans x
        // from -2 to 2.
        Box(platform, 4, 1, false);
        Make("Player", -6, 0).tag = "Player";

        // With a 0.5 box centred at y = 0.85, the crawler's bottom edge is at 0.6, just above the
        // platform's top at 0.5.
        var crawler = Make("EnemyE12", 0, 0.85f);
        crawler.AddComponent<Rigidbody2D>();
        Box(crawler, 0.5f, 0.5f, true);
        var enemy = crawler.AddComponent<EnemyE12>();
        enemy.speed = 1;
        enemy.tg = 0.6f;
        enemy.offSet = 0.25f;
        enemy._holeDetectionRayLength = 0.5f;
        enemy.PlatformMask = enemy.LayerMask = 1 << 8;
        enemy.RayLength = 0.5f;
        enemy.HightDie = 1;
        enemy.EndValueDie = new Vector3(2, -3, 0);
        enemy.PointsToAdd = 50;
        // Created at the crawler's own position before parenting; SetParent keeps that world
        // position, and the Transform.position setter then carries this child along whenever the
        // crawler moves.
        enemy.ground = Make("ground", 0, 0.85f);
        enemy.ground.transform.SetParent(crawler.transform);
        // Parked at y = -10, away from the platform and the trigger row.
        enemy.CubeIce = Make("CubeIce", 0, -10);
        enemy.Hiteffect = Make("Hiteffect", 0, -10);
        enemy.FireBurn = Make("FireBurn", 0, -10);
        enemy.textPoint = Make("textPoint", 0, -10);
        // Text has to be on the object before MoveText, because MoveText.SetText writes through
        // GetComponent<Text>().
        enemy.textPoint.AddComponent<Text>();
        enemy.textPoint.AddComponent<MoveText>();

        // Putting these managers in the scene lets PersistentSingleton.Instance find them, instead
        // of making fresh objects on first use.
        Make("GameManager", 0, 0).AddComponent<GameManager>();
        Make("SoundsManager", 0, 0).AddComponent<SoundsManager>();
        Parts(Make("UIManager", 0, 0).AddComponent<UIManager>());
        Make("advalue", 0, 0).AddComponent<advalue>();
        Parts(Make("UIShop", 0, 0).AddComponent<UIShop>());
        Parts(Make("UITimeOut", 0, 0).AddComponent<UITimeOut>());
        var tutorial = Make("UITutorial", 0, 0).AddComponent<UITutorial>();
        Parts(tutorial);
        // tut is the child that Parts has just made; the three sprites are named sprite0, sprite1
        // and sprite2.
        tutorial.tut.AddComponent<Image>();
        tutorial.sprite = Enumerable.Range(0, 3).Select(i => new Sprite { name = "sprite" + i }).ToArray();
        Parts(Make("UIUpdateLevel", 0, 0).AddComponent<UIUpdateLevel>());

        string[] killers = { "Kill", "KillAll", "Thung", "Boom", "Disable", "Lava" };
        for (int i = 0; i < killers.Length; i++)
        {
            // Slots 0 to 5 put these triggers at x = -6, -4.5, -3, -1.5, 0 and 1.5, each tagged
            // with its own name.
            Trigger(killers[i], i).tag = killers[i];
        }
        foreach (var projectile in new[] { "Fire", "Snow" })
        {
            // Fire takes slot 6 (x = 3) and Snow takes slot 7 (x = 4.5). Both share the
            // ProjectileMain tag, so only NameProjectile tells them apart.
            var thrown = Trigger(projectile, projectile == "Fire" ? 6 : 7);
            thrown.tag = "ProjectileMain";
            thrown.AddComponent<ProjectileB>().NameProjectile = projectile;
        }
        // Slot 8 puts this trigger at x = 6.
        var other = Trigger("Enemy1", 8);
        other.tag = "Enemy";
        other.AddComponent<Enemy1>();
    }

    /// <summary>The object named so, or the child Name of Parent for "Parent/Name"; null if none.</summary>
    public static GameObject Find(string path)
    {
        // For "a/b" the match is an object named b whose parent is named a. With more segments,
        // only the first and last are compared. The first match in scene order wins, and inactive
        // objects count.
        var names = path.Split('/');
        var found = Object.FindObjectsOfType<Transform>(true).FirstOrDefault(t => t.name == names.Last()
            && (names.Length == 1 || t.parent != null && t.parent.name == names[0]));
        return found == null ? null : found.gameObject;
    }

    static GameObject Make(string name, float x, float y)
    {
        var made = new GameObject(name);
        made.transform.position = new Vector3(x, y, 0);
        return made;
    }

    /// <summary>A 0.5 x 0.5 trigger in the slot's place, away from the crawler's path.</summary>
    static GameObject Trigger(string name, int slot)
    {
        // Each slot is 1.5 units to the right of the one before, starting at x = -6, all at height
        // 5.
        var made = Make(name, -6 + 1.5f * slot, 5);
        Box(made, 0.5f, 0.5f, true);
        return made;
    }

    static void Box(GameObject owner, float width, float height, bool trigger)
    {
        var box = owner.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
    }

    /// <summary>Gives each of the screen's part fields a child object of that name.</summary>
    static void Parts(MonoBehaviour screen)
    {
        foreach (var field in screen.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // An AudioClip field gets a blank clip named after the field. Any field that is
            // neither a clip nor an object type stays null here and is left untouched below.
            Object part = field.FieldType == typeof(AudioClip) ? new AudioClip { name = field.Name } : null;
            if (field.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(field.FieldType))
            {
                var child = Make(field.Name, 0, 0);
                child.transform.SetParent(screen.transform);
                // A GameObject field gets the child itself; a Component field gets a component of
                // that exact type added to the child.
                part = field.FieldType == typeof(GameObject) ? child : Add(child, field.FieldType);
            }
            if (part != null)
            {
                field.SetValue(screen, part);
            }
        }
    }

    /// <summary>
    /// Reflection is needed because the component type is known only at run time; the generic
    /// AddComponent is closed over that type and then invoked.
    /// </summary>
    static Component Add(GameObject owner, System.Type type) =>
        (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(owner, null);
}
