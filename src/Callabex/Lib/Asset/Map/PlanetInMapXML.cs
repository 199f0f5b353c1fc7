/*
 * One planet placement on a map: type, model file, position, scale and a YawRollPitch rotation.
 */
using Microsoft.Xna.Framework;
using Callabex.Lib.Maths;

namespace Callabex.Lib.Asset.Map
{
    /// <summary>
    /// マップに置く惑星
    /// </summary>
    public class PlanetInMapXML
    {
        public PlanetType PlanetType;
        public string FilePath;
        public Vector3 Position;
        public Vector3 Scale;
        public YawRollPitch Rotation;
    }
}
