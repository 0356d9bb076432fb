/*
 * Loads the application's web.config into an XmlDocument, edits appSettings entries in it and
 * writes it back over the file. The path is resolved from the current HTTP request the first time
 * it is needed and cached for the instance. Callers load, apply AddAppSetting or RemoveAppSetting,
 * which change the given document and return it, and then call SaveConfig, which reports failure
 * as a message rather than throwing.
 */
using System;
using System.Xml;

namespace Garrirel.Tustena.Setup
{
	public class WebConfig
	{
		string webConfigPath = null;

		public string WebConfigPath
		{
			get 
			{
				if (webConfigPath == null)
					webConfigPath = System.Web.HttpContext.Current.Server.MapPath("~/web.config");
				return webConfigPath;
			}
		}

		public XmlDocument LoadConfig() {
			XmlDocument xmlDoc = new XmlDocument();
			// Without a resolver, external DTDs and entities are not fetched while loading.
			xmlDoc.XmlResolver = null;
			xmlDoc.Load(WebConfigPath); // XML file path
			return xmlDoc;
		}

		public string SaveConfig(XmlDocument xmlDoc) {
			XmlTextWriter xtw = null;
			try{
				// Overwrites web.config in place; a failure partway through can leave the file
				// incomplete.
				xtw = new XmlTextWriter(WebConfigPath, null);
				xtw.Formatting = Formatting.Indented;
				xmlDoc.WriteTo(xtw);
				xtw.Flush();
				xtw.Close();
				return null;
			}catch(Exception e){
				return e.Message;
			}finally{
				if (xtw != null)
					xtw.Close();
			}
		}

		public XmlDocument AddAppSetting(XmlDocument xmlDoc, string key, string value) {
			// Takes the first appSettings element anywhere in the document; if there is none, the
			// document is returned unchanged and no error is raised.
			XmlNode rootNode = xmlDoc.SelectSingleNode("//appSettings");
			if (rootNode != null) {
				// key is placed inside a single-quoted XPath literal, so it must not contain an
				// apostrophe; an existing entry gets its value replaced rather than a duplicate
				// added.
				XmlNode foundNode = rootNode.SelectSingleNode(string.Format("add[@key='{0}']", key));
				if (foundNode != null) {
					XmlElement foundElement = (XmlElement)foundNode;
					foundElement.SetAttribute("value", value);
				}else{
					XmlElement childElement = xmlDoc.CreateElement("add");
					childElement.SetAttribute("key", key);
					childElement.SetAttribute("value", value);
					rootNode.AppendChild(childElement);
				}
			}
			return xmlDoc;
		}
	
		public XmlDocument RemoveAppSetting(XmlDocument xmlDoc, string key) {
			XmlNode rootNode = xmlDoc.SelectSingleNode("//appSettings");
			if (rootNode != null) {
				// Only the first add element with this key is removed.
				XmlNode foundNode = rootNode.SelectSingleNode(string.Format("add[@key='{0}']", key));
				if (foundNode != null) {
					rootNode.RemoveChild(foundNode);
				}
			}
			return xmlDoc;
				}

	}
}
