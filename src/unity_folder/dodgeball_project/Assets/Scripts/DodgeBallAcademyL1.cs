using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using MLAgents;


//1 agent against wall and ball

public class DodgeBallAcademyL1 : Academy
{
    public int blueTeamScore;
    public int redTeamScore;
    public Text blueTeamScoreText;
    public Text redTeamScoreText;
    /// <summary>
    /// Assigned by PlayerScriptL1.Start, so it stays null until that agent has started.
    /// </summary>
    public PlayerScriptL1 trainScript;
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
