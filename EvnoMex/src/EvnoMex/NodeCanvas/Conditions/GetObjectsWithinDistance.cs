/*
 * Collects every active object tagged targetTag that passes the sight test into a blackboard list,
 * and succeeds when the list ends non-empty. OnInit squares distance once, and OnCheck passes that
 * squared limit to AIUtils.WithinSight for each candidate.
 */
using NodeCanvas;
using NodeCanvas.Variables;
using EvnoMex.NodeCanvas.Utils;
using UnityEngine;

namespace EvnoMex.NodeCanvas.Conditions
{
    [Category("EvnoMex/GameObject")]
    public class GetObjectsWithinDistance : ConditionTask
    {
        [RequiredField] public float distance;
        public bool lineOfSight;
        public string targetTag;

        public BBGameObjectList objects;

        public float angleToCheck = 70f; //this means 140 degree view
        private float sqrMagnitude;

        protected override string info => "Distance < " + distance.ToString() + " for objs " + targetTag + " in " +
                                          angleToCheck + " degree";

        protected override string OnInit()
        {
            // Squared once here, e.g. distance 5 gives 25, so OnCheck only sees a later change to
            // distance after OnInit runs again.
            sqrMagnitude = distance * distance;
            return null;
        }

        protected override bool OnCheck()
        {
            // objects.value itself must already hold a list, or Clear throws.
            if (objects == null) return false;

            GameObject[] taggedObjects = GameObject.FindGameObjectsWithTag(targetTag);
            // Refilled from scratch each check, so objects leaving range or view drop out.
            objects.value.Clear();

            foreach (GameObject g in taggedObjects)
            {
                if (!AIUtils.WithinSight(transform, g.transform, angleToCheck, sqrMagnitude, lineOfSight)) continue;
                // The list keeps the array's order, not an order by distance.
                objects.value.Add(g);
            }

            return objects.value.Count > 0;
        }
    }
}
