/*
 * An enemy that, while alive, steers its NavMeshAgent toward the player every frame. It picks
 * speed and animation from the squared distance to the player and from the player's height.
 * gotHit, called by the player's hitbox, sets IsHit, and the next Update plays the Hit trigger.
 * When Health is zero or below, Update runs the death sequence once: it disables the agent, plays
 * a death sound, lays the collider flat, decrements GamePlay.TotalEnemy, drops Money and destroys
 * the enemy after 5 seconds.
 */
using UnityEngine;
using UnityEngine.AI;

public class PoliceMan : MonoBehaviour
{
    public Transform Player;

    public Animator EnemyAnimator;

    public NavMeshAgent agent;

    public Rigidbody EnemyRigdbody;
    /// <summary>
    /// Death makes the death block run only once. IsHit carries a hit from gotHit to the next
    /// Update.
    /// </summary>
    public bool once, Death, follow, IsHit;

    public int Health;

    public AudioClip HitSound, DeathSound, DeathSoundF, HitSoundF;

    public AudioSource HitAudioSource;

    public bool audiocheck;

    public GameObject Money;
    private GamePlay GameplayScript;
    public bool Male, Female;

    private float SqrMag;

    public GameObject[] AttackCollider;
    void Start()
    {
        GameplayScript = GameObject.FindObjectOfType<GamePlay>();
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        EnemyAnimator = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();
        EnemyRigdbody = GetComponent<Rigidbody>();
        follow = false;
        IsHit = false;
        Death = false;
        audiocheck = true;

    }

    void Update()
    {
        // Consumes a pending hit. The Hit trigger fires once per gotHit, and IsHit is cleared in
        // the same frame.
        if (IsHit == true && Death == false)
        {
            EnemyAnimator.SetBool("Run", false);
            EnemyAnimator.SetBool("KickPunch", false);
            EnemyAnimator.SetTrigger("Hit");
            if (once == true)
            {
                once = false;
            }
            IsHit = false;
        }
        if (Health > 0 && Death == false)
        {
            // The destination is refreshed every frame. Whether the enemy actually moves is
            // decided by the speed set below.
            agent.SetDestination(Player.position);

            Vector3 Distance = Player.position - transform.position;
            float Mag = Distance.sqrMagnitude;

            // Distances are compared as squared magnitudes: 500 is about 22.4 units, 50 about 7.1,
            // 5 about 2.2 and 3 about 1.7. The enemy closes in down to its attack range: 5 while
            // the player flies, else 3.
            if (Mag >= 500f)
            {
                EnemyAnimator.SetBool("Run", false);
                EnemyAnimator.SetBool("KickPunch", false);
                agent.speed = 0;
            }
            else if (Mag > (FlyBehaviour.SpiderFly ? 5f : 3f) && Mag < 50)
            {
                agent.speed = 5;
                // The flying and non-flying pairs test the same heights. The enemy therefore runs
                // only when not hit and the player's y lies strictly inside 9 to 14, 29 to 32 or
                // 35 to 38; otherwise it stands still.
                if ((IsHit == false && FlyBehaviour.SpiderFly == true && (Player.transform.position.y > 9f && Player.transform.position.y < 14f)) || (IsHit == false && FlyBehaviour.SpiderFly == false && (Player.transform.position.y > 9f && Player.transform.position.y < 14f)) || (IsHit == false && FlyBehaviour.SpiderFly == true && (Player.transform.position.y > 29f && Player.transform.position.y < 32f)) || (IsHit == false && FlyBehaviour.SpiderFly == false && (Player.transform.position.y > 29f && Player.transform.position.y < 32f)) || (IsHit == false && FlyBehaviour.SpiderFly == true && (Player.transform.position.y > 35f && Player.transform.position.y < 38f)) || (IsHit == false && FlyBehaviour.SpiderFly == false && (Player.transform.position.y > 35f && Player.transform.position.y < 38f)))
                {
                    EnemyAnimator.SetBool("Run", true);
                    EnemyAnimator.SetBool("KickPunch", false);
                }
                else
                {
                    agent.speed = 0;
                    EnemyAnimator.SetBool("Run", false);
                    EnemyAnimator.SetBool("KickPunch", false);
                }
            }
            else  if ((Mag <= 5f && FlyBehaviour.SpiderFly == true) || (Mag <= 3f && FlyBehaviour.SpiderFly == false))
            {
                agent.speed = 0;

                // The enemy faces the player and plays the attack animation while it is not in a
                // hit reaction.
                if (IsHit == false || ((Mag > 5f && FlyBehaviour.SpiderFly == false) && (Player.transform.position.y < 1f && Mag <= 5f)))
                {
                    transform.LookAt(Player.transform.position);
                    EnemyAnimator.SetBool("Run", false);
                    EnemyAnimator.SetBool("KickPunch", true);
                }
                else
                {
                    EnemyAnimator.SetBool("Run", false);
                    EnemyAnimator.SetBool("KickPunch", false);
                }
            }


        }
        else if (Health <= 0 && IsHit == false && Death == false)
        {
            IsHit = false;

            once = true;
            Death = true;

            agent.enabled = false;
            EnemyAnimator.SetBool("Run", false);
            EnemyAnimator.SetBool("KickPunch", false);
            DeathSoundpPlay();
            EnemyRigdbody.useGravity = true;
            // Direction 0 is the X axis. Together with the new center and height, this turns the
            // capsule sideways for the fallen body.
            GetComponent<CapsuleCollider>().direction = 0;
            GetComponent<CapsuleCollider>().center = new Vector3(0f, 1.38f, 0f);

            GetComponent<CapsuleCollider>().height = 0.8f;

            EnemyAnimator.SetTrigger("Death");
            gameObject.GetComponent<bl_MiniMapItem>().HideItem();
            // Disabling this script stops Update, which keeps the death block from repeating
            // during the 5 seconds before Destroy.
            GetComponent<PoliceMan>().enabled = false;
            Destroy(this.gameObject, 5);
            GameplayScript.TotalEnemy = GameplayScript.TotalEnemy - 1;
            // Money spawns 2 units along world X and 1 unit above the enemy.
            Instantiate(Money, new Vector3(transform.position.x + 2f, transform.position.y + 1f, transform.position.z), transform.rotation);
        }
    }

    public void gotHit()
    {
        // Hits on an enemy whose Health is already zero or below are ignored.
        if (Health > 0)
        {
            IsHit = true;
            once = true;

            if (audiocheck == true)
            {
                // audiocheck allows only one immediate hit sound; HitSoundPlay turns it back on.
                HitAudioSource.PlayOneShot(Male ? HitSound : HitSoundF);

                audiocheck = false;
            }

            // Replays the hit sound 2 seconds later and re-enables audiocheck for the next
            // immediate hit sound.
            Invoke("HitSoundPlay", 2);
        }

    }
    public void HitSoundPlay()
    {
        if (Male == true)
        {
            audiocheck = true;
            HitAudioSource.PlayOneShot(HitSound);
        }
        else
        {
            audiocheck = true;
            HitAudioSource.PlayOneShot(HitSoundF);
        }

    }

    public void DeathSoundpPlay()
    {
        if (Male == true)
        {
            audiocheck = true;
            HitAudioSource.PlayOneShot(DeathSound);
        }
        else
        {
            HitAudioSource.PlayOneShot(DeathSoundF);
        }

    }
    public void FncAttack(bool isOn)
    {
        // Expects at least two entries in AttackCollider and switches both on or off together.
        AttackCollider[0].SetActive(isOn);
        AttackCollider[1].SetActive(isOn);
    }
}
