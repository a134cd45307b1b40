using UnityEngine;
using Unity.MLAgents;
using Unity.MLAgents.Actuators;
using Unity.MLAgents.Sensors;

public partial class RobotArmAgent : Agent
{

    public RobotArmAgent()
    {
        // float.MaxValue makes the first distance comparison always count as moving closer, so the
        // first step earns +0.5.
        previousDistance = float.MaxValue;
    }

    public void Start()
    {
        
    }

    public override void Initialize()
    {
        previousDistance = float.MaxValue; // previous measured distance from target

        // The target is moved only after a step has set goal, so it stays put until the hand first
        // gets within 0.1 of it.
        if (goal)
        {
            target.transform.localPosition = new Vector3(Random.Range(-0.4f, 0.4f), 0.7f, Random.Range(0f, 1.5f));
            goal = false;
        }
    }

    public override void OnEpisodeBegin()
    {
        Initialize();
        // reset the robot parts rotation
        S0.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        S1.transform.localRotation = Quaternion.Euler(new Vector3(-90, 82.2f, 127.73f));
        E0.transform.localRotation = Quaternion.Euler(new Vector3(0, -67, 90));
        E1.transform.localRotation = Quaternion.Euler(new Vector3(-90, 0, -0.3f));
        W0.transform.localRotation = Quaternion.Euler(new Vector3(0, 90, 85.02f));
        endJoint.transform.localRotation = Quaternion.Euler(new Vector3(0, -90, 0));
    }

    /// <summary> Arm observations
    /// S0, S1, E0, E1, W0 (Shoulder, Elbow, Wrist) Rotations
    /// DistanceFromTarget
    /// PositionFromTarget
    /// </summary>
    /// <param name="sensor"></param>
    public override void CollectObservations(VectorSensor sensor)
    {
        // Hand minus target, so each component is positive when the hand lies beyond the target on
        // that axis.
        Vector3 positionFromTarget = endJoint.transform.position - target.transform.position; // offset from target
        float distanceFromTarget = Vector3.Distance(target.transform.position, endJoint.transform.position);

        // These are raw quaternion components, not Euler angles, so each lies in [-1, 1].
        sensor.AddObservation(S0.transform.rotation.y);
        sensor.AddObservation(S1.transform.rotation.x);
        sensor.AddObservation(E0.transform.rotation.z);
        sensor.AddObservation(E1.transform.rotation.x);
        sensor.AddObservation(W0.transform.rotation.z);
        sensor.AddObservation(positionFromTarget.x);
        sensor.AddObservation(positionFromTarget.y);
        sensor.AddObservation(positionFromTarget.z);
        sensor.AddObservation(distanceFromTarget);
    }

    /// Continuous actions 0-5: rotation angles for [shoulder0, shoulder1, elbow0, elbow1, wrist0, end joint]
    public override void OnActionReceived(ActionBuffers vectorAction)
    {
        // Each action value is used directly as degrees about a fixed local axis, replacing the
        // pose with itself turned by that angle, so the turns add up from the rest pose.
        S0.transform.localRotation *= Quaternion.AngleAxis(vectorAction.ContinuousActions[0], new Vector3(0, 0, 1));
        S1.transform.localRotation *= Quaternion.AngleAxis(vectorAction.ContinuousActions[1], new Vector3(0, 0, 1));
        E0.transform.localRotation *= Quaternion.AngleAxis(vectorAction.ContinuousActions[2], new Vector3(0, 1, 0));
        E1.transform.localRotation *= Quaternion.AngleAxis(vectorAction.ContinuousActions[3], new Vector3(0, 0, 1));
        W0.transform.localRotation *= Quaternion.AngleAxis(vectorAction.ContinuousActions[4], new Vector3(0, 0, 1));
        endJoint.transform.localRotation *= Quaternion.AngleAxis(vectorAction.ContinuousActions[5], new Vector3(1, 0, 0));
        float distanceFromTarget = Vector3.Distance(target.transform.position, endJoint.transform.position);

        // This penalty stacks with the shaping reward, so one step out of range nets -4.5 or -5.5.
        if (endJoint.transform.position.y < -6f || endJoint.transform.position.y > 10f)
        {
            AddReward(-5f);
        }

        // Equal distance counts as not closer and earns -0.5, so a still arm is penalised every
        // step.
        if (distanceFromTarget < previousDistance)
        {
            AddReward(0.5f);
        }
        else
        {
            AddReward(-0.5f);
        }

        if (distanceFromTarget < 0.1f)
        {
            goal = true;
            AddReward(5.0f);
        }

        previousDistance = distanceFromTarget;
        if (goal)
        {
            EndEpisode();
        }
    }
}
