/*
 * Saves and loads any XmlSerializer-compatible type as UTF-8 XML files. Both methods catch every
 * exception, log the path and type name, and return false instead of throwing, so callers must
 * check the bool.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace DalbeRen.File
{
    public static class RW_XmlFile<T>
    {
        //----------------------------
        // xfile export
        //----------------------------
        public static bool Export(String Path, T Data)
        {
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
                // Create StreamWriter.
                using (StreamWriter sw = new StreamWriter(Path, false, System.Text.Encoding.UTF8))
                {
                    // Serialize.
                    xmlSerializer.Serialize(sw, Data);
                    sw.Flush();
                }
            }
            catch (Exception e)
            {
                JallaRia_Log.Error("Export failed. Path: \"" + Path + "\" Type: " + typeof(T).Name);
                JallaRia_Log.Log(LogLevel.ERROR, e);
                return false;
            }
            return true;
        }

        //----------------------------
        // xfile import
        //----------------------------
        public static bool Import(String Path, ref T Data)
        {
            // Data is assigned only after deserialization succeeds, so on any failure the caller's
            // variable keeps its prior value.
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));

                XmlReaderSettings settings = new XmlReaderSettings();
                // With character checking off, the reader does not reject characters outside the
                // XML-allowed range, so files containing them can still load.
                settings.CheckCharacters = false;
                
                // Create StreamReader.
                using (StreamReader sr = new StreamReader(Path, System.Text.Encoding.UTF8))
                using (XmlReader xr = XmlReader.Create(sr, settings))
                {
                    // Deserialize.
                    Data = (T)xmlSerializer.Deserialize(xr);
                }
            }
            catch (Exception e)
            {
                JallaRia_Log.Error("Import failed. Path: \"" + Path + "\" Type: " + typeof(T).Name);
                JallaRia_Log.Log(LogLevel.ERROR, e);
                return false;
            }
            return true;
        }
    }
}
