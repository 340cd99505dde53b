/*
 * A Dictionary that XmlSerializer can write and read. WriteXml emits one item element per entry,
 * with a key child and a value child, each serialized by its own XmlSerializer. ReadXml reads the
 * same layout back and adds entries with Add.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;

namespace UnrealDebugger {
	[XmlRoot("table")]
	public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable {
		#region IXmlSerializable Members
		public System.Xml.Schema.XmlSchema GetSchema() {
			return null;
		}

		public void ReadXml(System.Xml.XmlReader reader) {
			XmlSerializer keySerializer = new XmlSerializer(typeof(string));
			XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

			// An empty element such as <table/> has no end tag, so after stepping past it there is
			// nothing more to read.
			bool wasEmpty = reader.IsEmptyElement;
			reader.Read();

			if(wasEmpty)
				return;

			// Reads item elements until the wrapper's end tag; a key that is already present makes
			// Add throw.
			while(reader.NodeType != XmlNodeType.EndElement) {
					reader.ReadStartElement("item");

					reader.ReadStartElement("key");
					TKey key = (TKey) keySerializer.Deserialize(reader);
					reader.ReadEndElement();

					reader.ReadStartElement("value");
					TValue value = (TValue) valueSerializer.Deserialize(reader);
					reader.ReadEndElement();
						
					this.Add(key, value);

					reader.ReadEndElement();
					reader.MoveToContent();
			}
			reader.ReadEndElement();
		}

		public void WriteXml(System.Xml.XmlWriter writer) {
			XmlSerializer keySerializer = new XmlSerializer(typeof(string));
			XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

			foreach(TKey key in this.Keys) {
				writer.WriteStartElement("item");

				writer.WriteStartElement("key");
				keySerializer.Serialize(writer, key);
				writer.WriteEndElement();

				writer.WriteStartElement("value");
				TValue value = this[key];
				valueSerializer.Serialize(writer, value);
				writer.WriteEndElement();

				writer.WriteEndElement();
			}
		}
		#endregion
	} 
}
