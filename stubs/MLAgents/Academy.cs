// Replacement for ML-Agents' Academy (its C# package is not to be had here): each fixed step it runs one step of
// the environment over every agent of the scene. No trainer or model is connected, so agents decide by Heuristic().
using UnityEngine;

namespace MLAgents
{
	public abstract class Academy : MonoBehaviour
	{
		private bool m_Initialized;

		public virtual void AcademyReset()
		{
		}

		public virtual void AcademyStep()
		{
		}

		void FixedUpdate()
		{
			Agent[] agents = FindObjectsOfType<Agent>();
			if (!m_Initialized)
			{
				m_Initialized = true;
				AcademyReset();
				foreach (Agent agent in agents)
				{
					agent.AgentReset();
				}
			}
			foreach (Agent agent in agents)
			{
				agent.BeginStep();
			}
			foreach (Agent agent in agents)
			{
				agent.vectorObservations.Clear();
				agent.CollectObservations();
			}
			float[][] actions = new float[agents.Length][];
			for (int i = 0; i < agents.Length; i++)
			{
				actions[i] = agents[i].Heuristic();
			}
			AcademyStep();
			for (int i = 0; i < agents.Length; i++)
			{
				agents[i].AgentAction(actions[i], "");
			}
		}
	}
}
