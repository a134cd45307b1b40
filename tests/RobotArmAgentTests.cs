/*
 * Drives a freshly built arm through OnActionReceived and checks the rest pose, the observations,
 * the rewards and where the target goes after a goal. xUnit creates a new instance for each test,
 * so every test starts from Program.Build's arm with the target at (0.2, 0.7, 0.5).
 */
using System;
using System.Linq;
using UnityEngine;
using Unity.MLAgents.Actuators;
using Unity.MLAgents.Sensors;
using Xunit;

public class RobotArmAgentTests
{
    RobotArmAgent agent = Program.Build();

    /// <summary>
    /// Differencing the cumulative total gives only the reward that this one action added.
    /// </summary>
    float Step(params float[] actions)
    {
        float before = agent.GetCumulativeReward();
        agent.OnActionReceived(new ActionBuffers(actions));
        return agent.GetCumulativeReward() - before;
    }

    [Fact]
    public void EpisodeBeginRestoresRestPose()
    {
        agent.OnEpisodeBegin();
        Vector3 rest = agent.endJoint.transform.position;
        // Assert.Equal compares the Vector3 fields exactly, so OnEpisodeBegin must restore the end
        // position without drift.
        Step(10, 20, 30, 40, 50, 60);
        Assert.NotEqual(rest, agent.endJoint.transform.position);
        agent.OnEpisodeBegin();
        Assert.Equal(rest, agent.endJoint.transform.position);
    }

    [Fact]
    public void ObservesJointsOffsetAndDistance()
    {
        Step(0, 45, 0, 0, 0, 0);
        Step(0, 45, 0, 0, 0, 0); // hand at (-1.2, 0.3, 0), target at (0.2, 0.7, 0.5)
        VectorSensor sensor = new VectorSensor();
        agent.CollectObservations(sensor);
        // After the first five values come hand minus target, (-1.4, -0.4, -0.5), and its length,
        // sqrt(2.37) ≈ 1.539.
        Assert.Equal(new[] { 0, 0, 0.707f, 0, 0.707f, -1.4f, -0.4f, -0.5f, 1.539f }, sensor.Observations.Select(o => MathF.Round(o, 3)));
    }

    [Fact]
    public void RewardsFollowTheRules()
    {
        Assert.Equal(0.5f, Step(0, 90, 0, 0, 0, 0));
        Assert.Equal(-0.5f, Step(0, 0, 0, 0, 0, 0));
        // This puts the target 0.05 below the rest end point (0, 1.5, 0).
        agent.target.transform.localPosition = new Vector3(0, 1.45f, 0);
        Assert.Equal(5.5f, Step(0, -90, 0, 0, 0, 0));
        Assert.Equal(0.5f, Step(0, 0, 0, 0, 0, 0)); // a new episode
        // Positions compose through parents, so lifting S0 carries every link with it and leaves
        // the end far from the target.
        agent.S0.transform.localPosition = new Vector3(0, 20, 0);
        Assert.Equal(-5.5f, Step(0, 0, 0, 0, 0, 0));
    }

    [Fact]
    public void InitializeMovesTargetOnlyAfterGoal()
    {
        Vector3 start = agent.target.transform.position;
        // Calling Initialize on its own leaves the target where it was.
        agent.Initialize();
        Assert.Equal(start, agent.target.transform.position);
        // This is the rest end point, so the zero step that follows lands on the target and counts
        // as a goal.
        agent.target.transform.localPosition = new Vector3(0, 1.5f, 0);
        Step(0, 0, 0, 0, 0, 0);
        Vector3 moved = agent.target.transform.position;
        Assert.InRange(moved.x, -0.4f, 0.4f);
        Assert.Equal(0.7f, moved.y);
        Assert.InRange(moved.z, 0f, 1.5f);
    }
}
