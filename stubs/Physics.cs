// Stand-in for the Unity engine (not the engine): circle colliders and the 2D raycast.
using System;

namespace UnityEngine
{
    public class Collider2D : Behaviour { }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public float distance;

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        /// <summary>
        /// The nearest enabled circle on an active object that the segment from the origin along the
        /// direction for the distance touches; z is ignored, and a circle holding the origin is hit at 0.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            float length = direction.magnitude;
            Vector2 unit = length > 0 ? direction * (1 / length) : Vector2.zero;
            RaycastHit2D nearest = new RaycastHit2D { distance = float.MaxValue };
            foreach (CircleCollider2D circle in Object.FindObjectsOfType<CircleCollider2D>())
            {
                if (!circle.enabled) { continue; }
                Vector2 toCentre = (Vector2)circle.transform.position - origin;
                float along = toCentre.x * unit.x + toCentre.y * unit.y;
                float squaredGap = toCentre.x * toCentre.x + toCentre.y * toCentre.y - along * along;
                float squaredRadius = circle.radius * circle.radius;
                if (squaredGap > squaredRadius) { continue; }
                float entry = toCentre.magnitude <= circle.radius ? 0 : along - (float)Math.Sqrt(squaredRadius - squaredGap);
                if (entry < 0 || entry > distance || entry >= nearest.distance) { continue; }
                nearest = new RaycastHit2D { collider = circle, distance = entry };
            }
            return nearest;
        }
    }
}
