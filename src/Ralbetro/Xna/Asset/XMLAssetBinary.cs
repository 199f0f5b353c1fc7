/*
 * Deserializes game data from XML files under Content/XML beside the executable. Each file is
 * named after the element type, so one type maps to one file. Load reads a single object, and
 * LoadList reads a list from that same file name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Ralbetro.Xna.Graphics;

namespace Ralbetro.Xna.Asset
{
    /// <summary>
    /// 実行ファイルのフォルダの Content/XML/型名.xml をXmlSerializerで読む。一つの型に一つのファイル。
    /// </summary>
    public class XMLAssetBinary
    {
        private const string FOLDER = "Content/XML";
        private GraphicsManager m_Graphics;

        public XMLAssetBinary(GraphicsManager inGraphics)
        {
            m_Graphics = inGraphics;
        }

        /// <summary>
        /// Tを一つ読む
        /// </summary>
        public T Load<T>()
        {
            return Read<T>(typeof(T).Name);
        }

        /// <summary>
        /// Tのリストを読む(ルートは ArrayOf型名)
        /// </summary>
        public List<T> LoadList<T>()
        {
            // The file name comes from T, not List<T>, but the root must be the serializer's
            // ArrayOf element for List<T>.
            return Read<List<T>>(typeof(T).Name);
        }

        private static T Read<T>(string inName)
        {
            string path = Path.Combine(AppContext.BaseDirectory, FOLDER, inName + ".xml");
            using (FileStream stream = File.OpenRead(path))
            {
                // A new XmlSerializer is built on each call.
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }
    }
}
