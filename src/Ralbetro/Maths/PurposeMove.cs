/*
 * Moves a point one step toward a target along the surface of a sphere centred on the origin. It
 * rotates the point's direction about the cross-product axis and blends its radius, so repeated
 * calls trace an arc that also climbs or sinks. Null means the target is within one step.
 */
using System;
using Microsoft.Xna.Framework;

namespace Ralbetro.Maths
{
    /// <summary>
    /// 原点を中心とする球（惑星）の面に沿って目標へ一歩ずつ進める
    /// </summary>
    public class PurposeMove
    {
        /// <summary>
        /// inSpeed だけ進んだ位置。目標まで inSpeed 以内なら到着として null
        /// </summary>
        /// <param name="inNow">現在位置</param>
        /// <param name="inPurpose">目標位置</param>
        /// <param name="inSpeed">一歩の長さ</param>
        public Vector3? Action(Vector3 inNow, Vector3 inPurpose, float inSpeed)
        {
            // Arriving inside one step returns null rather than overshooting the target.
            if (Vector3.Distance(inNow, inPurpose) <= inSpeed)
            {
                return null;
            }
            float nowRadius = inNow.Length();
            float purposeRadius = inPurpose.Length();
            Vector3 axis = Vector3.Cross(inNow, inPurpose);
            // The clamp stops rounding from pushing the cosine outside Acos's domain, where it
            // would give NaN.
            float angle = (float)Math.Acos(MathHelper.Clamp(
                Vector3.Dot(inNow, inPurpose) / (nowRadius * purposeRadius), -1f, 1f));
            // 原点上や同じ方向（高さだけ違う）なら真っ直ぐ進む
            if (nowRadius < 1e-4f || purposeRadius < 1e-4f || angle < 1e-5f)
            {
                return inNow + Vector3.Normalize(inPurpose - inNow) * inSpeed;
            }
            // 真反対なら、どの大円でもよい
            if (axis.LengthSquared() < 1e-12f)
            {
                axis = Vector3.Cross(inNow, Math.Abs(inNow.X) < 0.9f * nowRadius ? Vector3.Right : Vector3.Up);
            }
            // The arc uses the mean radius, and the height change is its other leg. Rate is the
            // fraction of that path covered: angle 0.5 with radii 10 and 10 and speed 1 gives arc
            // 5 and rate 0.2.
            float arc = angle * (nowRadius + purposeRadius) * 0.5f;
            float rate = inSpeed / (float)Math.Sqrt(arc * arc + (purposeRadius - nowRadius) * (purposeRadius - nowRadius));
            Vector3 dir = Vector3.Transform(inNow / nowRadius,
                Quaternion.CreateFromAxisAngle(Vector3.Normalize(axis), angle * rate));
            // One fraction advances the angle and the radius together.
            return dir * MathHelper.Lerp(nowRadius, purposeRadius, rate);
        }
    }
}
