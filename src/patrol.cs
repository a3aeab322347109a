/*
 * Moves the object back and forth between patrolPoints[0] and patrolPoints[1] at moveSpeed units
 * per second, starting on the first point.
 */
using UnityEngine;

public class patrol : MonoBehaviour {
	public Transform[] patrolPoints;
	
	private int currentPoint;
	public float moveSpeed;
	
	// Use this for initialization
	void Start () {
		transform.position = patrolPoints [0].position;
		currentPoint = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// MoveTowards lands exactly on the target, which this check detects; the index then flips
		// 0 to 1 to 0, so only the first two points are used.
		if(transform.position == patrolPoints[currentPoint].position)
		{
			
			currentPoint++;
			
			if (currentPoint > 1)
			{
				currentPoint = 0;
			}
		}
		
		transform.position = Vector3.MoveTowards	(	transform.position, 
		                                        		patrolPoints[currentPoint].position, 
		                                        		moveSpeed * Time.deltaTime
		                                        	);
	}
}
