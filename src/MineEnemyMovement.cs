/*
 * Moves an enemy toward the player using the path list and FindPath inherited from Pathfinding. It
 * chases directly when CheckPlayerVisibility reports line of sight and walks waypoints otherwise.
 * A coroutine drives Move until either side's health reaches zero.
 */
using System.Collections;
using System.Collections.Generic;
using MovementEffects;
using UnityEngine;

public class MineEnemyMovement : Pathfinding
{
    public Transform player;
    PlayerHealth playerHealth;
    EnemyHealth enemyHealth;
    public bool canSeePlayer;
    public float movSpeed = 5f;
    public float rotSpeed = 5f;
    public CheckPlayerVisibility seePlayerscript;
    void Awake()
    {
        // Needs an object tagged "Player" with a PlayerHealth component; these are looked up in
        // Awake so Start can use them.
        player = GameObject.FindGameObjectWithTag("Player").transform;
        playerHealth = player.GetComponent<PlayerHealth>();
        enemyHealth = GetComponent<EnemyHealth>();
    }
    void Start()
    {
      
        // The path is computed before the loop starts; the loop finds a new one whenever it runs out.
        FindPath(transform.position, player.position);
        Timing.RunCoroutine(_MoveEnemy().CancelWith(gameObject));
    }
    void DelayedStart()
    {
    }

    IEnumerator<float> _MoveEnemy()
    {
        while (true)
        {
            // Once the enemy or the player has no health left, yield break ends the loop for good,
            // and movement does not resume.
            if (enemyHealth.currentHealth > 0 && playerHealth.currentHealth > 0)
            {
                // With no waypoints left, this step only computes a new path, and movement
                // continues on the next step.
                if (Path.Count > 0)
                {
                    Move();
                }
                else
                {
                    FindPath(transform.position, player.position);
                }
            }
            else
            {
                yield break;
            }

            // At frame rates under 100 fps, this waits about one frame, so each Move step covers
            // roughly one frame's Time.deltaTime.
            yield return Timing.WaitForSeconds(0.01f);
        }
    }
    public void Move()
    {
        Vector3 targetPos;
            if (seePlayerscript.seePlayer)
        {
            targetPos = player.position;
            // Flattening the look target to this object's height keeps turning horizontal,
            // although the move below still aims at the player's full position.
            targetPos.y = transform.position.y;

            Vector3 _direction = (targetPos - transform.position);
            Quaternion _lookRotation = Quaternion.LookRotation(_direction);
            // Quaternion.Lerp clamps its factor to 1, so a rotSpeed of 1 or more turns fully in a
            // single step.
            transform.rotation = Quaternion.Lerp(transform.rotation, _lookRotation, rotSpeed);
            // Each step moves at most movSpeed*Time.deltaTime; at 5 and 60 fps that is about 0.08
            // units.
            transform.position = Vector3.MoveTowards(transform.position, player.position, Time.deltaTime * movSpeed);



        }
        else

        {
            targetPos = Path[0];
            targetPos.y = transform.position.y;

            Vector3 _direction = (targetPos - transform.position);
            Quaternion _lookRotation = Quaternion.LookRotation(_direction);
            transform.rotation = Quaternion.Lerp(transform.rotation, _lookRotation, rotSpeed);
            transform.position = Vector3.MoveTowards(transform.position, Path[0], Time.deltaTime * movSpeed);
            // A waypoint counts as reached when it is within 0.01 on x and z alone, ignoring
            // height.
            if (Vector2.Distance(new Vector2(transform.position.x, transform.position.z), new Vector2(Path[0].x, Path[0].z)) < 0.01f)
            {
                Path.RemoveAt(0);
            }
            else
            {
                // Until the waypoint is reached, the path is recomputed from the current position
                // on every step.
                FindPath(transform.position, player.position);
            }
        }



    }
}
