/*
 * Ball-side collision handler for the small two-ball scene. An agentTag hit resets the owning
 * agent before its +5 win. An opposingAgentTag hit gives the opposing agent -5 before resetting
 * it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DodgeBallControllerL2small : MonoBehaviour
{

    public PlayerScriptL2small owningAgent;
    public PlayerScriptL2small opposingAgent;
	public Rigidbody ballRb;
    public string agentTag;
    public string opposingAgentTag;
	
	void Awake()
	{
		ballRb = GetComponent<Rigidbody>();
	}
	
    void OnCollisionEnter(Collision col)
    {

        if (col.gameObject.CompareTag(agentTag))
		{
			owningAgent.AgentReset();
			owningAgent.wonMatch();

			
        }
		else if (col.gameObject.CompareTag(opposingAgentTag))
		{
			opposingAgent.lostMatch();
			opposingAgent.AgentReset();
		}

    }


}
