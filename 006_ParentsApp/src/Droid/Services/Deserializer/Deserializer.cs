/*
 * Reads a saved property dictionary back from a binary XML file under the app's documents folder,
 * on a thread-pool task. A missing file, an empty file, a read that throws or content of another
 * type all give null, so callers get either a dictionary or null.
 */
using ParentsApp.Droid.Services;
using ParentsApp.Services.Deserializer;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Xml;

namespace ParentsApp.Droid.Services.Deserializer
{
    public class Deserializer : IDeserializer
    {
        private const string PropertyStoreFile = "PropertyStore.forms";
        
        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            // ファイルがなければ何もしない
            return Task.Run<IDictionary<string, object>>(() =>
            {
                var filePath = CreatePersistentFilePath();
                // Checking first lets a missing file return null without opening a stream.
                if (!File.Exists(filePath))
                {
                    return null;
                }

                using (Stream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                using (XmlDictionaryReader reader = XmlDictionaryReader.CreateBinaryReader(stream, XmlDictionaryReaderQuotas.Max))
                {
                    // A file that exists but has zero length also returns null, before the
                    // serializer tries to read a root element.
                    if (stream.Length == 0)
                    {
                        return null;
                    }

                    try
                    {
                        // The result is cast with as, so a stored object that is not a dictionary
                        // also gives null.
                        return new DataContractSerializer(typeof(Dictionary<string, object>)).ReadObject(reader) as IDictionary<string, object>;
                    }
                    catch (Exception)
                    {
                    }
                }
                return null;

            });
        }

        private string CreatePersistentFilePath()
        {
            // Builds "<MyDocuments>/.config/.isolated-storage/PropertyStore.forms" by plain string
            // concatenation.
            return System.Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "/.config/.isolated-storage/" + PropertyStoreFile;
        }
    }
}
