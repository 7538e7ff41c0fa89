/*
 * Sits on the ball and handles its collisions. A hit on an object tagged agentTag gives the owning
 * agent its +5 win, ends the episode and at once re-places agent and ball.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DodgeBallControllerL1 : MonoBehaviour
{

    public PlayerScriptL1 owningAgent;
	public Rigidbody ballRb;
    public string agentTag;
	
	void Awake()
	{
		ballRb = GetComponent<Rigidbody>();
	}
	
    void OnCollisionEnter(Collision col)
    {

        if (col.gameObject.CompareTag(agentTag))
		{
			owningAgent.wonMatch();
			owningAgent.AgentReset();	
        }

    }


}
