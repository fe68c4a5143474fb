/*
 * Reads and writes typed values stored as attributes of XML elements, and finds direct child
 * elements by name. Each Read overload gets the attribute text and returns the caller's default
 * when that text is empty or cannot be converted. XmlTranslator is the base for enum converters
 * used by Read and Write; its base members all throw, so a subclass has to override each one it
 * relies on.
 */
using System;
using System.Collections.Generic;
using System.Xml;
namespace CSnipes
{
    public class XmlTranslator
    {
        #region private methods
        /// <summary>
        /// Shared by all three base members, so each fails with the same message.
        /// </summary>
        private void StockError()
        {
            throw (new Exception("Conversion of this ENUM type is not supported."));
        }
        #endregion
        #region public members
        /// <summary>
        /// Convert the enumerated value to a string
        /// </summary>
        public virtual string ConvertToString
        {
            get { StockError(); return (null); }
        }
        /// <summary>
        /// Convert the string to the enumerated value
        /// </summary>
        public virtual object ConvertToObject(string Target)
        {
            StockError(); return (null);
        }
        /// <summary>
        /// Default enumerated value
        /// </summary>
        public virtual object Default
        {
            get { StockError(); return (null); }
        }
        #endregion
    }
    public class XmlSupport
    {
        #region xml support
        /// <summary>
        /// Walks only the immediate children of xml, not deeper descendants, and keeps document
        /// order. Text, comment and other non-element nodes are skipped. The name test is an exact,
        /// case-sensitive match on the qualified name, and no match gives an empty array rather
        /// than null.
        /// </summary>
        public static XmlElement[] FindElements(XmlElement xml, string ElementName)
        {
            // Return sub-elements with the
            // given name
            List<XmlElement> SubElem = new List<XmlElement>();
            for (XmlNode n = xml.FirstChild; n!=null; n=n.NextSibling)
                if (n is XmlElement)
                {
                    XmlElement e = (XmlElement)n;
                    if (e.Name == ElementName)
                        SubElem.Add(e);
                }
            return (SubElem.ToArray());
        }
        public static object Read(XmlElement xml, string sName, XmlTranslator Translator)
        {
            // Any exception thrown by ConvertToObject, including the one the base class throws, is
            // caught and replaced by the translator's Default.
            try
            {
                return (Translator.ConvertToObject(xml.GetAttribute(sName)));
            }
            catch
            {
                // Just use defaults
                return (Translator.Default);
            }
        }
        public static bool Read(XmlElement xml, string sName, bool nDefault)
        {
            try
            {
                // GetAttribute returns an empty string for a missing attribute, so the check below
                // covers both absent and blank values.
                string s = xml.GetAttribute(sName);
                if (s == "")
                    return (nDefault);
                // Convert.ToBoolean accepts only True or False, in any letter case. Text such as
                // yes or 1 throws FormatException and lands in the catch, which returns the
                // default.
                return (Convert.ToBoolean(s));
            }
            catch
            {
                // Just use defaults
                return (nDefault);
            }
        }
        public static string Read(XmlElement xml, string sName, string sDefault)
        {
            try
            {
                string r = xml.GetAttribute(sName);
                // An empty attribute cannot be told apart from a missing one here, so both give
                // sDefault.
                if (r == "")
                    return (sDefault);
                return (r);
            }
            catch
            {
                // Just use defaults
                return (sDefault);
            }
        }
        public static int Read(XmlElement xml, string sName, int nDefault)
        {
            try
            {
                string s = xml.GetAttribute(sName);
                if (s == "")
                    return (nDefault);
                // Bad or out-of-range text falls to the catch and returns nDefault. For example,
                // 12x throws FormatException, and 3000000000 is larger than Int32 allows and
                // throws OverflowException.
                return (Convert.ToInt32(s));
            }
            catch
            {
                // Just use defaults
                return (nDefault);
            }
        }
        public static long Read(XmlElement xml, string sName, long nDefault)
        {
            try
            {
                string s = xml.GetAttribute(sName);
                if (s == "")
                    return (nDefault);
                return (Convert.ToInt64(s));
            }
            catch
            {
                // Just use defaults
                return (nDefault);
            }
        }
        public static double Read(XmlElement xml, string sName, double nDefault)
        {
            try
            {
                string s = xml.GetAttribute(sName);
                if (s == "")
                    return (nDefault);
                return (Convert.ToDouble(s));
            }
            catch
            {
                // Just use defaults
                return (nDefault);
            }
        }
        public static float Read(XmlElement xml, string sName, float nDefault)
        {
            try
            {
                string s = xml.GetAttribute(sName);
                if (s == "")
                    return (nDefault);
                return (Convert.ToSingle(s));
            }
            catch
            {
                // Just use defaults
                return (nDefault);
            }
        }


        public static void Write(XmlElement xml, string Name, XmlTranslator xlat)
        {
            // The value comes from the translator's ConvertToString property, which throws unless
            // overridden. SetAttribute replaces any existing attribute with the same name.
            xml.SetAttribute(Name, xlat.ConvertToString);
        }
        #endregion
    }
}
