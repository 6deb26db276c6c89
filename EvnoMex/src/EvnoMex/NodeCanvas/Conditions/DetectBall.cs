/*
 * A NodeCanvas condition that picks a ball for the agent to go for. Each check clears ball and
 * scans BallLogic.ActiveBalls for active balls inside the view cone and distance. A ball also
 * needs an Id above currentBallId, and it must be detectable when waitForBallBounce is set. If a
 * ball is found and sampleNavMesh is on, its position is projected onto the nav mesh with the
 * agent's walkable mask and stored in ballPosition. The check fails if no point is found. It also
 * fails if the point moved in x or z and moveClosestValidPosition is off.
 */
using NodeCanvas;
using NodeCanvas.Variables;
using EvnoMex.NodeCanvas.Utils;
using UnityEngine;

namespace EvnoMex.NodeCanvas.Conditions
{
    [Category("EvnoMex/GameObject")]
    public class DetectBall : global::NodeCanvas.ConditionTask
    {
        [RequiredField] public float distance;
        /// <summary>
        /// A half-angle: WithinSight compares the angle from forward against it, so 70 covers 140
        /// degrees in total.
        /// </summary>
        public float angleToCheck = 70f; //this means 140 degree view


        public BBGameObject ball = new BBGameObject
        {
            blackboardOnly = true
        };

        public bool lineOfSight;
        public string ballTag;
        public BBInt currentBallId = new BBInt {blackboardOnly = true};
        private float sqrMagnitude;

        // Defines a ball's position that is near to its actual position, but is a valid position on the nav mesh
        public BBVector ballPosition = new BBVector { blackboardOnly = true };

        public bool moveClosestValidPosition = true;
        public bool waitForBallBounce = true;

        /// <summary>
        /// Add ball only if it can be sampled on nav map
        /// </summary>
        public bool sampleNavMesh = true;

        protected override string info => "Distance < " + distance.ToString() + " for ball with tag\n " + "\"" +
                                          ballTag
                                          + "\" in " + angleToCheck + " degrees";

        protected override string OnInit()
        {
            // Stored squared so that WithinSight can compare squared lengths; distance 5 gives 25.
            sqrMagnitude = distance * distance;
            return null;
        }

        protected override bool OnCheck()
        {
            if (ball == null) return false;

            var activeBalls = BallLogic.ActiveBalls;
            // Cleared on every check so a ball found earlier is not reported once it is out of
            // sight.
            ball.value = null;

            for (int i = 0, count = activeBalls.Count; i < count; i++)
            {
                var ballLogic = activeBalls[i];
                if (!ballLogic.gameObject.activeInHierarchy) continue;

                if (AIUtils.WithinSight(transform, ballLogic.transform, angleToCheck, sqrMagnitude, lineOfSight))
                {
                    if (waitForBallBounce)
                    {
                        // Each qualifying ball overwrites the previous one, so the last in list
                        // order wins, not the nearest or the highest Id.
                        if (ballLogic.IsDetectable && ballLogic.Id > currentBallId.value)
                            ball.value = ballLogic.gameObject;
                    }
                    else
                    {
                        if (ballLogic.Id > currentBallId.value)
                            ball.value = ballLogic.gameObject;
                    }
                }
            }


            if (ball.value != null && sampleNavMesh)
            {
                Vector3 ballPositionVector = ball.value.transform.position;
                // Set only while unset. If sampling then fails, ballPosition keeps this raw
                // position.
                if (ballPosition.isNull) ballPosition.value = ballPositionVector;

                var navMeshAgent = agent.GetComponent<NavMeshAgent>();
                // Searches up to 1000 units around the ball for a walkable point.
                if (!NavMesh.SamplePosition(ballPositionVector, out var navMeshHit, 1000f, navMeshAgent.walkableMask))
                    return false;

                ballPosition.value = navMeshHit.position;
                //check whether that the hit position is different from ball position
                if (navMeshHit.position.x != ballPositionVector.x || navMeshHit.position.z != ballPositionVector.z)
                {
                    //if we don't want to move to closest valid position, ball cannot be detected
                    if (!moveClosestValidPosition)
                        return false;
                }
            }

            // With sampleNavMesh off, ballPosition is left untouched and only ball is updated.
            return ball.value != null;
        }
    }
}
