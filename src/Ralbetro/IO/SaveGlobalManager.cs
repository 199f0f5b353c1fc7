/*
 * Reads and writes a single settings object of type T as XML, in the Save folder under Work, in a
 * file named after T. The constructor sets up the path and its folders, and one XmlSerializer is
 * reused for every Load and Save.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Ralbetro.IO
{
    /// <summary>
    /// 全体で一つの設定をXMLで作業フォルダの「Save/型名.xml」に読み書きする
    /// </summary>
    public class SaveGlobalManager<T> where T : new()
    {
        private string m_Path;
        private XmlSerializer m_Serializer;

        public SaveGlobalManager()
        {
            // Only the simple type name is used, so two types with the same name in different
            // namespaces share one file.
            m_Path = ClickOnceHelper.CreateWorkPath(Path.Combine("Save", typeof(T).Name + ".xml"));
            m_Serializer = new XmlSerializer(typeof(T));
        }

        /// <summary>
        /// ファイルがあって読めるか
        /// </summary>
        public bool IsFileOK()
        {
            // Runs a full Load and discards the result. Any exception, such as a missing file or
            // bad XML, gives false.
            try
            {
                Load();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 読み込む（ないか壊れていれば例外）
        /// </summary>
        public T Load()
        {
            using (FileStream anStream = File.OpenRead(m_Path))
            {
                return (T)m_Serializer.Deserialize(anStream);
            }
        }

        /// <summary>
        /// 書き込む
        /// </summary>
        public void Save(T inData)
        {
            // File.Create replaces any existing file, truncating it before writing.
            using (FileStream anStream = File.Create(m_Path))
            {
                m_Serializer.Serialize(anStream, inData);
            }
        }
    }
}
