using System;
using System.Xml;

namespace XInfoNet
{
	public static class ClassUtility
	{
		/// <summary>
		/// Puts the document of the control into the .cwx as base64 in FILE_STRISCIATA, the element
		/// strucXinfoNet.ReadFromXml gives back as binaryData; the element is made under the root when
		/// the file has none. False when the file can't be read or written.
		/// </summary>
		public static bool InsertNewDocInCwx(string cwx, TXTextControl.TextControl doc)
		{
			try
			{
				XmlDocument d = new XmlDocument();
				d.XmlResolver = null;
				d.Load(cwx);

				XmlNodeList lista = d.GetElementsByTagName("FILE_STRISCIATA");
				XmlNode nodeDoc = lista.Count > 0 ? lista[0] : d.DocumentElement.AppendChild(d.CreateElement("FILE_STRISCIATA"));

				byte[] streamBytes;
				doc.Save(out streamBytes, TXTextControl.BinaryStreamType.WordprocessingML);
				nodeDoc.InnerText = Convert.ToBase64String(streamBytes);

				d.Save(cwx);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}
