using System;
using System.IO;
using System.Xml.Serialization;

namespace CompressorData.Model
{
    /// <summary>
    /// Loads and saves lists of compressors as XML files.
    /// </summary>
    public static class CompressorCollection
    {
        #region Methods

        /// <summary>
        /// Reads the file as the given type; null when there is no such file.
        /// </summary>
        public static object Load(string fileName, Type type)
        {
            if (!File.Exists(fileName))
                return null;
            using (FileStream stream = File.OpenRead(fileName))
                return new XmlSerializer(type).Deserialize(stream);
        }

        /// <summary>
        /// Writes data to the file, replacing what it held.
        /// </summary>
        public static void Save(string fileName, object data)
        {
            using (FileStream stream = File.Create(fileName))
                new XmlSerializer(data.GetType()).Serialize(stream, data);
        }

        #endregion Methods
    }
}
