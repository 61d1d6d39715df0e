/*
 * Makes an NPC wander the NavMesh, picking a new random point once it almost stops. When a
 * fighting organ enters its trigger while the shared isAttack flag is set, it heads for the player
 * and switches to the attack animation.
 */
using UnityEngine;
using UnityEngine.AI;

public class NavmeshController : MonoBehaviour
{
    NavMeshAgent agent;
    Animator h_animator;
    Transform player;
    bool isAttack;
    // Start is called before the first frame update
    void Start()
    {
        h_animator = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();
        // GameController.Instance.ply must already exist when Start runs.
        player = GameController.Instance.ply.transform;
        if (agent.desiredVelocity.magnitude < 0.1f)
        {

            agent.SetDestination(RandomNavmeshLocation(10));

        }


    }

    

    // Update is called once per frame
    void Update()
    {
        if (agent.enabled)
        {
            // While a path is still being computed, desiredVelocity can read near zero, so
            // returning early keeps the destination from being replaced before it takes effect.
            if (agent.pathPending)
                return;
            // As in Start, a new point is picked once the agent is almost still.
            if (agent.desiredVelocity.magnitude < 0.1f)
                agent.SetDestination(RandomNavmeshLocation(20));
        }

    }
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "fightingOrgan" && GlobalConstant.isAttack)
        {
            print("KickHit");
            agent.SetDestination(player.transform.position);

            isAttack = true;
            AttackAnimControl(isAttack);
        }
    }
    private void AttackAnimControl(bool h_attack)
    {
        h_animator.SetBool("isAttack", h_attack);
        h_animator.SetBool("isRun", !h_attack);
    }

    /// <summary>
    /// Samples near a random point inside a sphere of this radius around the agent. If no NavMesh
    /// lies within radius of that point, Vector3.zero, the world origin, is returned. Area mask 1
    /// limits the search to the first area, normally Walkable.
    /// </summary>
    public Vector3 RandomNavmeshLocation(float radius)
    {
        Vector3 randomDirection = Random.insideUnitSphere * radius;
        randomDirection += transform.position;
        NavMeshHit hit;
        Vector3 finalPosition = Vector3.zero;
        if (NavMesh.SamplePosition(randomDirection, out hit, radius, 1))
        {
            finalPosition = hit.position;
        }
        return finalPosition;
    }
}
