/*
 * Sends a NavMesh agent after the player once the player comes within sight range, and the agent
 * keeps chasing afterwards.
 */
using UnityEngine;
using UnityEngine.AI;

public class Sleeper : MonoBehaviour
{
    public float enemySightRange = 30f;
    NavMeshAgent enemy;
    public GameObject player;
    bool startChase;
    
    void Start()
    {
        enemy = GetComponent<NavMeshAgent>();
    }
    void Update()
    {
        
       if(Vector3.Distance(this.transform.position, player.transform.position) <= enemySightRange)
       {
           startChase = true;
       }
        if(startChase)
        {
            var directionFromPlayer = transform.position - player.transform.position;
            // This resolves to the player's position: from (10,0,0) with the player at (2,0,0),
            // the destination is (2,0,0).
            enemy.SetDestination(transform.position - directionFromPlayer);
        }
    }
}
