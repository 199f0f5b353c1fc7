/*
 * One ground placement on a map: its kind, model file, position, scale, Y rotation, and
 * kind-specific data read from a Warp element.
 */
using System.Xml.Serialization;
using Microsoft.Xna.Framework;

namespace Callabex.Lib.Asset.Map
{
    /// <summary>
    /// マップに置く地面
    /// </summary>
    public class GroundInMapXML
    {
        public GroundType GroundType;
        public string FilePath;
        public Vector3 Position;
        public Vector3 Scale;
        public float yRotation;
        /// <summary>
        /// 種類ごとの追加データ(ワープならGroundWarpXML)
        /// </summary>
        [XmlElement("Warp", typeof(GroundWarpXML))]
        public object m_SubXML;

        /// <summary>
        /// Despite its name, this returns GroundType; MapObjectXML uses it to pick out warp
        /// grounds.
        /// </summary>
        public GroundType GetBackgroundType()
        {
            return GroundType;
        }
    }
}
