// Replacement for ML-Agents' Agent (its C# package is not to be had here): rewards, episodes and the observation vector.
using System.Collections.Generic;
using UnityEngine;

namespace MLAgents
{
	public abstract class Agent : MonoBehaviour
	{
		public readonly List<float> vectorObservations = new List<float>();
		private float m_Reward;
		private float m_CumulativeReward;
		private bool m_Done;

		public virtual void AgentReset()
		{
		}

		public virtual void CollectObservations()
		{
		}

		public virtual void AgentAction(float[] vectorAction, string textAction)
		{
		}

		public virtual float[] Heuristic()
		{
			return new float[0];
		}

		// An agent that called Done() in the last step starts a new episode; each step's reward starts at 0.
		internal void BeginStep()
		{
			if (m_Done)
			{
				AgentReset();
				m_CumulativeReward = 0f;
				m_Done = false;
			}
			m_Reward = 0f;
		}

		public void AddVectorObs(float observation)
		{
			vectorObservations.Add(observation);
		}

		public void AddVectorObs(Vector3 observation)
		{
			vectorObservations.AddRange(new float[] { observation.x, observation.y, observation.z });
		}

		public void AddVectorObs(Quaternion observation)
		{
			vectorObservations.AddRange(new float[] { observation.x, observation.y, observation.z, observation.w });
		}

		public void AddVectorObs(List<float> observation)
		{
			vectorObservations.AddRange(observation);
		}

		public void AddReward(float increment)
		{
			m_Reward += increment;
			m_CumulativeReward += increment;
		}

		public float GetReward()
		{
			return m_Reward;
		}

		public float GetCumulativeReward()
		{
			return m_CumulativeReward;
		}

		public void Done()
		{
			m_Done = true;
		}

		public bool IsDone()
		{
			return m_Done;
		}
	}
}
