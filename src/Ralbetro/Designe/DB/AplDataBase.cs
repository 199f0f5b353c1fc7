/*
 * Base for database data read from XML. Subclasses supply a consistency check, and cloning is a
 * full XmlSerializer round trip through memory.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Ralbetro.Designe.DB
{
    /// <summary>
    /// DBに載るXMLデータの基底。複製はXmlSerializerで書いて読み直すので、中のリストまで別物になる。
    /// </summary>
    public abstract class AplDataBase : ICloneable
    {
        /// <summary>
        /// 他のデータとの整合を調べる。合わなければ例外を投げる。
        /// </summary>
        public abstract void Check(SukDBBase inDB);

        public object Clone()
        {
            // The runtime type is used, so a subclass clones as itself. Only the members that
            // XmlSerializer writes carry over to the copy.
            XmlSerializer serializer = new XmlSerializer(GetType());
            using (MemoryStream stream = new MemoryStream())
            {
                serializer.Serialize(stream, this);
                stream.Position = 0;
                return serializer.Deserialize(stream);
            }
        }
    }
}
