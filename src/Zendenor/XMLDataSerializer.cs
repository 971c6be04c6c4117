/*
 * Converts a record tree to XML text and back. Serialize walks each record's key-value pairs and
 * writes one element per key, with a Type attribute that WriteValue's recursion matches when it
 * writes the content. Deserialize parses the text with XmlDocument and sends every child of the
 * root through LoadNode. LoadNode reads each node's Type attribute, builds or fills the matching
 * record or typed list, and then recurses into its children. Both directions depend on the
 * type-name strings being the same, so a new type name must be added to GetAttributeType and to
 * the LoadNode switches together.
 */
namespace Zendenor
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Globalization;
  using System.Text;
  using System.Xml;
  using Zendenor;

  public class XMLDataSerializer : IDataSerializer<string>
  {
    /// <summary>
    /// Output buffer shared by all the Write methods; each one appends in document order, and
    /// Serialize returns the whole buffer.
    /// </summary>
    private StringBuilder serializedObject = new StringBuilder();

    /// <summary>
    /// Maps a value to the type name written in its Type attribute. Order matters: record and
    /// record-list checks come first, so a list of records never reaches the scalar checks; a char
    /// is reported as String; any other value throws.
    /// </summary>
    private string GetAttributeType(object o)
    {
      if (o is IDataObject || o is IDictionary<string, object>)
      {
        return "DataObject";
      }
      else if (o is IList<IDataObject> || o is IList<IDictionary<string, object>>)
      {
        return "DataObjectList";
      }
      else if (o is IList<int>)
      {
        return "IntList";
      }
      else if (o is IList<long>)
      {
        return "LongList";
      }
      else if (o is IList<double>)
      {
        return "DoubleList";
      }
      else if (o is IList<float>)
      {
        return "FloatList";
      }
      else if (o is IList<string>)
      {
        return "StringList";
      }
      else if (o == null)
      {
        return "Null";
      }
      else if (o is bool)
      {
        return "Boolean";
      }
      else if (o is System.DateTime)
      {
        return "DateTime";
      }
      else if (o is int)
      {
        return "Int";
      }
      else if (o is long)
      {
        return "Long";
      }
      else if (o is double)
      {
        return "Double";
      }
      else if (o is float)
      {
        return "Float";
      }
      else if (o is string || o is char)
      {
        return "String";
      }
      else if (o is IDictionary && o.GetType().IsGenericType && o.GetType().GetGenericArguments()[0] == typeof(string))
      {
        return "StringDictionnary";
      }
      
      throw new Exception("Unable to serialize the object " + o);
    }

    private void WriteAttribute(object o)
    {
      serializedObject.Append(" Type=");
      serializedObject.Append('"');
      serializedObject.Append(GetAttributeType(o));
      serializedObject.Append('"');
    }

    /// <summary>
    /// Writes only the content of an element; the caller has already written the opening tag and
    /// Type attribute, and writes the closing tag after this returns.
    /// </summary>
    private void WriteValue(object o)
    {
      if (o is IDataObject)
      {
        WriteDataObject(o as IDataObject);
      }
      else if (o is IDictionary<string, object>)
      {
        WriteObjectDictionary(o as IDictionary<string, object>);
      }
      else if (o is IList)
      {
        // Any IList, typed or not, is written as a run of Item elements, each with its own Type
        // attribute, so a list of 3 ints becomes three Item elements typed Int.
        IList list = o as IList;
        int count = list.Count;
        for (int i = 0; i < count; ++i)
        {
          serializedObject.Append("<Item");
          WriteAttribute(list[i]);
          serializedObject.Append('>');
          WriteValue(list[i]);
          serializedObject.Append("</Item>");
        }
      }
      else if (o == null)
      {
        // A null value is written as the text null, and its Type attribute is Null.
        serializedObject.Append("null");
      }
      else if (o is bool)
      {
        serializedObject.Append((bool)o ? "true" : "false");
      }
      else if (o is System.DateTime)
      {
        WriteDateTime((System.DateTime)o);
      }
      else if (o is int ||
              o is long ||
              o is double ||
              o is decimal ||
              o is float ||
              o is byte ||
              o is short ||
              o is sbyte ||
              o is ushort ||
              o is uint ||
              o is ulong)
      {
        // Invariant formatting keeps a '.' decimal separator whatever the current culture, which
        // matches the invariant parsing of Double and Float in LoadNode.
        serializedObject.Append(((IConvertible)o).ToString(NumberFormatInfo.InvariantInfo));
      }
      else if (o is string || o is char)
      {
        WriteString(o.ToString());
      }
      else if (o is IDictionary && o.GetType().IsGenericType && o.GetType().GetGenericArguments()[0] == typeof(string))
      {
        WriteStringDictionary(o as IDictionary);
      }
      else
      {
        throw new Exception("Unable to serialize the object " + o);
      }
    }

    /// <summary>
    /// A record is written as its Data dictionary, so it produces the same nested elements as a
    /// plain string-to-object dictionary.
    /// </summary>
    private void WriteDataObject(IDataObject dataObject)
    {
      WriteObjectDictionary(dataObject.Data);
    }

    /// <summary>
    /// Each key is written as the element name with no changes, so keys must already be valid XML
    /// element names for the output to parse.
    /// </summary>
    private void WriteObjectDictionary(IDictionary<string, object> objectDictionary)
    {
      foreach (KeyValuePair<string, object> pair in objectDictionary)
      {
        serializedObject.Append('<');
        serializedObject.Append(pair.Key);
        WriteAttribute(pair.Value);
        serializedObject.Append('>');
        WriteValue(pair.Value);
        serializedObject.Append("</");
        serializedObject.Append(pair.Key);
        serializedObject.Append('>');
      }
    }

    /// <summary>
    /// Writes the value in quotes as year-month-dayThour:minute:second, padded with zeros, so year
    /// 5 becomes 0005. It keeps no fractions of a second and no time zone.
    /// </summary>
    private void WriteDateTime(System.DateTime dateTime)
    {
      // The d copy is used for all the fields that follow.
      System.DateTime d = dateTime;
      serializedObject.Append('"');
      serializedObject.Append(d.Year.ToString("0000", NumberFormatInfo.InvariantInfo));
      serializedObject.Append('-');
      serializedObject.Append(d.Month.ToString("00", NumberFormatInfo.InvariantInfo));
      serializedObject.Append('-');
      serializedObject.Append(d.Day.ToString("00", NumberFormatInfo.InvariantInfo));
      serializedObject.Append('T');
      serializedObject.Append(d.Hour.ToString("00", NumberFormatInfo.InvariantInfo));
      serializedObject.Append(':');
      serializedObject.Append(d.Minute.ToString("00", NumberFormatInfo.InvariantInfo));
      serializedObject.Append(':');
      serializedObject.Append(d.Second.ToString("00", NumberFormatInfo.InvariantInfo));
      serializedObject.Append('"');
    }

    /// <summary>
    /// Writes the string with tab, CR, LF, double quote and backslash turned into backslash
    /// sequences, which ReadString undoes, and with the XML markup characters turned into the
    /// entities that the XML parser reads back. Other characters are copied in runs rather than one
    /// at a time: runIndex holds the start of the current plain run, or -1 when there is none.
    /// </summary>
    private void WriteString(string s)
    {
      int runIndex = -1;
      int length = s.Length;

      for (int index = 0; index < length; ++index)
      {
        char ch = s[index];

        switch (ch)
        {
          case '\t':
          case '\n':
          case '\r':
          case '"':
          case '\\':
          case '<':
          case '>':
          case '&':
            {
              // Flushes the plain text before the escape character. For "a\tb" this appends a,
              // then backslash-t, then starts a new run at index 2.
              if (runIndex != -1)
              {
                serializedObject.Append(s, runIndex, index - runIndex);
                runIndex = -1;
              }

              switch (ch)
              {
                case '\t': serializedObject.Append("\\t"); break;
                case '\r': serializedObject.Append("\\r"); break;
                case '\n': serializedObject.Append("\\n"); break;
                case '"':
                // A quote or backslash gets a backslash in front of it, so a backslash becomes
                // two.
                case '\\': serializedObject.Append('\\'); serializedObject.Append(ch); break;
                case '<': serializedObject.Append("&lt;"); break;
                case '>': serializedObject.Append("&gt;"); break;
                case '&': serializedObject.Append("&amp;"); break;
              }
            }
            break;
          default:
            {
              // Starts a run at the first plain character after an escape or at the start of the
              // string; later plain characters only extend it.
              if (runIndex == -1)
              {
                runIndex = index;
              }
            }
            break;
        }
      }

      // Writes the last plain run, which is b in the example above; an empty string writes
      // nothing.
      if (runIndex != -1)
      {
        serializedObject.Append(s, runIndex, s.Length - runIndex);
      }
    }

    /// <summary>
    /// Writes each entry as an Item holding Key and Value elements. The key is cast to string, so a
    /// key of another type throws InvalidCastException.
    /// </summary>
    private void WriteStringDictionary(IDictionary dic)
    {
      foreach (DictionaryEntry kvp in dic)
      {
        serializedObject.Append("<Item>");
        WritePair((string)kvp.Key, kvp.Value);
        serializedObject.Append("</Item>");
      }
    }

    /// <summary>
    /// The key is written as element text like a string value. The value goes through WriteValue
    /// with no Type attribute of its own.
    /// </summary>
    private void WritePair(string name, object value)
    {
      serializedObject.Append("<Key>");
      WriteString(name);
      serializedObject.Append("</Key>");
      serializedObject.Append("<Value>");
      WriteValue(value);
      serializedObject.Append("</Value>");
    }

    /// <summary>
    /// Empties the buffer, wraps the record's pairs in a DataObject root element after an XML
    /// declaration, and returns the full contents of the buffer.
    /// </summary>
    public string Serialize(IDataObject dataObject)
    {
      serializedObject.Length = 0;
      serializedObject.Append("<?xml version=\"1.0\" encoding=\"Windows-1252\"?>");
      serializedObject.Append("<DataObject xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">");
      WriteDataObject(dataObject);
      serializedObject.Append("</DataObject>");
      return serializedObject.ToString();
    }

    /// <summary>
    /// Undoes the backslash sequences that WriteString writes: backslash-t, -r and -n give a tab,
    /// CR and LF, and a backslash before any other character gives that character.
    /// </summary>
    private string ReadString(string s)
    {
      StringBuilder text = new StringBuilder(s.Length);
      int length = s.Length;

      for (int index = 0; index < length; ++index)
      {
        char ch = s[index];

        if (ch == '\\' && index + 1 < length)
        {
          ch = s[++index];

          switch (ch)
          {
            case 't': ch = '\t'; break;
            case 'r': ch = '\r'; break;
            case 'n': ch = '\n'; break;
          }
        }

        text.Append(ch);
      }

      return text.ToString();
    }

    /// <summary>
    /// Returns the value of the attribute named Type, or null when there is none. A null type fails
    /// the switch in LoadNode and throws.
    /// </summary>
    private string GetNodeType(XmlNode node)
    {
      int count = node.Attributes.Count;
      for (int i = 0; i < count; ++i)
      {
        string attributeName = node.Attributes[i].Name;

        if (attributeName == "Type")
        {
          return node.Attributes[i].Value;
        }
      }
      
      return null;
    }

    /// <summary>
    /// Adds the value of one node to parent, which must be a record or a typed list. Containers are
    /// kept in value so their children can be loaded into them; scalar types leave value null, so
    /// their child text nodes are never visited.
    /// </summary>
    private void LoadNode(object parent, XmlNode node)
    {
      string nodeName = node.Name;
      string nodeType = GetNodeType(node);

      object value = null;

      // A record parent takes the element name as the key for the value it adds.
      if (parent is IDataObject)
      {
        IDataObject dataObject = parent as IDataObject;

        switch (nodeType)
        {
          case "DataObject":
          {
            // The new record is added before its children are loaded; it is added by reference, so
            // the children loaded later show up in it.
            IDataObject newDataObject = new DataObject();
            dataObject.AddDataObject(nodeName, newDataObject);
            value = newDataObject;
            break;
          }
          case "DataObjectList":
          {
            // Unlike the other containers, this list is added to the record only after its items
            // are loaded, in the step after the recursion.
            IList<IDataObject> newDataObjectList = new List<IDataObject>();
            value = newDataObjectList;
            break;
          }
          case "IntList":
          {
            IList<int> newIntList = new List<int>();
            dataObject.AddIntList(nodeName, newIntList);
            value = newIntList;
            break;
          }
          case "LongList":
          {
            IList<long> newLongList = new List<long>();
            dataObject.AddLongList(nodeName, newLongList);
            value = newLongList;
            break;
          }
          case "DoubleList":
          {
            IList<double> newDoubleList = new List<double>();
            dataObject.AddDoubleList(nodeName, newDoubleList);
            value = newDoubleList;
            break;
          }
          case "FloatList":
          {
            IList<float> newFloatList = new List<float>();
            dataObject.AddFloatList(nodeName, newFloatList);
            value = newFloatList;
            break;
          }
          case "StringList":
          {
            IList<string> newStringList = new List<string>();
            dataObject.AddStringList(nodeName, newStringList);
            value = newStringList;
            break;
          }
          case "Null":
          {
            // A Null entry adds no key, so a null value is missing from the rebuilt record rather
            // than stored as null.
            break;
          }
          case "Boolean":
          {
            dataObject.AddBoolean(nodeName, bool.Parse(node.InnerText));
            break;
          }
          case "DateTime":
          {
            // DateTime.Parse, Int, Long and Boolean parsing here use the current culture defaults,
            // unlike Double and Float, which use invariant formatting. The quotes that
            // WriteDateTime puts around the value are taken off first.
            dataObject.AddDate(nodeName, System.DateTime.Parse(node.InnerText.Trim('"')));
            break;
          }
          case "Int":
          {
            dataObject.AddInt(nodeName, int.Parse(node.InnerText));
            break;
          }
          case "Long":
          {
            dataObject.AddLong(nodeName, long.Parse(node.InnerText));
            break;
          }
          case "Double":
          {
            dataObject.AddDouble(nodeName, double.Parse(node.InnerText, NumberFormatInfo.InvariantInfo));
            break;
          }
          case "Float":
          {
            dataObject.AddFloat(nodeName, float.Parse(node.InnerText, NumberFormatInfo.InvariantInfo));
            break;
          }
          case "String":
          {
            dataObject.AddString(nodeName, ReadString(node.InnerText));
            break;
          }
          // Builds nothing and leaves value null, so the Item children are not read and the
          // dictionary does not appear in the result.
          case "StringDictionnary":
          {
            break;
          }
          default:
          {
            throw new Exception("Invalid node type: " + nodeType);
          }
        }
      }
      else if (parent is IList<IDataObject>)
      {
        // Items of a record list must each be typed DataObject; each gets a new record that is
        // loaded by the recursion below.
        IList<IDataObject> list = parent as IList<IDataObject>;

        switch (nodeType)
        {
          case "DataObject":
          {
            IDataObject newDataObject = new DataObject();
            list.Add(newDataObject);
            value = newDataObject;
            break;
          }
          default:
          {
            throw new Exception("Invalid node type: " + nodeType + ", expected: IDataObject");
          }
        }
      }
      else if (parent is IList<int>)
      {
        IList<int> list = parent as IList<int>;

        switch (nodeType)
        {
          case "Int":
          {
            list.Add(int.Parse(node.InnerText));
            break;
          }
          default:
          {
            throw new Exception("Invalid node type: " + nodeType + ", expected: int");
          }
        }
      }
      else if (parent is IList<long>)
      {
        IList<long> list = parent as IList<long>;

        switch (nodeType)
        {
          case "Long":
          {
            list.Add(long.Parse(node.InnerText));
            break;
          }
          default:
          {
            throw new Exception("Invalid node type: " + nodeType + ", expected: long");
          }
        }
      }
      else if (parent is IList<double>)
      {
        IList<double> list = parent as IList<double>;

        switch (nodeType)
        {
          case "Double":
          {
            list.Add(double.Parse(node.InnerText, NumberFormatInfo.InvariantInfo));
            break;
          }
          default:
          {
            throw new Exception("Invalid node type: " + nodeType + ", expected: double");
          }
        }
      }
      else if (parent is IList<float>)
      {
        IList<float> list = parent as IList<float>;

        switch (nodeType)
        {
          case "Float":
          {
            list.Add(float.Parse(node.InnerText, NumberFormatInfo.InvariantInfo));
            break;
          }
          default:
          {
            throw new Exception("Invalid node type: " + nodeType + ", expected: float");
          }
        }
      }
      else if (parent is IList<string>)
      {
        IList<string> list = parent as IList<string>;

        switch (nodeType)
        {
          case "String":
          {
            list.Add(ReadString(node.InnerText));
            break;
          }
          default:
          {
            throw new Exception("Invalid node type: " + nodeType + ", expected: string");
          }
        }
      }
      else
      {
        throw new Exception("Invalid parent type");
      }

      // Recurses into the children only for containers; each child is loaded against value as its
      // parent, so an Item of an IntList must be typed Int.
      if (value != null)
      {
        int count = node.ChildNodes.Count;
        for (int i = 0; i < count; ++i)
        {
          LoadNode(value, node.ChildNodes[i]);
        }
      }

      // Adds the filled record list under the element name.
      if (parent is IDataObject && nodeType == "DataObjectList")
      {
        IDataObject dataObject = parent as IDataObject;
        dataObject.AddDataObjectList(nodeName, value as IList<IDataObject>);
      }
    }

    /// <summary>
    /// Builds a new record from XML text, skipping the root element's own Type and reading each of
    /// the root's children as a top-level key.
    /// </summary>
    public IDataObject Deserialize(string data)
    {
      IDataObject dataObject = new DataObject();
      XmlDocument document = new XmlDocument();
      // With no resolver, XmlDocument does not fetch external DTDs or entities named in the input.
      document.XmlResolver = null;
      // Throws XmlException if the text is not well-formed XML.
      document.LoadXml(data);
      // Child nodes are loaded in document order, so a duplicated key is passed to the record's
      // Add method twice.
      foreach (XmlNode node in document.DocumentElement.ChildNodes)
      {
        LoadNode(dataObject, node);
      }
      return dataObject;
    }
  }
}
