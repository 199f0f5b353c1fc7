/*
 * One scene action: its kind plus kind-specific data, which XML serialization fills from a Comment
 * element as SceneActionCommentXML.
 */
using System.Xml.Serialization;

namespace Callabex.Lib.Asset.Scene.Action
{
    /// <summary>
    /// シーンのアクション一つ。種類と種類ごとのデータ。
    /// </summary>
    public class SceneActionXML
    {
        public SceneActionType ActionType;
        [XmlElement("Comment", typeof(SceneActionCommentXML))]
        public SceneActionChildBaseXML m_SubXML;

        public SceneActionType GetActionType()
        {
            return ActionType;
        }

        /// <summary>
        /// Returns null when the XML had no Comment element.
        /// </summary>
        public SceneActionChildBaseXML GetSubXML()
        {
            return m_SubXML;
        }
    }
}
