using UnityEngine;

public class HumanAI : MonoBehaviour {

    public Transform[] Points;
    Animator Anim;
    int DestPoint = 0;
    UnityEngine.AI.NavMeshAgent agent;

	// Use this for initialization
	void Start () {
        Anim = GetComponent<Animator>();
        agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        NextPoint();

    }
	
	// Update is called once per frame
	void Update () {
	    // When the agent nears its target it moves on to the next point, looping through the
	    // points in order. A pending path has no remaining distance yet.
	    if(!agent.pathPending && agent.remainingDistance<0.7f)
        {
            NextPoint();
        }

	}
    void NextPoint()
    {
        if (Points.Length==0) {
            return;          
        }
        agent.destination = Points[DestPoint].position;
        // Wraps back to the first point. For example, with 3 points the indices run 0, 1, 2, 0.
        DestPoint = (DestPoint + 1) % Points.Length;
    }

}
