/*
 * Academy whose step calls rewardTimeStep on the PlayerScriptL3 held in trainScript. That field
 * must be set before the first step, or the call throws.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using MLAgents;

public class DodgeBallAcademyL3 : Academy
{
    public int blueTeamScore;
    public int redTeamScore;
    public Text blueTeamScoreText;
    public Text redTeamScoreText;
    public PlayerScriptL3 trainScript;
    // Start is called before the first frame update
    void Start()
    {

    }

    public override void AcademyReset()
    {
    }

    public override void AcademyStep()
    {
        trainScript.rewardTimeStep();
    }
}
