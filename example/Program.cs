// Plays the host's part: builds the arm and target as a scene would and calls the agent as the toolkit does.
using System;
using System.Linq;
using UnityEngine;
using Unity.MLAgents.Actuators;
using Unity.MLAgents.Sensors;

public static class Program
{
    /// <summary>
    /// Creates a child object 0.3 units along its parent's local y axis, so chained calls stack
    /// links one above another.
    /// </summary>
    static GameObject Link(GameObject parent)
    {
        GameObject part = new GameObject();
        part.transform.parent = parent.transform;
        part.transform.localPosition = new Vector3(0, 0.3f, 0);
        return part;
    }

    public static RobotArmAgent Build()
    {
        // The target gets no parent, so its local position is also its world position.
        RobotArmAgent agent = new RobotArmAgent { S0 = new GameObject(), target = new GameObject() };
        agent.S1 = Link(agent.S0);
        agent.E0 = Link(agent.S1);
        agent.E1 = Link(agent.E0);
        agent.W0 = Link(agent.E1);
        // With no rotation the five links put endJoint at (0, 1.5, 0): S1 at 0.3, E0 at 0.6, E1 at
        // 0.9, W0 at 1.2 and endJoint at 1.5.
        agent.endJoint = Link(agent.W0);
        agent.target.transform.localPosition = new Vector3(0.2f, 0.7f, 0.5f);
        return agent;
    }

    public static void Main()
    {
        RobotArmAgent agent = Build();
        agent.Initialize();
        // The line starts as "", so the loop is entered at least once; it stops when ReadLine
        // returns null at the end of input.
        for (string line = ""; line != null;)
        {
            agent.OnEpisodeBegin();
            Vector3 target = agent.target.transform.position;
            Console.WriteLine($"episode, target at {target.x} {target.y} {target.z}");
            // A blank or whitespace-only line ends the current episode, and the outer loop begins
            // the next one.
            while (!string.IsNullOrWhiteSpace(line = Console.ReadLine()))
            {
                float before = agent.GetCumulativeReward();
                // Each line is read as space-separated continuous actions; a token float.Parse
                // cannot read throws and stops the program.
                agent.OnActionReceived(new ActionBuffers(line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(float.Parse).ToArray()));
                VectorSensor sensor = new VectorSensor();
                agent.CollectObservations(sensor);
                float total = agent.GetCumulativeReward();
                // Prepend puts its item first, so the output is this step's reward, then the
                // running total, then the observations.
                Console.WriteLine(string.Join(" ", sensor.Observations.Prepend(total).Prepend(total - before)));
            }
        }
    }
}
