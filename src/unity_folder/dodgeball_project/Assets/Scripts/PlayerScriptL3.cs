using UnityEngine;
using UnityEngine.UI;
using MLAgents;
using UnityEngine.SceneManagement;

public class PlayerScriptL3 : Agent
{
    private DodgeBallAcademyL3 m_MyAcademy;
	public Rigidbody m_AgentRb;
	public GameObject teamBall;
	private Rigidbody teamBallRb;
	private RayPerception rayPer;

	private float timeStep;

	private float previousDistanceAway;
	private int nRayCasts;
	private float[] rayAngles;
	private string[] detectableObjects = new string[] { "ball", "oppBall", "wall", "blueAgent", "redAgent"};
    // Start is called before the first frame update
    void Start()
    {
		Monitor.SetActive(true);
		timeStep = 0;

        nRayCasts = 36;
		
        rayAngles = new float[nRayCasts];
        for (int i = 0; i < nRayCasts; i++)
        {
			rayAngles[i] = 10f * i;
        }
		
		rayPer = GetComponent<RayPerception>();
		m_AgentRb = GetComponent<Rigidbody>();
        m_MyAcademy = FindObjectOfType(typeof(DodgeBallAcademyL3)) as DodgeBallAcademyL3;

        m_MyAcademy.trainScript = this;
        teamBallRb = teamBall.GetComponent<Rigidbody>();

		previousDistanceAway = Vector3.Distance(teamBallRb.transform.position, transform.position);
		
    }
	
	public override void AgentReset()
	{
		timeStep = 0;
        m_AgentRb.velocity = Vector3.zero;
		m_AgentRb.angularVelocity = Vector3.zero;

		transform.position = new Vector3(UnityEngine.Random.Range(-10, 10), 0.5f, UnityEngine.Random.Range(-10, 10));
		transform.LookAt(teamBallRb.transform);

		teamBallRb.velocity = Vector3.zero;
		teamBallRb.angularVelocity = Vector3.zero;
		teamBall.transform.position = new Vector3(UnityEngine.Random.Range(-10, 10), 0.5f, UnityEngine.Random.Range(-10, 10));

		previousDistanceAway = Vector3.Distance(teamBallRb.transform.position, transform.position);

	}
	
	public override void CollectObservations()
	{
        float rayDistance = 2000;
        AddVectorObs(rayPer.Perceive(rayDistance, rayAngles, detectableObjects, 0f, 0f));
	}
	

	public void rewardTimeStep()
	{
        float currentDistanceAway = Vector3.Distance(m_AgentRb.position, teamBallRb.position);

		if (currentDistanceAway < previousDistanceAway) 
		{
			AddReward(0.02f);
		
		}
		else if (currentDistanceAway > previousDistanceAway)
		{
			AddReward(-0.02f);
		}

		AddReward(-0.01f);


		previousDistanceAway = currentDistanceAway;
	}
	
	public void wonMatch() 
	{
		AddReward(5f);
		Done();
	}
	

	public void MoveAgent(float[] act)
	{
		Vector3 dirToGo = Vector3.zero;
		Vector3 rotateDir = Vector3.zero;
		
		switch (Mathf.FloorToInt(act[0]))
		{
			case 1:
				dirToGo = transform.forward * 1f;
				break;
			case 2:
				dirToGo = transform.forward * -1f;
				break;
			case 3:
				rotateDir = transform.up * 1f;
				break;
			case 4:
				rotateDir = transform.up * -1f;
				break;
			case 5:
				dirToGo = transform.right * -0.75f;
				break;
			case 6:
				dirToGo = transform.right * 0.75f;
				break;
		}
		transform.Rotate(rotateDir, Time.fixedDeltaTime * 200f);
		m_AgentRb.AddForce(dirToGo * 3f,
		ForceMode.VelocityChange);
		timeStep += 1;
		Monitor.Log("Time Step", timeStep+"");
		Monitor.Log("Step Reward", GetReward()+"");
		Monitor.Log("Cumulative Reward", GetCumulativeReward()+"");
	}
	
	public override void AgentAction(float[] vectorAction, string textAction)
	{
		MoveAgent(vectorAction);
	}

	
	public override float[] Heuristic()
	{
	   if (Input.GetKey(KeyCode.D))
	   {
			return new float[] {3};
	   }
	   if (Input.GetKey(KeyCode.W))
	   {
			return new float[] {1};
	   }
	   if (Input.GetKey(KeyCode.A))
	   {
			return new float[] {4};
	   }
	   if (Input.GetKey(KeyCode.S))
	   {
			return new float[] {2};
	   }
	   return new float[] {0};
	}
	
}
