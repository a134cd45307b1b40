// Stand-in for the agent side of the ML-Agents toolkit: the agent's hooks, its reward, observations and actions.
using System.Collections.Generic;

namespace Unity.MLAgents
{
    public class Agent
    {
        float cumulativeReward;
        public virtual void Initialize() { }
        public virtual void OnEpisodeBegin() { }
        public virtual void CollectObservations(Sensors.VectorSensor sensor) { }
        public virtual void OnActionReceived(Actuators.ActionBuffers actions) { }
        public void AddReward(float reward) => cumulativeReward += reward;
        public float GetCumulativeReward() => cumulativeReward;
        /// <summary>
        /// Calls OnEpisodeBegin and keeps the cumulative reward, unlike the toolkit's EndEpisode,
        /// which resets it to zero.
        /// </summary>
        public void EndEpisode() => OnEpisodeBegin();
    }
}

namespace Unity.MLAgents.Sensors
{
    public class VectorSensor
    {
        public List<float> Observations = new List<float>();
        public void AddObservation(float observation) => Observations.Add(observation);
    }
}

namespace Unity.MLAgents.Actuators
{
    public struct ActionBuffers
    {
        public float[] ContinuousActions;
        public ActionBuffers(float[] continuousActions) { ContinuousActions = continuousActions; }
    }
}
