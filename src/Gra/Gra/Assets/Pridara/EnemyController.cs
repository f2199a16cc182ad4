/*
 * Moves a NavMeshAgent enemy that chases the Player inside FollowDistance and otherwise cycles
 * through patrolPoints or stands still. Awake sets the first patrol destination, and Update picks
 * one of the three modes each frame while the agent is enabled. After the enemy touches a
 * "Player"-tagged object, collided stays true and Update no longer changes its destination, speed
 * or animation.
 */
using UnityEngine;
using UnityEngine.AI;
public class EnemyController : MonoBehaviour
{
    public NavMeshAgent agent;
    public GameObject Player;
    /// <summary>
    /// Lets the AudioSource start only once per chase; patrolling resets it so the sound plays
    /// again on the next approach.
    /// </summary>
    private bool alreadyPlayed = false;
    public LayerMask whatIsGround, WhatIsPlayer;
    private bool collided;

    public float FollowDistance = 20f; 

    public Transform[] patrolPoints;
    int currentControlPointIndex = 0;
    

    void Awake()
    {
        agent = GetComponent<NavMeshAgent>();
        MoveToNextPatrolPoint();
    }

    // Update is called once per frame
    void Update()
    {
        if (agent.enabled)
        {
            var distanceToPlayer = Vector3.Distance(Player.transform.position, transform.position);
            bool patrol = false;
            // The comparison is strict: with the default 20, a player exactly 20 units away is not
            // chased.
            bool follow = distanceToPlayer < FollowDistance;
            if (!collided)
            {
                if (follow)
                {
                    var i = Random.Range(0.0f, 1.0f);
                    GetComponent<Animator>().SetBool("attack",true);
                    GetComponent<NavMeshAgent>().speed = 3;
                    if (!alreadyPlayed)
                    {
                        GetComponent<AudioSource>().Play();
                    }
                    alreadyPlayed = true;
                    agent.SetDestination(Player.transform.position);
                }
                // Patrol only happens when not chasing, so with no patrol points and the player
                // out of range, the agent's destination is set to its own position.
                patrol = !follow && patrolPoints.Length != 0;
                if (!follow && !patrol)
                {
                    agent.SetDestination(transform.position);
                }
                if (patrol)
                {
                    alreadyPlayed = false;
                    GetComponent<Animator>().SetBool("attack",false);
                    GetComponent<NavMeshAgent>().speed = 1;
                    // remainingDistance is only reliable once the path is computed, so a pending
                    // path must not advance the index.
                    if (!agent.pathPending && agent.remainingDistance < 0.5f)
                    {
                        MoveToNextPatrolPoint();
                    }
                }
            }
        }
    }

    void MoveToNextPatrolPoint()
    {
        if (patrolPoints.Length != 0)
        {
            agent.destination = patrolPoints[currentControlPointIndex].position;
            currentControlPointIndex++;
            // The index wraps around: with 3 points, after index 2 the next target is index 0.
            currentControlPointIndex %= patrolPoints.Length;
        }
    }
    
    void OnDrawGizmosSelected() {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, FollowDistance);
    }
    
    void OnCollisionEnter(Collision other) {
        if (other.gameObject.tag == "Player") {
            collided = true;
            GetComponent<Animator>().SetTrigger("done");
        }
    } 
}
