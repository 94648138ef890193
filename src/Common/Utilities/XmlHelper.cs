/*
 * Converts objects to and from XML text with XmlSerializer, picking the serializer from the
 * runtime type of the object passed in.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.IO;

namespace CashStar.Utilities
{
    public static class XmlHelper 
    {
        /// <summary>
        /// Serialize an object to to XML.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="toSerialize"></param>
        /// <returns></returns>
        public static string ObjectToXml<T>(this T toSerialize)
        {
            // Uses the runtime type, so a derived instance serializes as itself. A null argument
            // throws here.
            XmlSerializer xmlSerializer = new XmlSerializer(toSerialize.GetType());
            StringWriter textWriter = new StringWriter();

            xmlSerializer.Serialize(textWriter, toSerialize);
            // Drops the first 40 characters of the serialized text. Output shorter than that
            // throws ArgumentOutOfRangeException.
            return textWriter.ToString().Remove(0,40);            
        }
        
        /// <summary>
        /// DeSerialize object from XML.
        /// </summary>
        /// <param name="toDeSerialize"></param>
        /// <param name="strXml"></param>
        public static object XmlToObject(object toDeSerialize, string strXml)
        {

            // Stays null if parsing or deserializing fails, because the catch below swallows every
            // exception.
            object objectDeSerialized = null;
            
            try
            {
                
                XmlDocument xd = new XmlDocument();
                // With no resolver, external DTDs and entities are not fetched while loading.
                xd.XmlResolver = null;
                xd.LoadXml(strXml);
                // The argument serves only to choose the type, and callers cast the returned
                // object.
                XmlSerializer xs = new XmlSerializer(toDeSerialize.GetType());
                objectDeSerialized = xs.Deserialize(new StringReader(xd.OuterXml));
            } 
            catch (Exception)
            {
            }

            return objectDeSerialized;
        }
        
    }
}
