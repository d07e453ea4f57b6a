/*
 * Drives an enemy that crawls around platform surfaces, can be frozen in ice, thrown, and killed.
 * Each frame, Update first samples eight short platform raycasts into flag fields. It then runs
 * the movement, freeze, death and burn handlers in a fixed order, and these handlers read and
 * write the shared EnemyE12State flags. Movement picks a direction and a Z rotation from the flags
 * and applies velocity. Collisions in OnTriggerEnter2D only set flags, and the per-frame handlers
 * later act on them. A throw comes in through SetHold and is carried out in FixedUpdate, which
 * then forces the Die flag on every physics step.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyE12 : MonoBehaviour
{

    /// <summary>
    /// Half the spacing between each pair of parallel rays: with 0.25, down1 starts at x+0.25 and
    /// down2 at x-0.25, and right1 at y+0.25 and right2 at y-0.25.
    /// </summary>
    public float offSet = 0.25f;
    public LayerMask PlatformMask = 0;
    /// <summary>
    /// Length of all eight surface rays cast by CheckRayCast against PlatformMask.
    /// </summary>
    public float _holeDetectionRayLength = 0.5f;

    /// <summary>
    /// Velocity per axis while crawling; Idle multiplies it by the chosen direction, which is -1, 0
    /// or 1.
    /// </summary>
    public float speed;
    public int n;
    /// <summary>
    /// The eight flags below are rewritten every frame by CheckRayCast. Names ending in 1 come from
    /// the ray on the +offSet side (x for up and down, y for left and right), and names ending in 2
    /// come from the -offSet side.
    /// </summary>
    public bool up1;
    public bool up2;
    public bool down1;
    public bool down2;

    public bool right1;
    public bool right2;
    public bool left1;
    public bool left2;
    /// <summary>
    /// Score awarded once when Die first runs with the Die flag set.
    /// </summary>
    public int PointsToAdd = 50;
    private bool checkIce;
    private GameObject cloneIce;
    public GameObject CubeIce;
  
    private Transform player;
    public EnemyE12State EnemyState { get; protected set; }


    /// <summary>
    /// Becomes true the first frame the frozen enemy has a parent, and nothing resets it, so later
    /// freezes skip enabling ground.
    /// </summary>
    private bool checkParent;
   

    public GameObject textPoint;
    private bool checkDie;

    /// <summary>
    /// Seconds Check waits before applying an edge-wrapping turn, letting the body move past the
    /// edge first.
    /// </summary>
    public float tg;

    private float directionHorizontal;
    private float directionVertical;

   
    public float HightDie;
    public Vector3 EndValueDie;

    private Sequence dieJump;
    /// <summary>
    /// Sign of the horizontal part of the death jump. It is set by RaycastCheckDirection or from
    /// the player's facing on a throw, and starts at 0.
    /// </summary>
    private float direction;

    private RaycastHit2D rayCheckRight1;
    private RaycastHit2D rayCheckLeft1;

    private RaycastHit2D rayCheckRight2;

    private RaycastHit2D rayCheckLeft2;

    public float RayLength;
    public LayerMask LayerMask = 0;
    public GameObject Hiteffect;
    public GameObject ground;
    private GameObject gameObj;
    /// <summary>
    /// Throw request raised through SetHold; FixedUpdate consumes it on the next physics step and
    /// clears it.
    /// </summary>
    public bool hold;
    /// <summary>
    /// Once set by a throw, it stays true, so every following FixedUpdate keeps forcing the Die
    /// flag.
    /// </summary>
    private bool checkHoldDown;

    public bool FrozenHold;
    public float ThrowForceUp;
    private bool HoldUp;
    private bool checkBurn;
    public GameObject FireBurn;
    void Start()
    {
        // Layer 12 is the normal, hittable layer; Update swaps to 10 while frozen, and death
        // switches to 0.
        gameObject.layer = 12;
        gameObject.tag = "Enemy";

        var player = GameObject.FindGameObjectWithTag("Player");
        if (player == null)
        {
            Debug.LogError("Couldn't find an object with tag 'Player'");
            return;
        }

        this.player = player.transform;
        // Initialize clears all flags, and Idle is raised right after, so the enemy starts
        // crawling on its first Update.
        EnemyState = new EnemyE12State();

        EnemyState.Initialize();

        EnemyState.Idle = true;

        // Crawling is driven by velocity alone, so gravity must stay off.
        GetComponent<Rigidbody2D>().gravityScale = 0f;
    }
    void Update()
    {
        // The ray flags must be fresh before Idle and the Check coroutine read them in this same
        // frame.
        CheckRayCast();
        Idle();
        Frozen();
        Die();
        DieBurn();
        RaycastCheckDirection();

        // While frozen, the ground child is enabled and physics is made kinematic until something
        // parents this object; from then on, ground stays off.
        if (EnemyState.Frozen)
        {
            gameObject.layer = 10;
            if (!checkParent)
            {
                ground.SetActive(true);
                TurnOffGravity();
            }
            if (gameObject.transform.parent != null)
            {
                ground.SetActive(false);
                checkParent = true;
            }
        }
        else
        {
            gameObject.layer = 12;
            ground.SetActive(false);
        }


    }

    /// <summary>
    /// Casts two parallel rays per side, spaced 2*offSet apart. A pair with both rays hitting means
    /// a flat surface on that side, and a pair with just one hit means the body is hanging over an
    /// edge. Hits above or beside the enemy also zero gravityScale.
    /// </summary>
    void CheckRayCast()
    {
        Vector2 rayOriginDown1 = new Vector2(transform.position.x + offSet, transform.position.y);
        RaycastHit2D raycastDown1 = CorgiRayCast(rayOriginDown1, Vector2.down, _holeDetectionRayLength, PlatformMask, true, Color.grey);
        if (raycastDown1) { down1 = true; } 
        else down1 = false;

        Vector2 rayOriginDown2 = new Vector2(transform.position.x - offSet, transform.position.y);
        RaycastHit2D raycastDown2 = CorgiRayCast(rayOriginDown2, Vector2.down, _holeDetectionRayLength, PlatformMask, true, Color.grey);
        if (raycastDown2) { down2 = true; }
        else down2 = false;

        Vector2 rayOriginUp1 = new Vector2(transform.position.x + offSet, transform.position.y);
        RaycastHit2D raycastUp1 = CorgiRayCast(rayOriginUp1, Vector2.up, _holeDetectionRayLength, PlatformMask, true, Color.green);
        if (raycastUp1) { up1 = true; GetComponent<Rigidbody2D>().gravityScale = 0f; }
        else up1 = false;

        Vector2 rayOriginUp2 = new Vector2(transform.position.x - offSet, transform.position.y);
        RaycastHit2D raycastUp2 = CorgiRayCast(rayOriginUp2, Vector2.up, _holeDetectionRayLength, PlatformMask, true, Color.green);
        if (raycastUp2) { up2 = true; GetComponent<Rigidbody2D>().gravityScale = 0f; }
        else up2 = false;

        Vector2 rayOriginRight1 = new Vector2(transform.position.x , transform.position.y+ offSet);

        RaycastHit2D raycastRight1 = CorgiRayCast(rayOriginRight1 , Vector2.right, _holeDetectionRayLength, PlatformMask, true, Color.yellow);
        if (raycastRight1) { right1 = true; GetComponent<Rigidbody2D>().gravityScale = 0f; }
        else right1 = false;

        Vector2 rayOriginRight2 = new Vector2(transform.position.x , transform.position.y - offSet);
        RaycastHit2D raycastRight2 = CorgiRayCast(rayOriginRight2 , Vector2.right, _holeDetectionRayLength, PlatformMask, true, Color.yellow);
        if (raycastRight2) { right2 = true; GetComponent<Rigidbody2D>().gravityScale = 0f; }
        else right2 = false;

        Vector2 rayOriginLeft1 = new Vector2(transform.position.x, transform.position.y + offSet);

        RaycastHit2D raycastLeft1 = CorgiRayCast(rayOriginLeft1 , Vector2.left, _holeDetectionRayLength, PlatformMask, true, Color.grey);
        if (raycastLeft1) { left1 = true; GetComponent<Rigidbody2D>().gravityScale = 0f; }
        else left1 = false;

        Vector2 rayOriginLeft2 = new Vector2(transform.position.x , transform.position.y- offSet);
        RaycastHit2D raycastLeft2 = CorgiRayCast(rayOriginLeft2 , Vector2.left, _holeDetectionRayLength, PlatformMask, true, Color.grey);
        if (raycastLeft2) { left2 = true; GetComponent<Rigidbody2D>().gravityScale = 0f; }
        else left2 = false;


    }


    /// <summary>
    /// Runs each frame while crawling and not frozen. It starts a new Check instance every frame,
    /// then applies the direction from the last decision, so a delayed decision takes effect on a
    /// later frame.
    /// </summary>
    private void Idle()
    {
        if (EnemyState.Idle && !EnemyState.Frozen)
        {

            StartCoroutine("Check");
            GetComponent<Rigidbody2D>().velocity = new Vector2(directionHorizontal * speed, directionVertical * speed);

        }
    }

    /// <summary>
    /// Chooses the crawl direction and rotation from the ray flags, with separate rule sets for
    /// facing right (scale.x &gt; 0) and facing left. The conditions are independent ifs, not
    /// else-ifs, so when several match, the last assignment wins. After any yield, the later
    /// conditions read flags that CheckRayCast has refreshed in the meantime.
    /// </summary>
    IEnumerator Check()
    {
        if (transform.localScale.x > 0)
        {
            
            // Facing right, with only the floor pair hitting: move left along the floor with
            // rotation 0.
            if (down1 && down2 && !left2 && !right2 && !left1 && !right1)
            {
                directionHorizontal = -1; directionVertical = 0;
                transform.rotation = Quaternion.Euler(0, 0, 0);
            }
            // Floor and left wall both hit, an inside corner: turn to climb upward.
            if (down1 && down2 && left1 && left2)
            {
                transform.rotation = Quaternion.Euler(0, 0, 270);
                directionVertical = 1; directionHorizontal = 0;
            }
           
            if (!down1 && left1 && left2 && !right1 && !up1)
            {
                directionHorizontal = 0; directionVertical = 1;
                transform.rotation = Quaternion.Euler(0, 0, 270);
            }
            // Left wall and ceiling both hit: turn to move right along the ceiling.
            if (left1 && left2 && up1 && up2)
            {
                transform.rotation = Quaternion.Euler(0, 0, 180);
                directionHorizontal = 1; directionVertical = 0;
            }    
     
            if (up1 && up2 && !left1 && !left2 && !right1)
            {
                directionVertical = 0; directionHorizontal = 1;
                transform.rotation = Quaternion.Euler(0, 0, 180);
            }
            // Ceiling and right wall both hit: turn to move down the right wall.
            if (up1 && up2 && right1 && right2)
            {
                directionHorizontal = 0; directionVertical = -1;
                transform.rotation = Quaternion.Euler(0, 0, 90);
            }           
            if (!down1 && right1 && right2 && !up1)
            {
                directionHorizontal = 0; directionVertical = -1;
                transform.rotation = Quaternion.Euler(0, 0, 90);
            }
            // Right wall and floor both hit: turn back to moving left along the floor, which
            // closes the loop.
            if (right1 && right2 && down1 && down2)
            {
                directionVertical = 0; directionHorizontal =-1;
                transform.rotation = Quaternion.Euler(0, 0, 0);
            }
           
            // Moving left, the leading ray down2 (x-offSet) has left the floor while down1 still
            // hits, so the enemy is at an outer edge. After tg seconds it turns to go down around
            // the edge, with rotation 90.
            if (down1 && !down2 && !left1 && !right1)
            {
                yield return new WaitForSeconds(tg);
                directionHorizontal =0 ; directionVertical = -1;
                transform.rotation = Quaternion.Euler(0, 0, 90);
            }
          
            // The same edge wrap on the other surfaces: only one ray of the current pair still
            // hits, so after tg the enemy turns around the corner.
            if (right1 && !right2 && !up1 && !down1)
            {
                yield return new WaitForSeconds(tg);
                directionHorizontal = 1; directionVertical = 0;
                transform.rotation = Quaternion.Euler(0, 0, 180);
            }          
            if (up2 && !up1 && !left1 && !right1)
            {
                yield return new WaitForSeconds(tg);
                directionHorizontal =0; directionVertical = 1;
                transform.rotation = Quaternion.Euler(0, 0, 270);
            }
          
            if (left2 && !left1 && !up1 && !down1)
            {
                yield return new WaitForSeconds(tg);
                directionHorizontal = -1; directionVertical = 0;
                transform.rotation = Quaternion.Euler(0, 0, 0);
            }
        }
        // Facing left mirrors the loop in the opposite sense: right along the floor, up the right
        // wall, left along the ceiling, and down the left wall. Every turn here waits tg first.
        if (transform.localScale.x <0)
        {

            if (down1 && down2 && !right1 && !left1 &&   !right2)
            {
                yield return new WaitForSeconds(tg);
                directionHorizontal = 1; directionVertical = 0;
                transform.rotation = Quaternion.Euler(0, 0, 0);
            }
            if (down1 && down2 && right1 && right2)
            {
                yield return new WaitForSeconds(tg);
                directionHorizontal = 0; directionVertical = 1;
                transform.rotation = Quaternion.Euler(0, 0, 90);
            }
            if (right1 && right2 && !down1 && !up1)
            {
                yield return new WaitForSeconds(tg);
                directionHorizontal = 0; directionVertical =1;
                transform.rotation = Quaternion.Euler(0, 0, 90);
            }
            if (right1 && right2 && up1 && up2)
            {
                yield return new WaitForSeconds(tg);
                directionHorizontal = -1; directionVertical = 0;
                transform.rotation = Quaternion.Euler(0, 0, 180);
            }
            if (up1 && up2 && !right1 && !left1 &&  !right2)
            {
                yield return new WaitForSeconds(tg);
                directionHorizontal = -1; directionVertical = 0;
                transform.rotation = Quaternion.Euler(0, 0, 180);
            }
            if (up1 && up2 && left1 && left2)
            {
                yield return new WaitForSeconds(tg);
                directionHorizontal = 0; directionVertical =-1;
                transform.rotation = Quaternion.Euler(0, 0, 270);
            }
            if (left1 && left2 && !up1 && !down1)
            {
                yield return new WaitForSeconds(tg);
                directionHorizontal = 0; directionVertical = -1;
                transform.rotation = Quaternion.Euler(0, 0, 270);
            }
            if (left1 && left2 && down1 && down2)
            {
                yield return new WaitForSeconds(tg);
                directionHorizontal = 1; directionVertical = 0;
                transform.rotation = Quaternion.Euler(0, 0, 0);
            }
            if (down2 && !down1 && !left1 && !right1)
            {
                yield return new WaitForSeconds(tg);
                directionHorizontal = 0; directionVertical =-1;
                transform.rotation = Quaternion.Euler(0, 0, 270);
            }
            if (left1 && !left2 && !up1 && !down1)
            {
                yield return new WaitForSeconds(tg);
                directionHorizontal = -1; directionVertical = 0;
                transform.rotation = Quaternion.Euler(0, 0, 180);
            }
            if (up1 && !up2 && !left1 && !right1)
            {
                yield return new WaitForSeconds(tg);
                directionHorizontal = 0; directionVertical = 1;
                transform.rotation = Quaternion.Euler(0, 0, 90);
            }
            if (right2 && !right1 && !up1 &&  !up2)
            {
                yield return new WaitForSeconds(tg);
                directionHorizontal = 1; directionVertical = 0;
                transform.rotation = Quaternion.Euler(0, 0, 0);
            }
        }


    }

	/// <summary>
	/// Casts a 2D ray against mask and draws it in the Scene view for the full length, in the given
	/// color, whether or not it hits.
	/// </summary>
	public static RaycastHit2D CorgiRayCast(Vector2 rayOriginPoint, Vector2 rayDirection, float rayDistance, LayerMask mask, bool debug, Color color)
	{
		Debug.DrawRay(rayOriginPoint, rayDirection * rayDistance, color);
		return Physics2D.Raycast(rayOriginPoint, rayDirection, rayDistance, mask);
	}
	/// <summary>
	/// Runs every frame while Die is set. Points and the floating score text are given once through
	/// checkDie; the jump tween and the destroy coroutine are restarted each frame.
	/// </summary>
	private void Die()
    {

        // Layer 0 takes the enemy out of the enemy layer at once, on every frame the flag is set.
        if (EnemyState.Die)
        {
            gameObject.layer = 0;
            if (!checkDie)          
            {
                checkDie = true;
                // Score and the floating text are guarded by checkDie, so a death adds points only
                // once, even though Die stays set.
                PersistentSingleton<GameManager>.Instance.AddPoints(PointsToAdd);
                // The text value is set on the textPoint reference itself before it is
                // instantiated above the enemy, 0.8 units up.
                textPoint.GetComponent<MoveText>().SetText(PointsToAdd);
                Vector3 vector = new Vector3(transform.position.x, transform.position.y + 0.8f , transform.position.z);
                Instantiate(textPoint, vector, Quaternion.identity);
                Debug.Log("ssss");

            }


            // Clearing the tag also stops every tag-gated branch of OnTriggerEnter2D from firing
            // again.
            gameObject.tag = "Untagged";
            EnemyState.Idle = false;

            // Example: at (3,1) with direction -1 and EndValueDie (2,1), the jump lands at (1,2)
            // with z forced to 0.
            Vector3 jumpEnd = new Vector3(transform.position.x + direction * EndValueDie.x, transform.position.y + EndValueDie.y, 0);
            // A jump is started only when none is playing: a single hop of height HightDie lasting
            // 2 seconds.
            if (dieJump == null || !dieJump.IsPlaying())
            {
                dieJump = transform.DOJump(jumpEnd, HightDie, 1, 2, false);
            }
            // A new WaitForDie starts every frame, and the first one to finish destroys the object
            // 2 seconds after death began.
            StartCoroutine("WaitForDie");
        }
    }
    IEnumerator WaitForDie()
    {
        yield return new WaitForSeconds(2f);
        Destroy(gameObject);
    }

    /// <summary>
    /// Sets the die-jump direction away from whatever is beside the enemy, using rays at heights
    /// 0.15 and 0.55 against LayerMask. A hit on the right is checked last, so it wins when both
    /// sides hit. With no hit, direction keeps its previous value.
    /// </summary>
    private void RaycastCheckDirection()
    {
        Vector2 raycastOrigin1 = new Vector2(transform.position.x, transform.position.y + 0.15f);
        Vector2 raycastOrigin2 = new Vector2(transform.position.x, transform.position.y + 0.55f);
        rayCheckRight1 = CorgiRayCast(raycastOrigin1, Vector2.right, RayLength, LayerMask, true, Color.yellow);
        rayCheckLeft1 = CorgiRayCast(raycastOrigin1, Vector2.left, RayLength, LayerMask, true, Color.yellow);
        rayCheckRight2 = CorgiRayCast(raycastOrigin2, Vector2.right, RayLength, LayerMask, true, Color.yellow);
        rayCheckLeft2 = CorgiRayCast(raycastOrigin2, Vector2.left, RayLength, LayerMask, true, Color.yellow);
        if (rayCheckLeft1 || rayCheckLeft2)
        {
            direction = 1;
        }
        if (rayCheckRight1 || rayCheckRight2)
        {
            direction = -1;
        }
    }
    /// <summary>
    /// Spawns the hit effect 0.2 units above the enemy and removes it after half a second.
    /// </summary>
    private void HitDie()
    {
        Vector2 effectPosition = new Vector2(transform.position.x, transform.position.y + 0.2f);
        GameObject effect = Instantiate(Hiteffect, effectPosition, Quaternion.identity);
        if (effect != null)
        {
            Destroy(effect, 0.5f);
        }
    }



    /// <summary>
    /// Stops crawling for as long as Frozen is set. checkIce makes the ice block and the six-second
    /// thaw timer start only once per freeze.
    /// </summary>
    private void Frozen()
    {
        if (EnemyState.Frozen)
        {
            EnemyState.Idle = false;

            EnemyState.Idle = false;
            if (!checkIce)
            {
                Debug.Log("hahaha");
                Invoke("Ice", 0f);
                checkIce = true;
                StartCoroutine("WaitForFrozen");
            }
        }

    }

    /// <summary>
    /// After six seconds the enemy thaws and resumes crawling. The ice child is destroyed and
    /// checkIce is reset, so a later freeze works again.
    /// </summary>
    IEnumerator WaitForFrozen()
    {
        yield return new WaitForSeconds(6);
        EnemyState.Frozen = false;
        EnemyState.Idle = true;
        DestroyObject(cloneIce);
        checkIce = false;
    }



    /// <summary>
    /// Spawns the ice block as a child at the enemy's position, so it follows the enemy while the
    /// enemy is carried or thrown.
    /// </summary>
    public void Ice()
    {
        cloneIce = Instantiate(CubeIce, transform.position, Quaternion.identity);
        cloneIce.transform.SetParent(transform);
        cloneIce.transform.position = transform.position;
    }

    /// <summary>
    /// Turns contacts into state flags. Enemy contacts count only while both objects are still
    /// tagged Enemy. A hit from another enemy kills this one only in the states listed for that
    /// enemy's type; for many types, that means only while frozen and held.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D collider2D)
    {
        if (collider2D.tag=="Enemy" && gameObject.tag == "Enemy")
        {
            gameObj = collider2D.gameObject;

            

            if (gameObj.GetComponent<Enemy1>() != null && collider2D.tag == "Enemy")
            {
                // These types kill on contact while running fast, getting ready to run, spinning,
                // or when frozen and held.
                if (gameObj.GetComponent<Enemy1>().EnemyState.RunFast
                || gameObj.GetComponent<Enemy1>().EnemyState.RunReady
                || gameObj.GetComponent<Enemy1>().EnemyState.Spin
                 || (gameObj.GetComponent<Enemy1>().EnemyState.Frozen && gameObj.GetComponent<Enemy1>().FrozenHold))
                {
                   
                    EnemyState.Die = true;
                    HitDie();
                }

            }
            if (gameObj.GetComponent<EnemyE03IdleBullet>() != null && collider2D.tag == "Enemy")
            {
                if (gameObj.GetComponent<EnemyE03IdleBullet>().EnemyState.RunFast
                || gameObj.GetComponent<EnemyE03IdleBullet>().EnemyState.RunReady
                || gameObj.GetComponent<EnemyE03IdleBullet>().EnemyState.Spin
                 || (gameObj.GetComponent<EnemyE03IdleBullet>().EnemyState.Frozen && gameObj.GetComponent<EnemyE03IdleBullet>().FrozenHold))
                {

                    EnemyState.Die = true;
                    HitDie();
                }

            }
            if (gameObj.GetComponent<EnemyE00>() != null && collider2D.tag == "Enemy")
            {
                if (gameObj.GetComponent<EnemyE00>().EnemyState.RunFast
               || gameObj.GetComponent<EnemyE00>().EnemyState.RunReady
               
               || (gameObj.GetComponent<EnemyE00>().EnemyState.Frozen && gameObj.GetComponent<EnemyE00>().FrozenHold))
                {

                    EnemyState.Die = true;
                    HitDie();
                }

            }
            
            if (gameObj.GetComponent<EnemyE01>() != null && collider2D.tag == "Enemy")
            {
                // These types kill only while spinning, or when frozen and held.
                if (gameObj.GetComponent<EnemyE01>().EnemyState.Spin 
                 || (gameObj.GetComponent<EnemyE01>().EnemyState.Frozen && gameObj.GetComponent<EnemyE01>().FrozenHold))
                {

                    EnemyState.Die = true;
                    HitDie();
                }

            }
            if (gameObj.GetComponent<EnemyE01IdleBullet>() != null && collider2D.tag == "Enemy")
            {
                if (gameObj.GetComponent<EnemyE01IdleBullet>().EnemyState.Spin
                   || (gameObj.GetComponent<EnemyE01IdleBullet>().EnemyState.Frozen && gameObj.GetComponent<EnemyE01IdleBullet>().FrozenHold))
                {

                    EnemyState.Die = true;
                    HitDie();
                }

            }
            if (gameObj.GetComponent<EnemyE16>() != null && collider2D.tag == "Enemy")
            {
                if (gameObj.GetComponent<EnemyE16>().EnemyState.Spin 
                 || (gameObj.GetComponent<EnemyE16>().EnemyState.Frozen && gameObj.GetComponent<EnemyE16>().FrozenHold))
                {

                    EnemyState.Die = true;
                    HitDie();
                }

            }
            if (gameObj.GetComponent<EnemyE16IdleBullet>() != null && collider2D.tag == "Enemy")
            {
                if (gameObj.GetComponent<EnemyE16IdleBullet>().EnemyState.Spin
                   || (gameObj.GetComponent<EnemyE16IdleBullet>().EnemyState.Frozen && gameObj.GetComponent<EnemyE16IdleBullet>().FrozenHold))
                {

                    EnemyState.Die = true;
                    HitDie();
                }

            }
            if (gameObj.GetComponent<EnemyE02>() != null && collider2D.tag == "Enemy")
            {
                // From here on, each type kills only when frozen and held, including another
                // EnemyE12.
                if (gameObj.GetComponent<EnemyE02>().EnemyState.Frozen && gameObj.GetComponent<EnemyE02>().FrozenHold)
                {

                    EnemyState.Die = true;
                    HitDie();
                }
            }
            if (gameObj.GetComponent<EnemyE02IdleBullet>() != null && collider2D.tag == "Enemy")
            {
                if (gameObj.GetComponent<EnemyE02IdleBullet>().EnemyState.Frozen && gameObj.GetComponent<EnemyE02IdleBullet>().FrozenHold)
                {

                    EnemyState.Die = true;
                    HitDie();
                }
            }
            if (gameObj.GetComponent<EnemyE04>() != null && collider2D.tag == "Enemy")
            {
                if (gameObj.GetComponent<EnemyE04>().EnemyState.Frozen && gameObj.GetComponent<EnemyE04>().FrozenHold)
                {

                    EnemyState.Die = true;
                    HitDie();
                }
            }
            if (gameObj.GetComponent<EnemyE07>() != null && collider2D.tag == "Enemy")
            {
                if (gameObj.GetComponent<EnemyE07>().EnemyState.Frozen && gameObj.GetComponent<EnemyE07>().FrozenHold)
                {

                    EnemyState.Die = true;
                    HitDie();
                }
            }
            if (gameObj.GetComponent<EnemyE07B>() != null && collider2D.tag == "Enemy")
            {
                if (gameObj.GetComponent<EnemyE07B>().EnemyState.Frozen && gameObj.GetComponent<EnemyE07B>().FrozenHold)
                {

                    EnemyState.Die = true;
                    HitDie();
                }
            }
            if (gameObj.GetComponent<EnemyE10>() != null && collider2D.tag == "Enemy")
            {
                if (gameObj.GetComponent<EnemyE10>().EnemyState.Frozen && gameObj.GetComponent<EnemyE10>().FrozenHold)
                {

                    EnemyState.Die = true;
                    HitDie();
                }
            }
            if (gameObj.GetComponent<EnemyE11>() != null && collider2D.tag == "Enemy")
            {
                if (gameObj.GetComponent<EnemyE11>().EnemyState.Frozen && gameObj.GetComponent<EnemyE11>().FrozenHold)
                {

                    EnemyState.Die = true;
                    HitDie();
                }
            }
            if (gameObj.GetComponent<EnemyE12>() != null && collider2D.tag == "Enemy")
            {
                if (gameObj.GetComponent<EnemyE12>().EnemyState.Frozen && gameObj.GetComponent<EnemyE12>().FrozenHold)
                {

                    EnemyState.Die = true;
                    HitDie();
                }
            }
            if (gameObj.GetComponent<EnemyE13>() != null && collider2D.tag == "Enemy")
            {
                if (gameObj.GetComponent<EnemyE13>().EnemyState.Frozen && gameObj.GetComponent<EnemyE13>().FrozenHold)
                {

                    EnemyState.Die = true;
                    HitDie();
                }
            }
            if (gameObj.GetComponent<EnemyE14>() != null && collider2D.tag == "Enemy")
            {
                if (gameObj.GetComponent<EnemyE14>().EnemyState.Frozen && gameObj.GetComponent<EnemyE14>().FrozenHold)
                {

                    EnemyState.Die = true;
                    HitDie();
                }
            }
            if (gameObj.GetComponent<EnemyE15>() != null && collider2D.tag == "Enemy")
            {
                if (gameObj.GetComponent<EnemyE15>().EnemyState.Frozen && gameObj.GetComponent<EnemyE15>().FrozenHold)
                {

                    EnemyState.Die = true;
                    HitDie();
                }
            }
            
        }
        // A main projectile kills only when its ProjectileB reports the name "Fire".
        if (collider2D.tag == "ProjectileMain" && gameObject.tag == "Enemy" && collider2D.gameObject.GetComponent<ProjectileB>().NameProjectile == "Fire")
        {
            EnemyState.Die = true;
            HitDie();
        }

       
        if (collider2D.tag == "Kill" && gameObject.tag == "Enemy")
        {
            EnemyState.Die = true;
            HitDie();
        }
        if (collider2D.tag == "KillAll" && gameObject.tag == "Enemy")
        {
            EnemyState.Die = true;
            HitDie();
        }
        // Thung and Boom set Die without spawning the hit effect.
        if (collider2D.tag == "Thung" && gameObject.tag == "Enemy")
        {
            EnemyState.Die = true;



        }
        if (collider2D.tag == "Boom" && gameObject.tag == "Enemy")
        {
            EnemyState.Die = true;



        }


        // Destroys the enemy at once, skipping score and the death jump.
        if (collider2D.tag == "Disable" && gameObject.tag == "Enemy")
        {
            Destroy(gameObject);
        }
        // Lava is not gated on the Enemy tag, so it still sets DieBurn after death has cleared the
        // tag.
        if (collider2D.tag == "Lava")
        {
            EnemyState.DieBurn = true;
        }
    }
    /// <summary>
    /// Freezes the body in place: no gravity, and kinematic, so forces are ignored.
    /// </summary>
    void TurnOffGravity()
    {
        GetComponent<Rigidbody2D>().gravityScale = 0;
        GetComponent<Rigidbody2D>().isKinematic = true;
    }

    /// <summary>
    /// Restores a dynamic body with normal gravity, so a throw force and falling can act.
    /// </summary>
    void TurnOnGravity()
    {
        GetComponent<Rigidbody2D>().gravityScale = 1;
        GetComponent<Rigidbody2D>().isKinematic = false;
    }
    /// <summary>
    /// Throw force scales with the player's facing: if the player's scale.x is -1, the force is
    /// (-100, 300).
    /// </summary>
    void FixedUpdate()
    {
        Vector2 force = new Vector2(100 * player.transform.localScale.x, 300);
        if (hold)
        {
            // Detaching from the carrier and enabling gravity must happen before AddForce, or the
            // kinematic body would ignore the force.
            gameObject.transform.SetParent(null);
            FrozenHold = true;
            TurnOnGravity();

            // For an upward hold, no force is added and direction is left as it was.
            if (!HoldUp)
            {
                Debug.Log("aaaa");
                direction = player.transform.localScale.x;
                GetComponent<Rigidbody2D>().AddForce(force);
            }
            else
            {
                Debug.Log("sssss");
            }
            hold = false;
            checkHoldDown = true;
        }

        // After the throw, every physics step clears Frozen and FrozenHold and sets Die, so the
        // thrown enemy always goes through the death path.
        if (checkHoldDown)
        {
            FrozenHold = false;
            EnemyState.Frozen = false;
            EnemyState.Die = true;
        }
    }

    public void SetHold(bool x)
    {
        hold = x;
    }
    public void SetHoldUp( bool x)
    {
        HoldUp = x;
    }

    /// <summary>
    /// Lava death: the tag and layer are cleared each frame. The fire effect is spawned once as a
    /// child, and the enemy, together with that child, is destroyed after 0.5 seconds.
    /// </summary>
    private void DieBurn()
    {
        if (EnemyState.DieBurn)
        {
            gameObject.tag = "Untagged";
            gameObject.layer = 0;
            if (!checkBurn)
            {
                checkBurn = true;
                GameObject Clone = Instantiate(FireBurn, transform.position, Quaternion.identity);
                Clone.transform.SetParent(transform);
                Destroy(gameObject,0.5f);
            }
        }
    }
}
