/*
 * Academy for the small single-agent scene: Start switches on the on-screen Monitor, while reset
 * and step stay empty, so PlayerScriptL1small scores its own steps and ends its own episodes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using MLAgents;




public class DodgeBallAcademyL1small : Academy
{
    public int blueTeamScore;
    public int redTeamScore;
    public Text blueTeamScoreText;
    public Text redTeamScoreText;
    public PlayerScriptL1small trainScript;

    // Start is called before the first frame update
    void Start()
    {
        Monitor.SetActive(true);
    }

    public override void AcademyReset()
    {

    }

    public override void AcademyStep()
    {

    }
}
