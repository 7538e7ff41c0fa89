// The example does Unity's part: it builds a level's scene in code, as the level's scripts expect it, runs the
// engine's fixed steps with the keys read from standard input and prints what a screen would show.
using System;
using System.Collections.Generic;
using MLAgents;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Example
{
	public static readonly string[] levels = new string[] { "L1", "L1small", "L2", "L2small", "L3" };

	// dotnet run --project example -- LEVEL; each character read is one fixed step with that key held.
	public static int Main(string[] args)
	{
		List<GameObject[]> players = args.Length == 1 ? LoadLevel(args[0]) : null;
		if (players == null)
		{
			Console.Error.WriteLine("usage: dotnet run --project example -- LEVEL, LEVEL one of " + string.Join(", ", levels));
			return 1;
		}
		int key;
		while ((key = Console.Read()) != -1)
		{
			if (key == '\n' || key == '\r')
			{
				continue;
			}
			Step((char)key);
			foreach (GameObject[] player in players)
			{
				Console.WriteLine(Describe(player));
			}
		}
		return 0;
	}

	// Builds the level's scene; each player is its agent followed by its ball(s). Null for an unknown level.
	public static List<GameObject[]> LoadLevel(string level)
	{
		SceneManager.LoadScene(level);
		switch (level)
		{
			case "L1":
				return BuildLevel<DodgeBallAcademyL1, PlayerScriptL1, DodgeBallControllerL1>(false);
			case "L1small":
				return BuildLevel<DodgeBallAcademyL1small, PlayerScriptL1small, DodgeBallControllerL1small>(false);
			case "L2":
				return BuildLevel<DodgeBallAcademyL2, PlayerScriptL2, DodgeBallControllerL2>(true);
			case "L2small":
				return BuildLevel<DodgeBallAcademyL2small, PlayerScriptL2small, DodgeBallControllerL2small>(true);
			case "L3":
				return BuildLevelL3();
		}
		return null;
	}

	// One fixed step with key held: w, a, s or d; any other character holds no key.
	public static void Step(char key)
	{
		Input.heldKey = "wasd".IndexOf(key) >= 0 ? (KeyCode)key : KeyCode.None;
		SceneManager.FixedStep();
	}

	// Levels 1 and 2: one blue agent and its ball; level 2 adds the opposing ball, which the red team would throw,
	// and the agent's ray perception.
	static List<GameObject[]> BuildLevel<TAcademy, TPlayer, TController>(bool opposingBall)
		where TAcademy : Academy where TPlayer : Agent where TController : MonoBehaviour
	{
		new GameObject("Academy").AddComponent<TAcademy>();
		GameObject agent = Body("Agent", "blueAgent");
		dynamic player = agent.AddComponent<TPlayer>();
		GameObject ball = Body("Ball", "ball");
		dynamic controller = ball.AddComponent<TController>();
		player.teamBall = ball;
		controller.owningAgent = player;
		controller.agentTag = agent.tag;
		if (!opposingBall)
		{
			return new List<GameObject[]> { new GameObject[] { agent, ball } };
		}
		agent.AddComponent<RayPerception>();
		controller.opposingAgentTag = "redAgent";
		GameObject oppBall = Body("OppBall", "oppBall");
		dynamic opposingController = oppBall.AddComponent<TController>();
		player.opposingBall = oppBall;
		opposingController.opposingAgent = player;
		opposingController.opposingAgentTag = agent.tag;
		opposingController.agentTag = "redAgent";
		return new List<GameObject[]> { new GameObject[] { agent, ball, oppBall } };
	}

	// Level 3: a red and a blue agent, each with its ball, which the other team wins by touching.
	static List<GameObject[]> BuildLevelL3()
	{
		new GameObject("Academy").AddComponent<DodgeBallAcademyL3>();
		List<GameObject[]> players = new List<GameObject[]>();
		foreach (string team in new string[] { "redAgent", "blueAgent" })
		{
			GameObject agent = Body(team, team);
			PlayerScriptL3 player = agent.AddComponent<PlayerScriptL3>();
			agent.AddComponent<RayPerception>();
			GameObject ball = Body(team + "Ball", "ball");
			DodgeBallControllerL3 controller = ball.AddComponent<DodgeBallControllerL3>();
			player.teamBall = ball;
			controller.owningAgent = player;
			controller.opposingTeamTag = team == "redAgent" ? "blueAgent" : "redAgent";
			players.Add(new GameObject[] { agent, ball });
		}
		return players;
	}

	// A sphere resting on the floor, as the scene places it.
	static GameObject Body(string name, string tag)
	{
		GameObject body = new GameObject(name);
		body.tag = tag;
		body.transform.position = new Vector3(0f, 0.5f, 0f);
		body.AddComponent<Rigidbody>();
		return body;
	}

	// The agent's position and heading (degrees clockwise from +z), its balls' positions, its rewards and whether
	// its episode ended in this step.
	static string Describe(GameObject[] player)
	{
		Agent agent = player[0].GetComponent<Agent>();
		Vector3 forward = player[0].transform.forward;
		double heading = Math.Atan2(forward.x, forward.z) * 180.0 / Math.PI;
		string line = player[0].tag + " at " + player[0].transform.position + " heading " + heading.ToString("F0");
		for (int i = 1; i < player.Length; i++)
		{
			line += ", " + player[i].name + " at " + player[i].transform.position;
		}
		line += ", step reward " + agent.GetReward().ToString("F2") + ", cumulative " + agent.GetCumulativeReward().ToString("F2");
		return agent.IsDone() ? line + ", done" : line;
	}
}
