/*
 * Tracks the player's health through the shared GlobalConstant.playerHealth value and ends the
 * game once it reaches zero. Update copies that value into HP every frame. OnTriggerEnter changes
 * the shared value: enemy hits during a flagged enemy fight take one point and spawn blood from
 * the weapon pool, health bags restore it to 100, and money pickups add a random coin amount and
 * refresh the UI text. Trigger stay and exit flag whether the player is at the gun shop point.
 */
using UnityEngine;
using UnityEngine.UI;
using HWRWeaponSystem;
using MalbersAnimations.Controller;

public class HealthController : MonoBehaviour
{
    Animator animator;
    ThirdPersonUserControl controler;
    public GameObject bloodparticle;
    public Transform particlePos;

    private SoundManger soundManager;
    public GameUI gameUI;

    public float HP = 100;

    /// <summary>
    /// Coin rewards for one money pickup; one entry is picked at random.
    /// </summary>
    int[] coins = {20, 30, 40};

    bool isDead = false;
    bool ishited = false;

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        controler = GetComponent<ThirdPersonUserControl>();
        GlobalConstant.playerHealth = HP;

        soundManager = FindObjectOfType<SoundManger>();
        // Shared health is set to 100 after HP is copied in, so the scene starts at full health
        // whatever HP held.
        GlobalConstant.playerHealth = 100;



        GlobalConstant.isFastRunnig = false;

        gameUI = FindObjectOfType<GameUI>();

    }

    void PlayerDead()
    {
        animator.SetBool("DriveBike", false);
        animator.SetBool("isDead", true);
        controler.enabled = false;

    }

    void Update()
    {
        HP = GlobalConstant.playerHealth;
        if (HP <= 0)
        {
            // isDead makes the death handling run once, even though HP stays at or below zero in
            // later frames.
            if (!isDead)
            {
                GlobalConstant.isGameOver = true;
                PlayerDead();
                isDead = true;
                GetComponent<HeadLookController>().enabled = false;
                GetComponent<ThirdPersonUserControl>().enabled = false;
            }
        }

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "EnemyfightingOrgan" && GlobalConstant.isEnemyFight)
        {
            soundManager.PlayerHitedSound();
            print("istriggerCall");
            // Each enemy-organ trigger entry removes one point, so going from 100 to zero takes
            // 100 hits.
            GlobalConstant.playerHealth--;
            if (WeaponSystem.Pool != null)
                WeaponSystem.Pool.Instantiate(bloodparticle,
                    particlePos.transform.position, particlePos.transform.rotation, 1f);
        }
        // A bag is used up only when health is below 100; at full health it stays in the scene.
        if (other.gameObject.tag == "healthBag" && GlobalConstant.playerHealth < 100)
        {
            GlobalConstant.playerHealth = 100;
            Destroy(other.gameObject);
        }

        if (other.gameObject.tag == "money")
        {
            // Random.Range with int bounds excludes the upper bound, so the index is 0 to 2 and
            // the reward is 20, 30 or 40.
            Data.Instance.SetCoins(Data.Instance.GetCoins() + coins[Random.Range(0, coins.Length)]);
            gameUI.panels.money.text = Data.Instance.GetCoins() + "";
            Destroy(other.gameObject);

        }
    }

    void OnTriggerStay(Collider other)
    {
       if (other.gameObject.tag == "GunShopingPoint")
        {
            GlobalConstant.isOnGunShopingPoint = true;
        }
    }

    /// <summary>
    /// Any trigger exit clears the flag; while the player is still inside the shop point,
    /// OnTriggerStay sets it again on the next physics step.
    /// </summary>
    void OnTriggerExit()
    {
        GlobalConstant.isOnGunShopingPoint = false;
    }
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("lightProps"))
        {
            print("IsCalllaing");
            Destroy(collision.gameObject, 5f);
        }
    }
    void RecoverPlayer()
    {
        animator.enabled = true;
        GetComponent<CapsuleCollider>().enabled = true;
        GetComponent<ThirdPersonCharacter>().enabled = true;
        GetComponent<ThirdPersonUserControl>().enabled = true;
    }

}
