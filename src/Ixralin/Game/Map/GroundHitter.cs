/*
 * Fronts the gravity creator, the ground pieces and the planet. Gravity and earth-center queries
 * pass straight to the creator, and latitude and longitude queries go to the earth. Picking
 * gathers candidate materials through CreateTriangles, then tests each candidate's picking
 * triangles against a ray or segment. Picking stops at the first candidate in list order that
 * reports an intersection, so ground pieces are tested before the earth.
 */
using System.Collections.Generic;
using Ixralin.Game.GameObject;
using Ixralin.Game.Map.Ground;
using Ixralin.Game.Map.Object;
using Ixralin.Game.Map.Planet;
using Ixralin.Game.Save;
using Ixralin.Lib;
using Ixralin.Lib.Maths;
using Microsoft.Xna.Framework;
using Ralbetro.Xna.Graphics;
using Ralbetro.Xna.Maths;
using Ralbetro.Xna.Maths.Picking;

namespace Ixralin.Game.Map
{
    public class GroundHitter : IGravity
    {
        private GroundManager m_GroundManager;
        private PlanetManager m_PlanetManager;
        private GravityCreator m_Creator;

        public GroundHitter(GravityCreator inCreator, GroundManager inGroundManager, PlanetManager inPlanetManager)
        {
            m_Creator = inCreator;
            m_GroundManager = inGroundManager;
            m_PlanetManager = inPlanetManager;
            m_GroundManager.Gets();
        }

        public void SetEarthCenter(Vector3 inCenter)
        {
            m_Creator.SetEarthCenter(inCenter);
        }

        public GroundManager GetGrounds()
        {
            return m_GroundManager;
        }

        /// <summary>
        /// Each geographic query looks the earth up through the planet manager on every call rather
        /// than keeping it.
        /// </summary>
        public float Lantitude(Vector3 inLantitude)
        {
            return m_PlanetManager.GetEarth().Latitude(inLantitude);
        }

        public string LantitudeString(Vector3 inLantitude)
        {
            return m_PlanetManager.GetEarth().LatitudeString(inLantitude);
        }

        public float Longtitude(Vector3 inLongtitude)
        {
            return m_PlanetManager.GetEarth().Longitude(inLongtitude);
        }

        public string LongtitudeString(Vector3 inLongtitude)
        {
            return m_PlanetManager.GetEarth().LongtitudeString(inLongtitude);
        }

        public GravityCreator GetCreator()
        {
            return m_Creator;
        }

        public Vector3 GetEarthCenter()
        {
            return m_Creator.GetEarthCenter();
        }

        public Vector3 CalcAddEpsilon(Vector3 inTrans)
        {
            return m_Creator.CalcAddEpsilon(inTrans);
        }

        public Vector3 CalcAddPos(Vector3 inTrans, float val)
        {
            return m_Creator.CalcAddPos(inTrans, val);
        }

        /// <summary>
        /// Only ground pieces whose hit flag is set become candidates. The earth, when requested,
        /// is appended last, so LineRayHit and GroundHit reach it only after every flagged ground
        /// piece.
        /// </summary>
        public List<MaterialBase> CreateTriangles(bool isPlanetAdd, bool isGroundAdd)
        {
            List<MaterialBase> ret = new List<MaterialBase>();

            if (isGroundAdd)
            {
                foreach (GroundBase ground in m_GroundManager.Gets())
                {
                    if (ground.GetIsHit())
                    {
                        ret.Add(ground);
                    }
                }
            }

            if (isPlanetAdd)
            {
                ret.Add(m_PlanetManager.GetEarth());
            }

            return ret;
        }
        
        /// <summary>
        /// Unlike CreateTriangles, this returns every ground piece regardless of its hit flag and
        /// never includes the earth.
        /// </summary>
        public List<MaterialBase> Materials()
        {
            List<MaterialBase> ret = new List<MaterialBase>();
            foreach (GroundBase ground in m_GroundManager.Gets())
            {
            }
            ret.AddRange(m_GroundManager.Gets());
            return ret;
        }
        
        /// <summary>
        /// Returns the first candidate whose triangles report an intersection, paired with that
        /// material, so list order decides which one wins rather than distance along the ray.
        /// Returns null when nothing is hit or when no candidates were requested.
        /// </summary>
        public MyPickingResult LineRayHit(Ray inRay, bool isPlanetAdd, bool isGroundAdd)
        {
            foreach (var material in CreateTriangles(isPlanetAdd, isGroundAdd))
            {
                var tri = material.GetPickingTriangles();
                var result = tri.IntersectsRay(inRay);
                if (result == null)
                {
                    continue;
                }
                
                return new MyPickingResult(result, material);
            }
            return null;
        }
        
        public MyPickingResult GroundHit(bool isPlanetAdd, bool isGroundAdd, Vector3 inStartTrans,Vector3 inEndTrans)
        {
            // A zero-length segment is answered with null before any triangle test runs.
            if(inStartTrans==inEndTrans)
            {
                return null;
            }
            foreach (var material in CreateTriangles(isPlanetAdd, isGroundAdd))
            {
                var tri = material.GetPickingTriangles();
                var result = tri.IntersetsSegment(inStartTrans,inEndTrans);
                if (result == null)
                {
                    continue;
                }
                
                return new MyPickingResult(result, material);
            }
            return null;
        }
        
        /// <summary>
        /// Tests the segment from the given point to the earth center held by the creator, so it
        /// finds surface lying between the point and that center.
        /// </summary>
        public MyPickingResult GroundHit(bool isPlanetAdd, bool isGroundAdd, Vector3 inStartTrans)
        {
            return GroundHit(isPlanetAdd, isGroundAdd, inStartTrans, m_Creator.GetEarthCenter());
        }

        public Vector3 GetGravityDir(Vector3 inDir)
        {
            return m_Creator.GetGravityDir(inDir);
        }

        public Vector3 GetGravity(Vector3 inTrans)
        {
            return m_Creator.GetGravity(inTrans);
        }
    }
}
