/*
 * Persists observer and file-location settings as a flat XML document with a settings root and one
 * child element per field. The constructor loads them from a path and Save writes them back. Both
 * walk the fields in the same fixed order, because loading reads elements by position rather than
 * by name. Latitude, longitude and height stay as raw strings here; only the hemisphere and unit
 * flags are stored as booleans.
 */
using System.IO;
using System.Xml;

namespace Lunar {
    internal class UserSettings {

        /// <summary>
        /// Set only when the file existed and every element was read without an exception.
        /// Otherwise it stays false, and the other fields keep their defaults.
        /// </summary>
        public bool IsValid;

        public string JplEphDir;
        public string JplEphName;

        public bool LatIsSouth;
        public string LatDeg;
        public string LatMin;
        public string LatSec;

        public bool LonIsWest;
        public string LonDeg;
        public string LonMin;
        public string LonSec;

        public string Height;
        public bool HeightIsFeet;

        public string UtcFileDir;
        public string UtcFileName;

        /// <summary>
        /// A missing file is not an error: the object is left invalid, with null strings and false
        /// flags. A malformed or truncated file makes the reader throw instead, so IsValid never
        /// becomes true for it.
        /// </summary>
        public UserSettings(string path) {
            if (File.Exists(path)) {
                XmlReaderSettings rs = new XmlReaderSettings();
                rs.IgnoreWhitespace = true;
                using (XmlReader xr = XmlReader.Create(path, rs)) {
                    xr.ReadToFollowing("settings");
                    // Positions the reader on the first field. Each later ReadElementContent call
                    // consumes the current element and advances to the next one, so element names
                    // are never checked and the order must match Save.
                    xr.ReadToFollowing("JplEphDir");
                    JplEphDir = xr.ReadElementContentAsString();
                    JplEphName = xr.ReadElementContentAsString();
                    // Parses xs:boolean text such as true, false, 1 or 0; any other content
                    // throws.
                    LatIsSouth = xr.ReadElementContentAsBoolean();
                    LatDeg = xr.ReadElementContentAsString();
                    LatMin = xr.ReadElementContentAsString();
                    LatSec = xr.ReadElementContentAsString();
                    LonIsWest = xr.ReadElementContentAsBoolean();
                    LonDeg = xr.ReadElementContentAsString();
                    LonMin = xr.ReadElementContentAsString();
                    LonSec = xr.ReadElementContentAsString();
                    Height = xr.ReadElementContentAsString();
                    HeightIsFeet = xr.ReadElementContentAsBoolean();
                    UtcFileDir = xr.ReadElementContentAsString();
                    UtcFileName = xr.ReadElementContentAsString();
                }
                IsValid = true;
            }
        }

        /// <summary>
        /// Overwrites any existing file at path. The element order below is the one the constructor
        /// depends on.
        /// </summary>
        public void Save(string path) {
            XmlWriterSettings ws = new XmlWriterSettings();
            ws.Indent = true;
            using (XmlWriter xw = XmlWriter.Create(path, ws)) {
                xw.WriteStartElement("settings");

                xw.WriteStartElement("JplEphDir");
                xw.WriteValue(JplEphDir);
                xw.WriteEndElement();

                xw.WriteStartElement("JplEphName");
                xw.WriteValue(JplEphName);
                xw.WriteEndElement();

                xw.WriteStartElement("LatIsSouth");
                xw.WriteValue(LatIsSouth);
                xw.WriteEndElement();

                xw.WriteStartElement("LatDeg");
                xw.WriteValue(LatDeg);
                xw.WriteEndElement();

                xw.WriteStartElement("LatMin");
                xw.WriteValue(LatMin);
                xw.WriteEndElement();

                xw.WriteStartElement("LatSec");
                xw.WriteValue(LatSec);
                xw.WriteEndElement();

                xw.WriteStartElement("LonIsWest");
                xw.WriteValue(LonIsWest);
                xw.WriteEndElement();

                xw.WriteStartElement("LonDeg");
                xw.WriteValue(LonDeg);
                xw.WriteEndElement();

                xw.WriteStartElement("LonMin");
                xw.WriteValue(LonMin);
                xw.WriteEndElement();

                xw.WriteStartElement("LonSec");
                xw.WriteValue(LonSec);
                xw.WriteEndElement();

                xw.WriteStartElement("Height");
                xw.WriteValue(Height);
                xw.WriteEndElement();

                xw.WriteStartElement("HeightIsFeet");
                xw.WriteValue(HeightIsFeet);
                xw.WriteEndElement();

                xw.WriteStartElement("UtcFileDir");
                xw.WriteValue(UtcFileDir);
                xw.WriteEndElement();

                xw.WriteStartElement("UtcFileName");
                xw.WriteValue(UtcFileName);
                xw.WriteEndElement();

                xw.WriteEndElement();
                // Ends the file with a newline after the closing root tag.
                xw.WriteWhitespace("\n");
            }
        }

    }
}
