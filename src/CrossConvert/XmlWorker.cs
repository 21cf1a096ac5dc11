using System.Windows.Forms;
using System.Collections;
using System.IO;

namespace CrossConvert
{
	/// <summary>
	/// Used for work with XML files (edit, delete, create, get data)
	/// </summary>
	public class XmlWorker
	{
		/// <summary>
		/// These fields and profileHash persist between calls on the same instance, and each public
		/// method reloads xdoc.
		/// </summary>
		System.Xml.XmlDocument xdoc = null;
		System.Xml.XmlElement root = null;
		System.Xml.XmlNodeList nodelist = null;
		/// <summary>
		/// Each profile is stored as "&lt;name&gt;.xml" in a Profiles folder beside the assembly.
		/// The name goes into the path unchanged.
		/// </summary>
		string locationOfProfiles = Config.localPath + "\\Profiles\\";

		/// <summary>
		/// set the properties of xml file.
		/// </summary>
		#region propreties
		public string ProfileName
		{
			set	{ profileName = value; }
		}
		public string Category
		{
			set	{ category = value; }
		}
		public string Size
		{
			set { size = value; }
		}
		public string Country
		{
			set { country = value; }
		}
		#endregion

		#region members
		private int indexOfTag = -1;
		private string profileName;
		private string category;
		private string size;
		private string country;
		private Hashtable profileHash;


		#endregion
		public XmlWorker()
		{
			ClearMemberValues();
			this.profileHash = new Hashtable();
		}

		private void ClearMemberValues()
		{
			this.category = string.Empty;
			this.country = string.Empty;
			this.profileName = string.Empty;
			this.size = string.Empty;
		}
		/// <summary>
		/// Used for edit the existing profiles
		/// </summary>
		/// <param name="profile"></param>
		/// <returns></returns>
		public bool EditXmlProfile(Profile profile)
		{
			//create the document
			xdoc = new System.Xml.XmlDocument();
			// With no resolver, external DTDs and entities are not fetched while loading.
			xdoc.XmlResolver = null;

			try
			{
				//get the path 
				string locationOfXml =locationOfProfiles+profile.ProfileName+".xml";
				//load the xml document
				xdoc.Load(locationOfXml);
				//get root
				root = xdoc.DocumentElement;

				//
				//put all xml values into a hash
				nodelist = root.ChildNodes;
				
				// Hashtable.Add throws on a duplicate tag name. The method then returns false
				// without saving.
				for(int i=0;i<nodelist.Count;i++)
				{
					string tagName = nodelist.Item(i).Name;
					string innerText = nodelist.Item(i).InnerText;

					//put xml elements into hash, that we will compair them further
					this.profileHash.Add(tagName , innerText);
				}

				ArrayList properties = profile.Properties;

				for(int i=0;i<properties.Count;i++)
				{
					string[] prop = (string[])properties[i];
					string propName = prop[0];
					string propValue = prop[1];

					// A changed value is removed and re-appended, so edited and new elements move
					// to the end of the document.
					if (this.profileHash.ContainsKey(propName))
					{
						string xmlValue = this.profileHash[propName].ToString();

						if (propValue != xmlValue)
						{

							// nodelist is the live ChildNodes of root, so this lookup already
							// reflects removals and appends made earlier in this loop.
							GetIndexOfTag(propName);

							//delete the node from the xml docment
							//delete the element
							System.Xml.XmlNode oldElement = root.ChildNodes.Item(this.indexOfTag);
							root.RemoveChild(oldElement);
							//create the elemen
							System.Xml.XmlElement newElement = xdoc.CreateElement(propName);
							newElement.InnerText = propValue;
							//add y into x
							root.AppendChild(newElement);
						}
					}
					else
					{
						//create new xml element
						System.Xml.XmlElement newElement = xdoc.CreateElement(propName);
						newElement.InnerText = propValue;
						//add y into x
						root.AppendChild(newElement);
					}
				}
				
				//save the document again
				xdoc.Save(locationOfXml);

				//clear the fileds
				this.profileHash.Clear();
				this.indexOfTag = -1;
				return true;
			}
			catch
			{
				// clear the fields, so the next edit starts empty
				this.profileHash.Clear();
				this.indexOfTag = -1;
				return false;
			}
		}

		/// <summary>
		/// this funcyion is used for delete the profile that doesn't contain any data
		/// </summary>
		/// <param name="profileName"></param>
		/// <returns></returns>
		public bool DeleteXmlProfile(string profileName)
		{
			// Returns false both when the file does not exist and when deleting it throws.
			string locationOfXml =locationOfProfiles+profileName+".xml";
			if(File.Exists(locationOfXml))
			{
				try
				{
					File.Delete(locationOfXml);
					return true;
				}
				catch
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Used for add the profiles
		/// </summary>
		/// <param name="profile"></param>
		/// <returns></returns>
		public bool AddXmlProfile(Profile profile)
		{
			try
			{	//get the final path
				string locationOfXml =locationOfProfiles+profile.ProfileName+".xml";
				xdoc = new System.Xml.XmlDocument();
				// The root element is named after the profile, so a name that is not a valid XML
				// name makes CreateElement throw and the method return false.
				root = xdoc.CreateElement(profile.ProfileName);
				xdoc.AppendChild(root);
				//write to file
				xdoc.Save(locationOfXml);
				//populate xml profile
				// Reports success only when the properties were written too.
				return this.EditXmlProfile(profile);
			}
			catch
			{
				return false;
			}
		}


		#region Init fields, fill list
		/// <summary>
		/// initializes the fields
		/// </summary>
		/// <param name="locationXMLFiles"></param>
		
		private void InitMembers(string locationXMLFiles)
		{
			//create the document
			xdoc = new System.Xml.XmlDocument();
			xdoc.XmlResolver = null;
			//load the xml document
			xdoc.Load(locationXMLFiles);
			//get root
			root = xdoc.DocumentElement;
			
		}

		/// <summary>
		/// stores the index of the tagName in indexOfTag
		/// </summary>
		/// <param name="tagName"></param>
		private void GetIndexOfTag(string tagName)
		{
			//get all the child nodes
			for(int j=0;j<nodelist.Count;j++)
			{
				// The first matching element wins. With no match, indexOfTag keeps its previous
				// value.
				if(nodelist.Item(j).Name == tagName)
				{
					this.indexOfTag = j;
					return;//index of tag
				}
			}
		}
		#endregion 

		/// <summary>
		/// Return all the values from the xml with the profileName
		/// Each item holds the tag name and its value
		/// </summary>
		/// <param name="profileName"></param>
		/// <returns></returns>
		/// 
		public ArrayList GetProfileValues(string profileName)
		{
			// Never returns null. On any failure it returns whatever was collected, possibly
			// nothing.
			ArrayList values = new ArrayList();
			
			//create the document
			xdoc = new System.Xml.XmlDocument();
			xdoc.XmlResolver = null;

			
			try
			{	//get the values from xml
				string locationOfXml =locationOfProfiles+profileName+".xml";
				//load the xml document
				xdoc.Load(locationOfXml);
				//get root
				root = xdoc.DocumentElement;

				//
				//put all tags and their values into a array list;
				nodelist = root.ChildNodes;

				for(int i=0;i<nodelist.Count;i++)
				{
					string tagName = nodelist.Item(i).Name;
					string innerText = nodelist.Item(i).InnerText;
					//add in the list
					if(tagName!="profileName")
					{
						string[] tagAndValue = new string[]{tagName,innerText};
						values.Add(tagAndValue);
					}
				}
				return values;
			}
			catch
			{
				return values;
			}
		}
	}
}
