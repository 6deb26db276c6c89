/*
 * Line-of-sight helpers for AI conditions. WithinSight rejects a target that is too far away or
 * outside the view angle. When raycast is on, it also requires the first thing the ray hits to be
 * the target. LineOfSight does only the ray test, in a given direction and with no range or angle
 * limit.
 */
using UnityEngine;

namespace EvnoMex.NodeCanvas.Utils
{
    public static class AIUtils
    {
        public static bool WithinSight(Transform transform, Transform targetTransform, float fieldOfViewAngle,
            float sqrViewMagnitude, bool raycast = true)
        {
            var direction = targetTransform.position - transform.position;
            // The boundary is excluded: with sqrViewMagnitude 25, a target exactly 5 units away
            // fails.
            if (Vector3.SqrMagnitude(direction) >= sqrViewMagnitude)
            {
                return false;
            }

            // Vector3.Angle gives an unsigned 0 to 180, so fieldOfViewAngle acts as half the cone,
            // and the boundary is excluded again.
            float angle = Vector3.Angle(direction, transform.forward);
            if (angle >= fieldOfViewAngle)
            {
                return false;
            }

            if (raycast)
            {
                RaycastHit hit;
                // The ray has no length limit. Any object between the two, or a hit whose
                // transform is not targetTransform, rejects the target.
                if (Physics.Raycast(transform.position, direction, out hit))
                {
                    if (!hit.transform.Equals(targetTransform))
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        public static bool LineOfSight(Transform transform, Transform targetTransform, Vector3 direction) 
        {
            RaycastHit hit;
            // The direction is normalised here, while WithinSight passes the unnormalised offset;
            // Raycast accepts either.
            if (Physics.Raycast(transform.position, direction.normalized, out hit))
            {
                if (hit.transform.Equals(targetTransform))
                {
                    return true;
                }
            }

            return false;
        }

        public static void DrawLineOfSight(Transform transform, float fieldOfViewAngle, float viewMagnitude)
        {
        }
    }
}
