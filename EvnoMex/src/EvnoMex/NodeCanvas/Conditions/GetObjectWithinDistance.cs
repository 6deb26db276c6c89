/*
 * A NodeCanvas condition that finds an object carrying targetTag inside the agent's view cone and
 * distance. When filterByName is set, it also requires an exact name. The result is written into
 * target on the blackboard and cleared at the start of each check. The check succeeds only if some
 * object qualified. Distance is squared once in OnInit, and every candidate goes through
 * AIUtils.WithinSight.
 */
using System;
using NodeCanvas;
using NodeCanvas.Variables;
using EvnoMex.NodeCanvas.Utils;
using UnityEngine;

namespace EvnoMex.NodeCanvas.Conditions
{
    [Category("EvnoMex/GameObject")]
    public class GetObjectWithinDistance : ConditionTask
    {
        [RequiredField] public float distance;
        public bool lineOfSight;
        public string targetTag;
        public bool filterByName;
        public string targetName;


        public BBGameObject target = new BBGameObject
        {
            blackboardOnly = true
        };

        /// <summary>
        /// A half-angle, compared with the angle from forward, so 70 covers 140 degrees.
        /// </summary>
        public float angleToCheck = 70f; //this means 140 degree view
        private float sqrMagnitude;

        protected override string info => "Distance < " + distance.ToString() + " for object with tag\n " + "\"" +
                                          targetTag
                                          + "\" in " + angleToCheck + " degree";

        protected override string OnInit()
        {
            // Squared to match WithinSight's squared-length test; distance 10 gives 100.
            sqrMagnitude = distance * distance;
            return null;
        }

        protected override bool OnCheck()
        {
            if (target == null) return false;

            // Unity returns only active objects with this tag.
            GameObject[] taggedObjects = GameObject.FindGameObjectsWithTag(targetTag);
            target.value = null;

            foreach (GameObject g in taggedObjects)
            {
                if (filterByName)
                {
                    // Exact, case-sensitive comparison of the whole name.
                    if (g.name.Equals(targetName))
                        if (AIUtils.WithinSight(transform, g.transform, angleToCheck, sqrMagnitude, lineOfSight))
                        {
                            // No break, so a later match replaces an earlier one and the last in
                            // array order is kept.
                            target.value = g;
                        }
                }
                else
                {
                    if (AIUtils.WithinSight(transform, g.transform, angleToCheck, sqrMagnitude, lineOfSight))
                    {
                        target.value = g;
                    }
                }
            }

            return target.value != null;
        }
    }
}
