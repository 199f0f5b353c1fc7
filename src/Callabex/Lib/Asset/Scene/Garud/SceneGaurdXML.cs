/*
 * One scene guard. GaurdType is skipped by XML serialization, so a deserialized guard holds the
 * default value 0.
 */
using System.Xml.Serialization;

namespace Callabex.Lib.Asset.Scene.Garud
{
    /// <summary>
    /// シーンのガード一つ
    /// </summary>
    public class SceneGaurdXML
    {
        /// <summary>
        /// 種類がまだ一つもないので、XMLには書かない
        /// </summary>
        [XmlIgnore]
        public SceneGaurdType GaurdType;

        public SceneGaurdType GetGaurdType()
        {
            return GaurdType;
        }
    }
}
