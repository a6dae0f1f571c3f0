using Fury.General;
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Fury
{
    /// <summary>
    /// Two-dimensional bounding circle, useful for unit positioning calculations (easy collision detection, etc.).
    /// </summary>
    [Serializable]
    class BoundingCircle
    {
        public Vector2 Position;
        public float Radius;
        [NonSerialized]
        public object Tag;

        public BoundingCircle(Vector2 position, float radius, object tag)
        {
            this.Position = position;
            this.Tag = tag;
            this.Radius = radius;
        }

        public static bool SweepSphere(
    Vector2 start,            /* Start position of sphere’s center point. */
    Vector2 delta,            /* Change in position over the time interval (jump). */
    float radius,
    Vector2 f0,               /* Start vertex of triangle. */
    Vector2 f1,               /* End vertex of triangle. */
    out Vector2 x,             /* Point of first contact (if any). */
    out float t)              /* Time of first contact (if any). */
        {
            // Scaling everything by 1/radius turns the moving circle into a unit circle, so each
            // contact test is against a distance of 1.
            float a = 1.0f / radius;

            // Scale vertices in toward the origin.
            Vector2 a0 = f0 * a;
            Vector2 a1 = f1 * a;

            // Scale sphere’s start position and end position in toward the origin.
            Vector2 b0 = start * a;
            Vector2 b = delta * a;
            // b1 is equal to b0 + b.

            float bsq = b.sqrMagnitude;

            // Sphere-to-vertex tests.  Test the sphere against each vertex,
            // and track the earliest contact (if any).
            // Foreach vertex in [a0, a1]...
            bool found = false;
            x = Vector2.zero;
            // t starts at 1, the end of the sweep, and each root test only ever lowers it, giving
            // the earliest contact.
            t = 1.0f;

            float qa = bsq;	// == dot(b, b);

            float qc;


            // Solves |b0 + t*b - a0|^2 = 1 for the time the unit circle first touches the vertex.
            qc = (a0 - b0).sqrMagnitude - 1.0f;
            if (GetLowestPositiveRoot(qa, 2 * Vector2.Dot(b, b0 - a0), qc, ref t))
            {
                found = true;
                x = f0;
            }
            qc = (a1 - b0).sqrMagnitude - 1.0f;
            if (GetLowestPositiveRoot(qa, 2 * Vector2.Dot(b, b0 - a1), qc, ref t))
            {
                found = true;
                x = f1;
            }

            // Sphere-to-edge tests.
            {
                Vector2 edge = a0 - a1;
                Vector2 baseToVertex = a1 - b0;

                // Squared length of the edge.
                float edgeSqrLength = edge.sqrMagnitude;

                // Dot product of edge and sphere trajectory.
                float dotEdgeVel = Vector2.Dot(edge, b);

                // Dot product of edge and base-to-vertex.
                float dotEdgeBaseVert = Vector2.Dot(edge, baseToVertex);

                // The quadratic for touching the infinite line through the edge; the f check below
                // keeps only contacts within the segment.
                qa = (edgeSqrLength * (-(b.sqrMagnitude)) + dotEdgeVel * dotEdgeVel);
                qc = (edgeSqrLength * (1.0f - baseToVertex.sqrMagnitude) + dotEdgeBaseVert * dotEdgeBaseVert);

                float te = t;
                if (GetLowestPositiveRoot(qa, (edgeSqrLength * (2 * Vector2.Dot(b, baseToVertex))) - (2 * dotEdgeVel * dotEdgeBaseVert), qc, ref te))
                {
                    // Compute normalized weight of edge.
                    float f = (dotEdgeVel * te - dotEdgeBaseVert) / edgeSqrLength;

                    if (0 <= f && f <= 1)
                    {
                        found = true;
                        t = te;
                        x = a1 + f * edge;
                        // Scales the contact point back to world units; the vertex cases already
                        // hold unscaled points.
                        x *= radius;
                    }
                }
            }

            return found;
        }

        /// <summary>
        /// Sweep a sphere between starting and ending positions
        /// </summary>
        public static bool SweepSphere(Vector2 start, Vector2 end, float radius, Vector2 point, out float t)
        {
            float r = radius;
            Vector2 pa = point - start;
            Vector2 ba = start - end;
            float a = Vector2.Dot(ba, ba);
            float b = 2 * Vector2.Dot(ba, pa);
            float c = Vector2.Dot(pa, pa) - r * r;
            t = 1;
            // Returns false at once if the circle already overlaps the point at start, so overlap
            // is not treated as a new hit.
            return (Vector2.Dot(pa, pa) > r * r && GetLowestPositiveRoot(a, b, c, ref t));
        }

        /// <summary>
        /// Sweep a sphere between starting and ending positions
        /// </summary>
        public static Vector2 SweepSphere(Vector2 start, Vector2 end, float radius, IEnumerable<BoundingCircle> circles)
        {
            Vector2 vector = end - start;
            float r = radius;
            float t = 1.0f;
            foreach (BoundingCircle bc in circles)
            {
                // The circle is static here, so ot is zero and to_end becomes just the negated
                // travel vector.
                Vector2 o = bc.Position, o1 = bc.Position;
                Vector2 ot = o1 - o;
                float ri = bc.Radius;
                Vector2 to_start = o - start;
                Vector2 to_end = ot - vector;
                float total_radius = r + ri;
                float c = Vector2.Dot(to_end, to_end);
                float b = 2 * Vector2.Dot(to_end, to_start);
                float a = Vector2.Dot(to_start, to_start) - (total_radius * total_radius);
                // Circles already overlapping the start are skipped so the mover can still leave
                // them.
                if ((Vector2.Dot(to_start, to_start) <= (total_radius * total_radius)))
                    continue;
                float discriminant = b * b - 4 * c * a;
                if (discriminant < 0)
                    continue;

                // distance to collision: t = (-b ± Sqrt(b*b - 4*a*c)) / 2*a
                float dist = (float)Math.Sqrt(discriminant);
                // c is the squared travel length; zero travel gives an infinite or NaN time.
                float div = 1.0f / (2 * c);
                float t0 = (-b + dist) * div;
                float t1 = (-b - dist) * div;

                // Ensure t0 closer than t1.
                if (t0 > t1)
                {
                    float temp = t0;
                    t0 = t1;
                    t1 = temp;
                }
                // Only the nearer root is kept, and only when it lies ahead of the start, so t is the
                // fraction of the path where this mover would first touch.
                if (t0 > 0 && t0 < t)
                    t = t0;

            }
            // With no contact t stays 1 and the end point is returned unchanged.
            return start + vector * t;
        }

        /// <summary>
        /// Lowers t only when a root lies strictly between 0 and the current t, so chained calls
        /// keep the earliest hit.
        /// </summary>
        private static bool GetLowestPositiveRoot(float a, float b, float c, ref float t)
        {
            float s = b * b - 4 * a * c;
            if (s < 0) // no roots - no collision possible
            {
                return false;
            }
            float root = (float)System.Math.Sqrt(s);


            // Two roots - get lowest positive root (if any).
            float t0 = (-b - root) / (2 * a);
            // a equal to zero, meaning no movement, divides by zero and gives infinity or NaN,
            // which the checks below reject.
            float t1 = (-b + root) / (2 * a);

            // Ensure t0 less than t1.
            if (t0 > t1)
            {
                float temp = t1;
                t1 = t0;
                t0 = temp;
            }


            // The smaller root is preferred; the larger one counts only when the smaller is not in
            // range, such as when it is not positive.
            if (t0 > 0 && t0 < t)
            {
                t = t0;
                return true;
            }
            else if (t1 > 0 && t1 < t)
            {
                t = t1;
                return true;
            }

            return false;
        }
    }
}
