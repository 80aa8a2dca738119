/*
 * Keeps named variables in memory, each a Value with text, type and description, and stores them
 * in a single XML file. SaveValueDictionary writes every entry as a child element, named after its
 * key, under a Variable root. LoadValueDictionary reads the entries back and raises
 * OnNewValueLoaded once per entry. Both use the FilePath set by the constructor or SetPath.
 * Loading merges into the current contents rather than clearing them, so keys that are absent from
 * the file survive.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Windows.Forms;
namespace BelleTix
{
    public class DataLib
    {
        /// <summary>
        /// The keys double as XML element names when saving.
        /// </summary>
        Dictionary<string, Value> valuedictionary = new Dictionary<string, Value>();

        /// <summary>
        /// Read only when a save or load runs, so SetPath takes effect from the next call.
        /// </summary>
        string FilePath;
        public DataLib(string strfilepath)
        {
            FilePath = strfilepath;
        }
        /// <summary>
        /// Always returns true and does not check that the path exists.
        /// </summary>
        public bool SetPath(string strfilepath)
        {
            FilePath = strfilepath;
            return true;
        }
        public bool RemoveValueByKey(string key)
        {
            if (valuedictionary.ContainsKey(key))
            {
                valuedictionary.Remove(key);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Replaces the text and type. The previous description is kept; if there is none, the
        /// first config record that matches this variable name and type supplies its nodename.
        /// </summary>
        public void AddToDictionary(string key, string str, string type)
        {
            Value tmpValue = new Value();
            tmpValue.str = str;
            tmpValue.type = type;
            if (valuedictionary.ContainsKey(key))
            {
                tmpValue.shuoming = valuedictionary[key].shuoming;
                if (tmpValue.shuoming == null || tmpValue.shuoming == "")
                {
                    MarkInfo[] infoAry = CellConfig.SearchRecord(null, null, null, null, null, null,
                        key, null, type, null, null);
                    if (infoAry.Length != 0)
                    {
                        tmpValue.shuoming = infoAry[0].nodename;
                    }
                }
                valuedictionary[key] = tmpValue;
            }
            else
            {
                // tmpValue was just created, so its description is always empty here and the
                // config lookup always runs for a new key.
                if (tmpValue.shuoming == null || tmpValue.shuoming == "")
                {
                    MarkInfo[] infoAry = CellConfig.SearchRecord(null, null, null, null, null, null,
                        key, null, type, null, null);
                    if (infoAry.Length != 0)
                    {
                        tmpValue.shuoming = infoAry[0].nodename;
                    }
                }
                valuedictionary.Add(key, tmpValue);
            }
        }
        /// <summary>
        /// Unlike the three-argument form, this one replaces the description unconditionally, even
        /// with an empty one.
        /// </summary>
        public void AddToDictionary(string key, string str, string type,string strshuoming)
        {
            Value tmpValue = new Value();
            tmpValue.str = str;
            tmpValue.type = type;
            tmpValue.shuoming = strshuoming;
            if (valuedictionary.ContainsKey(key))
            {
                valuedictionary[key] = tmpValue;
            }
            else
            {
                valuedictionary.Add(key, tmpValue);
            }
        }
        /// <summary>
        /// Returns null for a null, empty or unknown key.
        /// </summary>
        public Value GetValueFromKey(string key)
        {
            Value tmpv = new Value();
            if (key != null && key != "")
            {
                if (valuedictionary.TryGetValue(key, out tmpv))
                {
                    return tmpv;
                }
            }
            return null;
        }
        /// <summary>
        /// A null result means the key is absent, which is different from a stored empty string.
        /// CellLib relies on that difference to leave cells untouched.
        /// </summary>
        public string GetStringFromKey(string key)
        {
            Value tmpv = new Value();
            if (key != null && key != "")
            {
                if (valuedictionary.TryGetValue(key, out tmpv))
                {
                    return tmpv.str;
                }
            }
            return null;
        }
        public bool SaveValueDictionary()
        {
            // "a.xml" becomes "a(temp).xml". A path without ".xml" gets "temp" appended, so
            // "a.dat" becomes "a.dattemp".
            string tmpFilePath = FilePath.Replace(".xml", "(temp).xml");
            if (tmpFilePath == FilePath)
            {
                tmpFilePath = FilePath + "temp";
            }
            if (System.IO.File.Exists(tmpFilePath))
            {
                // A leftover temp file from an earlier failed save is removed first.
                System.IO.File.Delete(tmpFilePath);
            }
            XmlTextWriter myXmlTextWriter = new XmlTextWriter(tmpFilePath, System.Text.Encoding.UTF8);
            try
            {
                // Everything is written to the temp file and copied over the target only after the
                // writer closes. A failure while writing therefore leaves the old file unchanged.
                myXmlTextWriter.WriteStartDocument();
                myXmlTextWriter.WriteStartElement("Variable");
                
                foreach (KeyValuePair<string, Value> kvp in valuedictionary)
                {
                    myXmlTextWriter.WriteStartElement(kvp.Key);
                    
                    myXmlTextWriter.WriteAttributeString("type", kvp.Value.type);
                    myXmlTextWriter.WriteAttributeString("str", kvp.Value.str);
                    myXmlTextWriter.WriteAttributeString("shuoming", kvp.Value.shuoming);
                    
                    myXmlTextWriter.WriteEndElement();
                }
                myXmlTextWriter.WriteEndElement();
                myXmlTextWriter.WriteEndDocument();
                myXmlTextWriter.Close();
                if (System.IO.File.Exists(tmpFilePath))
                {
                    // The copy overwrites the target, and the temp file is then deleted.
                    System.IO.File.Copy(tmpFilePath, FilePath, true);
                    System.IO.File.Delete(tmpFilePath);
                }
            }
            catch
            {
                // Any exception returns false. A partly written temp file is removed by the next
                // save.
                myXmlTextWriter.Close();
                return false;
            }
            return true;
        }
        public delegate void NewValueLoaded(string key, string value, string type, string shuoming);
        private NewValueLoaded p_NewValueLoaded;
       
        /// <summary>
        /// The explicit accessors forward to the private delegate. Only LoadValueDictionary raises
        /// it.
        /// </summary>
        public event NewValueLoaded OnNewValueLoaded
        {
            add
            {
                p_NewValueLoaded += value;
            }
            remove
            {
                p_NewValueLoaded -= value;
            }
        }

        public bool LoadValueDictionary()
        {
            string strFilePath = FilePath;
            if (!System.IO.File.Exists(strFilePath))
            {
                return false;
            }
            XmlTextReader reader = new XmlTextReader(strFilePath);
            // Skips everything up to the first node named Variable. If there is none, this loop
            // consumes the whole file and the method returns false.
            while (reader.Read())
            {
                if (reader.LocalName == "Variable")
                {
                    break;
                }
            }
            while (reader.Read())
            {
                XmlNodeType nType = reader.NodeType;

                if (nType == XmlNodeType.Element)
                {
                    // Elements without attributes are skipped entirely, so their names are never
                    // stored.
                    if (reader.HasAttributes)
                    {
                        string varname = reader.LocalName;
                        string type = "";
                        string str = "";
                        string shuoming = "";
                        // Missing attributes default to an empty string. A "key" attribute
                        // overrides the element name as the variable name.
                        for (int ii = 0; ii < reader.AttributeCount; ii++)
                        {
                            reader.MoveToAttribute(ii);
                            if (reader.LocalName == "type")
                                type = reader.Value;
                            else if (reader.LocalName == "str")
                                str = reader.Value;
                            else if (reader.LocalName == "shuoming")
                                shuoming = reader.Value;
                            else if (reader.LocalName == "key")
                                varname = reader.Value;
                        }
                        Value tmpv = new Value();
                        tmpv.type = type;
                        tmpv.str = str;
                        tmpv.shuoming = shuoming;
                        // When a key appears more than once, the later entry wins.
                        if (!valuedictionary.ContainsKey(varname))
                        {
                            valuedictionary.Add(varname, tmpv);
                        }
                        else
                        {
                            valuedictionary[varname] = tmpv;
                        }
                        if (p_NewValueLoaded != null)
                        {
                            // Raised after the entry is stored, so a handler can read it back from
                            // the dictionary.
                            p_NewValueLoaded(varname, tmpv.str, tmpv.type, tmpv.shuoming);
                        }
                    }
                }
                else if (nType == XmlNodeType.EndElement)
                {
                    if (reader.LocalName == "Variable")
                    {
                        // True comes only from reaching the closing Variable tag. A file that ends
                        // early returns false, but the entries read so far stay in the dictionary.
                        reader.Close();
                        return true;
                    }
                }
            }
            reader.Close();
            return false;
        }
    }
}
