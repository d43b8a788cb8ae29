/*
 * Reads the embedded resource Common.LibraryInfo.xml and returns its root element's version and
 * lastupdated attributes as a small JSON string.
 */
using System.Reflection;
using System.IO;
using System.Xml;

namespace Common
{
    class LibraryInfo
    {
        public static string GetVersionInfo()
        {
            string strName = "Common.LibraryInfo.xml";
            Assembly asm = Assembly.GetExecutingAssembly();
            // The name must match the embedded resource exactly. If it does not, the stream is
            // null and Load throws.
            Stream stream = asm.GetManifestResourceStream(strName);

            XmlDocument xDOC = new XmlDocument();
            xDOC.Load(stream);
            XmlNode nodeRoot = xDOC.DocumentElement;

            string version = string.Empty;
            string lastupdate = string.Empty;

            if (nodeRoot != null)
            {
                XmlNode nodeVersion = nodeRoot.Attributes.GetNamedItem("version");
                XmlNode nodeUpdate = nodeRoot.Attributes.GetNamedItem("lastupdated");

                version = nodeVersion.Value;
                lastupdate = nodeUpdate.Value;
            }

            // Doubled braces give literal braces, so the result looks like
            // {"Version":"…","LastUpdated":"…"}.
            return string.Format("{{\"Version\":\"{0}\",\"LastUpdated\":\"{1}\"}}", version, lastupdate);
        }
    }
}
