/*
 * Moves an enemy in an endless loop through waypoints. The waypoints are the child transforms of
 * one of two parent objects, chosen by EnemyNo. Movement runs only while
 * PlayerController.GameStart is true, and Awake clears that flag so enemies wait until it is set
 * again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class enemyAIPos : MonoBehaviour
{
    public Transform[] MoveSpot;
    int targetSpot;
    Vector3 StartPos;
    public int EnemyNo;
    public Transform Enemy1Pos,Enemy2Pos;
    bool p1, p2, p3;

    int lap;
    private void Awake()
    {
        PlayerController.GameStart = false;
    }
    private void Start()
    {
        // An EnemyNo of 1 takes Enemy1Pos's children, and any other value takes Enemy2Pos's.
        // Children keep their hierarchy order as the route order.
        if (EnemyNo == 1)
        {
            MoveSpot = new Transform[Enemy1Pos.childCount];
            for (int i = 0; i < MoveSpot.Length; i++)
            {
                MoveSpot[i] = Enemy1Pos.GetChild(i);
                Debug.Log(MoveSpot[i]);
            }
        }
        else
        {
            MoveSpot = new Transform[Enemy2Pos.childCount];
            for (int i = 0; i < MoveSpot.Length; i++)
            {
                MoveSpot[i] = Enemy2Pos.GetChild(i);
                Debug.Log(MoveSpot[i]);
            }
        }
        
    }

    void Update()
    {
        if (PlayerController.GameStart)
        {
            // Moves at up to 18 units per second without passing the waypoint.
            transform.position = Vector3.MoveTowards(transform.position, MoveSpot[targetSpot].position, 18 * Time.deltaTime);

            var direction = (MoveSpot[targetSpot].position - transform.position).normalized;
            // With y zeroed, the enemy turns only around the vertical axis.
            direction.y = 0;
            var targetRotation = Quaternion.LookRotation(direction);
            // Slerp with deltaTime*5 turns the enemy gradually toward the waypoint instead of
            // snapping to it.
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * 5);

			// Within 0.2 units counts as arrived. With 4 children the targets run 0,1,2,3,0 and so
			// on.
			if (Vector3.Distance(transform.position, MoveSpot[targetSpot].position) < .2f)
			{
				targetSpot++;
				if (targetSpot >= MoveSpot.Length)
				{
					targetSpot = 0;

				}
			}
            

        }
        
    }

    private void OnCollisionEnter(Collision col)
    {
        
    }
    IEnumerator Wait2()
    {
        yield return new WaitForSecondsRealtime(3.5f);
    }
    private void OnTriggerEnter(Collider Col)
    {
        
    }
}
