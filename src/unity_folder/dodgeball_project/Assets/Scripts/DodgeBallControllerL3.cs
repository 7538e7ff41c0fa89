/*
 * Ball-side collision handler: a hit on an object tagged opposingTeamTag calls AgentReset and then
 * wonMatch on owningAgent.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DodgeBallControllerL3 : MonoBehaviour
{

    public PlayerScriptL3 owningAgent;
	public string opposingTeamTag;
	
	void Awake()
	{
	}
	
    void OnCollisionEnter(Collision col)
    {
		if (col.gameObject.CompareTag(opposingTeamTag))
		{
			owningAgent.AgentReset();
			owningAgent.wonMatch();
		}

    }


}
