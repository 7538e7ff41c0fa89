// A test per level and for keyboard play, each through the example's own scene and the engine's fixed step. The
// scene is static state, so all tests stand in this one class and none runs in parallel with another.
using System;
using System.Collections.Generic;
using MLAgents;
using UnityEngine;
using Xunit;

public class LevelTests
{
	// Loads the level and steps until no episode is ending: the first step resets every agent, and a respawn may land
	// an agent on a ball.
	static List<GameObject[]> Start(string level)
	{
		List<GameObject[]> players = Example.LoadLevel(level);
		do
		{
			Example.Step(' ');
		}
		while (players.Exists(player => player[0].GetComponent<Agent>().IsDone()));
		return players;
	}

	// Puts a body at rest on the floor at (x, z), facing +z.
	static void Place(GameObject body, float x, float z)
	{
		body.transform.position = new Vector3(x, 0.5f, z);
		body.transform.rotation = Quaternion.identity;
		body.GetComponent<Rigidbody>().velocity = Vector3.zero;
	}

	static void AssertRespawned(GameObject body, int range)
	{
		Vector3 position = body.transform.position;
		Assert.True(position.x == Math.Floor(position.x) && position.z == Math.Floor(position.z), "respawned at " + position);
		Assert.InRange(position.x, -range, range - 1);
		Assert.InRange(position.z, -range, range - 1);
	}

	// The agent stands still one step, so that its shaping reward starts from where it was placed, then drives
	// forward into its ball, placed just ahead.
	static Agent DriveIntoOwnBall(GameObject[] player)
	{
		Place(player[0], 0.3f, 0.3f);
		Place(player[1], 0.3f, 1.35f);
		Example.Step(' ');
		Example.Step('w');
		return player[0].GetComponent<Agent>();
	}

	[Fact]
	public void Level1_TouchingOwnBallWinsAndRespawnsBoth()
	{
		GameObject[] player = Start("L1")[0];
		Agent agent = DriveIntoOwnBall(player);
		Assert.Equal(4.99f, agent.GetReward(), 3);
		Assert.True(agent.IsDone());
		AssertRespawned(player[0], 10);
		AssertRespawned(player[1], 10);
		Assert.Equal(14, agent.vectorObservations.Count);

		Example.Step(' ');
		Assert.False(agent.IsDone());
		Assert.Equal(agent.GetReward(), agent.GetCumulativeReward());
	}

	[Fact]
	public void Level1Small_ObservesDistanceToBallWinsAndRestartsShaping()
	{
		GameObject[] player = Start("L1small")[0];
		Agent agent = DriveIntoOwnBall(player);
		Assert.Equal(13, agent.vectorObservations.Count);
		Assert.Equal(1.05f, agent.vectorObservations[12], 3);
		Assert.Equal(4.99f, agent.GetReward(), 3);
		Assert.True(agent.IsDone());
		AssertRespawned(player[0], 2);
		AssertRespawned(player[1], 2);

		Example.Step(' ');
		Assert.Equal(-0.01f, agent.GetReward(), 3);
	}

	[Fact]
	public void Level2_RaysSeeBallsAndTouchingOpposingBallLoses()
	{
		GameObject[] player = Start("L2")[0];
		Place(player[0], 0.5f, 0.5f);
		Place(player[1], 0.5f, 10.5f);
		Place(player[2], 0.5f, -0.55f);
		Example.Step(' ');
		List<float> observations = player[0].GetComponent<Agent>().vectorObservations;
		Assert.Equal(216, observations.Count);
		// 6 floats a ray, rays every 10 degrees from the agent's right: ray 9 looks ahead, 27 behind, 0 to the right.
		Assert.Equal(new float[] { 1, 0, 0, 0, 0, 9f / 2000 }, observations.GetRange(9 * 6, 6), new FloatComparer());
		Assert.Equal(new float[] { 0, 1, 0, 0, 0, 0.05f / 2000 }, observations.GetRange(27 * 6, 6), new FloatComparer());
		Assert.Equal(new float[] { 0, 0, 0, 0, 1, 0 }, observations.GetRange(0, 6), new FloatComparer());

		Example.Step('s');
		Agent agent = player[0].GetComponent<Agent>();
		Assert.Equal(-5.01f, agent.GetReward(), 3);
		Assert.True(agent.IsDone());
		AssertRespawned(player[2], 10);
	}

	[Fact]
	public void Level2Small_TouchingOwnBallWinsInSmallArena()
	{
		GameObject[] player = Start("L2small")[0];
		Place(player[2], 4.5f, 4.5f);
		Agent agent = DriveIntoOwnBall(player);
		Assert.Equal(4.99f, agent.GetReward(), 3);
		Assert.True(agent.IsDone());
		AssertRespawned(player[0], 5);
		AssertRespawned(player[1], 5);
	}

	[Fact]
	public void Level3_OtherTeamTouchingABallWinsItsOwnerAndATeammateDoesNot()
	{
		List<GameObject[]> players = Start("L3");
		GameObject[] red = players[0];
		GameObject[] blue = players[1];
		Agent redAgent = red[0].GetComponent<Agent>();
		Agent blueAgent = blue[0].GetComponent<Agent>();

		Place(red[0], 0.5f, 0.5f);
		Place(red[1], 0.5f, 1.55f);
		Place(blue[0], -5.5f, 0.5f);
		Place(blue[1], -9.5f, -9.5f);
		Example.Step(' ');
		// Blue's ray to its right sees the red agent, 5 away.
		Assert.Equal(new float[] { 0, 0, 0, 0, 1, 0, 5f / 2000 }, blueAgent.vectorObservations.GetRange(0, 7), new FloatComparer());
		Example.Step('w');
		Assert.False(redAgent.IsDone());
		Assert.Equal(0f, redAgent.GetReward());
		Assert.Equal(-0.01f, blueAgent.GetReward(), 3);

		Place(red[0], 5.5f, 0.5f);
		Place(red[1], -5.5f, 1.55f);
		Place(blue[0], -5.5f, 0.5f);
		Example.Step('w');
		Assert.Equal(5f, redAgent.GetReward(), 1);
		Assert.True(redAgent.IsDone());
		Assert.False(blueAgent.IsDone());
		AssertRespawned(red[1], 10);
	}

	[Fact]
	public void KeyboardPlay_WMovesAlongHeadingDAndATurnOtherKeysDoNothing()
	{
		List<GameObject[]> players = Start("L3");
		GameObject[] player = players[0];
		Place(player[0], 0.5f, 0.5f);
		Place(player[1], 9.5f, 9.5f);
		Place(players[1][0], -5.5f, 0.5f);
		Place(players[1][1], -9.5f, -9.5f);
		Example.Step('x');
		Assert.Equal(0f, Vector3.Distance(new Vector3(0.5f, 0.5f, 0.5f), player[0].transform.position));
		Assert.Equal(0f, player[0].transform.forward.x);

		Example.Step('d');
		Vector3 forward = player[0].transform.forward;
		Assert.Equal(Math.Sin(4 * Math.PI / 180), forward.x, 4);
		Assert.Equal(Math.Cos(4 * Math.PI / 180), forward.z, 4);

		Example.Step('w');
		Vector3 moved = player[0].transform.position - new Vector3(0.5f, 0.5f, 0.5f);
		Assert.Equal(0.06f, Vector3.Distance(moved, Vector3.zero), 4);
		Assert.Equal(0.06f, Vector3.Dot(moved, forward), 4);

		Example.Step('a');
		Assert.Equal(0f, player[0].transform.forward.x, 4);
	}

	// The shaping reward, a step after each move: -0.01 standing, +0.01 net closing on the ball, -0.03 moving away.
	[Fact]
	public void ShapingRewardFollowsDistanceToOwnBall()
	{
		GameObject[] player = Start("L1")[0];
		Place(player[0], 0.5f, 0.5f);
		Place(player[1], 0.5f, 8.5f);
		Example.Step(' ');
		Agent agent = player[0].GetComponent<Agent>();
		float[] rewards = new float[6];
		for (int i = 0; i < rewards.Length; i++)
		{
			Example.Step(" w ss "[i]);
			rewards[i] = agent.GetReward();
		}
		Assert.Equal(new float[] { -0.01f, -0.01f, 0.01f, 0.01f, -0.01f, -0.03f }, rewards, new FloatComparer());
	}

	[Fact]
	public void UnknownLevelIsRefused()
	{
		Assert.Equal(1, Example.Main(new string[] { "L4" }));
	}

	class FloatComparer : IEqualityComparer<float>
	{
		public bool Equals(float a, float b)
		{
			return Math.Abs(a - b) < 1e-6f;
		}

		public int GetHashCode(float value)
		{
			return 0;
		}
	}
}
