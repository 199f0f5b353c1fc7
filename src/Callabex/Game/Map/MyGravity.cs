/*
 * Adds collision queries on top of abstract gravity. Subclasses supply the ground and planet
 * lists, the earth center and the position offsets. Each query builds a fresh list with grounds
 * first and planets after. It returns the first object in that order whose picking triangles are
 * hit, wrapped with the hit result, or null when nothing is hit. CalcResetFly uses a segment from
 * above a position toward the earth center to settle an object onto the surface.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Callabex.Lib;
using Callabex.Lib.Maths;

namespace Callabex.Game.Map
{
    /// <summary>
    /// 重力と、地面・星への当たり判定
    /// </summary>
    public abstract class MyGravity : IGravity
    {
        public abstract List<IMaterialBase> GetGrounds();
        public abstract List<IMaterialBase> GetPlanets();
        public abstract Vector3 GetEarthCenter();
        public abstract Vector3 CalcAddEpsilon(Vector3 inTrans);
        public abstract Vector3 CalcAddPos(Vector3 inTrans, float inAdd);
        public abstract Vector3 GetGravityDir(Vector3 inTrans);
        public abstract Vector3 GetGravity(Vector3 inTrans);

        /// <summary>
        /// 判定する物体（地面が先、星が後）
        /// </summary>
        private List<IMaterialBase> CreateTriangles(bool isPlanetAdd, bool isGroundAdd)
        {
            // Built anew for each query; with both flags false it is empty, and every query
            // returns null.
            List<IMaterialBase> ret = new List<IMaterialBase>();
            if (isGroundAdd)
            {
                ret.AddRange(GetGrounds());
            }
            if (isPlanetAdd)
            {
                ret.AddRange(GetPlanets());
            }
            return ret;
        }

        /// <summary>
        /// 光線の当たり。並び順で最初に当たった物体
        /// </summary>
        public MyPickingResult LineRayHit(Ray inRay, bool isPlanetAdd, bool isGroundAdd)
        {
            // Stops at the first object in list order, not at the nearest hit, so a ground hit is
            // returned even when a planet is crossed closer to the ray origin.
            foreach (IMaterialBase p in CreateTriangles(isPlanetAdd, isGroundAdd))
            {
                var result = p.GetPickingTriangles().IntersectsRay(inRay);
                if (result != null)
                {
                    return new MyPickingResult(result, p);
                }
            }
            return null;
        }

        /// <summary>
        /// 線分の当たり。長さ0の線分は当たらない
        /// </summary>
        public MyPickingResult GroundHit(bool isPlanetAdd, bool isGroundAdd, Vector3 inStartTrans, Vector3 inEndTrans)
        {
            if (inStartTrans == inEndTrans)
            {
                return null;
            }
            // Same first-in-order rule as LineRayHit, tested against a segment instead of a ray.
            foreach (IMaterialBase p in CreateTriangles(isPlanetAdd, isGroundAdd))
            {
                var result = p.GetPickingTriangles().IntersetsSegment(inStartTrans, inEndTrans);
                if (result != null)
                {
                    return new MyPickingResult(result, p);
                }
            }
            return null;
        }

        /// <summary>
        /// 位置から星の中心へ向かう線分の当たり
        /// </summary>
        public MyPickingResult GroundHit(bool isPlanetAdd, bool isGroundAdd, Vector3 inStartTrans)
        {
            return GroundHit(isPlanetAdd, isGroundAdd, inStartTrans, GetEarthCenter());
        }

        /// <summary>
        /// 地面に合わせた位置。飛んでいれば地面から inHeight 上、でなければ地面の少し上
        /// （面ちょうどだと重力の線分が面を抜ける）。下に地面がなければそのまま
        /// </summary>
        public Vector3 CalcResetFly(Vector3 inTrans, float inHeight, bool isFly)
        {
            // The segment starts inHeight out from the position, found through CalcAddPos, and
            // runs to the earth center. Planets count only when isFly is true, while grounds are
            // always tested.
            MyPickingResult hit = GroundHit(isFly, true, CalcAddPos(inTrans, inHeight));
            if (hit == null)
            {
                return inTrans;
            }
            return isFly ? CalcAddPos(hit.GetHitTrans(), inHeight) : CalcAddEpsilon(hit.GetHitTrans());
        }
    }
}
