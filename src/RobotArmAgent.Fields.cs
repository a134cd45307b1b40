/*
 * Objects the arm agent moves and reads, plus state kept between steps.
 */
using UnityEngine;

public partial class RobotArmAgent
{
    public GameObject S0, S1, E0, E1, W0, endJoint, target;
    bool goal;
    float previousDistance;
}
