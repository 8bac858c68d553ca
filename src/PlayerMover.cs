/*
 * Moves a side-scrolling 2D character. Each frame it forces the horizontal speed, keeps the run
 * animation going unless a hurt state is playing, checks a small circle under the feet for ground,
 * and jumps while space is held. A second circle at checkwall halts the run and drops the body
 * when it touches ground-layer geometry. Triggers tagged "Playerdead" toggle a flag that stops the
 * forced speed, and leaving the camera view calls PlayerDie's off-screen death.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class PlayerMover : MonoBehaviour
{
    private Rigidbody2D playerBody;
    public float playerSpeed;
    public float playerJumpForce;
    private bool playerdead;
    public Transform checkGroundPos;
    public Transform checkwall;
    [HideInInspector]
    public bool isGround;
    private int groundMask;
    [HideInInspector]
    public Animator animator;
    SpriteRenderer sprr;
    public static PlayerMover playerMove;
    public Collider2D col;
    [HideInInspector]
    public bool checkGround;
    public Button jumpbtn;
    string playerTag = "Player";
    Plane[] planes;
    [HideInInspector]
    public int whichPlayer;
    public Sprite[] idle = new Sprite[2];
    public Sprite[] hurt = new Sprite[2];
    public bool check = true;
    void Awake()
    {
        gameObject.tag = playerTag;
        whichPlayer = PlayerPrefs.GetInt("SelectedPlayer");
        animator = GetComponent<Animator>();
    }
    // Use this for initialization
    void Start ()
    {
        playerBody = GetComponent<Rigidbody2D>();
        sprr = GetComponent<SpriteRenderer>();
        groundMask = LayerMask.GetMask("Ground");
        isGround = false;
        playerMove = this;
    }
    /// <summary>
    /// OnEnable runs before Start, so the animator is assigned in Awake.
    /// </summary>
    private void OnEnable()
    {
        animator.enabled = true;
    }
    // Update is called once per frame
    void Update () 
	{
        if (whichPlayer == 0)
        {
            // Skipping Play while the hurt state is current lets that animation finish before the
            // run state resumes.
            if (!animator.GetCurrentAnimatorStateInfo(0).IsName("boyHurt"))
            {
                animator.Play("playerRun");
            }
        }
        else if (whichPlayer == 1)
        {
            if (!animator.GetCurrentAnimatorStateInfo(0).IsName("girlHurt"))
            {
                animator.Play("playerRunG");
            }
        }
        if (playerdead == false)
        {
            // Only x is overwritten, so jumps and falls keep their vertical speed; while dead, the
            // body keeps whatever velocity physics gives it.
            playerBody.velocity = new Vector2(playerSpeed, playerBody.velocity.y);
        }
        isGround = Physics2D.OverlapCircle(checkGroundPos.position, 0.1f, groundMask);
        // GetKey is true on every frame the key is held, so holding space jumps again on each
        // frame the feet touch ground, with a sound each time.
        if ((Input.GetKey("space") && isGround == true))
        {
            Jump(playerJumpForce);
            AudioEff.audioEff.audioEffSource.PlayOneShot(AudioEff.audioEff.soundEff[0]);
        }
        Collider2D hit = Physics2D.OverlapCircle(checkwall.transform.position, 0.1f, groundMask);
        if (hit == true)
        {
            // With the speed at zero, the forced velocity above pins x at 0 in later frames, and a
            // gravity scale of 500 pulls the body almost straight down.
            playerSpeed = 0;
            playerBody.gravityScale = 500;
        }
        // This runs once each time check is false while the animator is off, and shows
        // idle[whichPlayer] when life is at least 1 and GameManager.fly is 1.
        if (!animator.enabled && !check)
        {
            check = true;
            if (GameManager._GameManager.life >= 1)
            {
                for (int a=0;a<2;a++)
                {
                    if (whichPlayer == a)
                    {
                        if (GameManager.fly == 1)
                            GetComponent<SpriteRenderer>().sprite = idle[a];
                    }
                }
            }
        }
        // A player who has left the camera's view dies off the screen.
        if (!I_Can_See())
        {
            PlayerDie.die.OutScreenDie();
        }
    }
    public void Run()
    {
        playerBody.velocity = new Vector2(playerSpeed, playerBody.velocity.y);
    }
    public void Jump(float _force)
    {
        playerBody.velocity = new Vector2(playerBody.velocity.x, _force);
    }
    bool I_Can_See()
    {
        // The planes are recomputed from Camera.main on every call, so the test follows camera
        // moves; the player counts as seen while its collider bounds touch the frustum.
        planes = GeometryUtility.CalculateFrustumPlanes(Camera.main);
        if(GeometryUtility.TestPlanesAABB(planes,col.bounds))
        {
            return true;
        }
        return false;
    }

    public bool GenOnGroundCondition()
    {
        bool result = false;
        // Casts 20 units to the right from 0.3 above the pivot at z 0; any Ground-layer collider
        // crossing that line gives true.
        if (Physics2D.Linecast(new Vector3(transform.position.x, transform.position.y + 0.3f, 0), new Vector3(transform.position.x + 20, transform.position.y + 0.3f, 0), groundMask))
        {
            print("hit");
            result = true;
        }
        else
        {
            print("nohit");
            result = false;
        }
        return result;
    }
    IEnumerator Back2Run()
    {
        // Waits 0.08 seconds before turning the animator back on.
        yield return new WaitForSeconds(0.08f);
        animator.enabled = true;
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Playerdead")
        {
            // The flag is set on every frame spent inside the trigger and cleared on exit, so the
            // forced run speed resumes after leaving it.
            playerdead = true;
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Playerdead")
        {
            playerdead = false;
        }
    }
}
