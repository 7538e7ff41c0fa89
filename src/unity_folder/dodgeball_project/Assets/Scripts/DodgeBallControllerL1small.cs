/*
 * Ball-side collision handler for the small scene. Touching an object tagged agentTag credits the
 * owning agent's win, ends its episode and re-scatters agent and ball.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DodgeBallControllerL1small : MonoBehaviour
{
    public PlayerScriptL1small owningAgent;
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
