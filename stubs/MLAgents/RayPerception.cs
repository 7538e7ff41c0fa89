// Replacement for ML-Agents' RayPerception (its C# package is not to be had here): casts spheres of radius 0.5 from
// the agent against the other spheres of the scene (every object with a Rigidbody, radius 0.5).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MLAgents
{
	public class RayPerception : MonoBehaviour
	{
		// Per angle in degrees (90 is the agent's forward, 0 its right) detectableObjects.Length + 2 floats: 1 at the
		// index of the hit object's tag and the hit distance / rayDistance last, or 1 second to last when nothing is hit.
		public List<float> Perceive(float rayDistance, float[] rayAngles, string[] detectableObjects, float startOffset, float endOffset)
		{
			List<float> perception = new List<float>();
			Vector3 start = transform.position + new Vector3(0f, startOffset, 0f);
			foreach (float angle in rayAngles)
			{
				double radians = angle * Math.PI / 180.0;
				Vector3 reach = transform.right * (float)Math.Cos(radians) + transform.forward * (float)Math.Sin(radians);
				Vector3 end = transform.position + reach * rayDistance + new Vector3(0f, endOffset, 0f);
				float length = Vector3.Distance(start, end);
				Vector3 direction = (end - start) * (1f / length);
				GameObject hit = null;
				float hitDistance = length;
				foreach (Rigidbody body in FindObjectsOfType<Rigidbody>())
				{
					Vector3 toCenter = body.position - start;
					float along = Vector3.Dot(toCenter, direction);
					float acrossSquared = Vector3.Dot(toCenter, toCenter) - along * along;
					if (body.gameObject == gameObject || acrossSquared >= 1f)
					{
						continue;
					}
					float distance = along - (float)Math.Sqrt(1f - acrossSquared);
					if (distance >= 0f && distance <= hitDistance)
					{
						hit = body.gameObject;
						hitDistance = distance;
					}
				}
				float[] ray = new float[detectableObjects.Length + 2];
				int tagIndex = hit == null ? -1 : Array.IndexOf(detectableObjects, hit.tag);
				if (hit == null)
				{
					ray[detectableObjects.Length] = 1f;
				}
				else if (tagIndex >= 0)
				{
					ray[tagIndex] = 1f;
					ray[detectableObjects.Length + 1] = hitDistance / rayDistance;
				}
				perception.AddRange(ray);
			}
			return perception;
		}
	}
}
