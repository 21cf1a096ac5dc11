/*
 * Profile holds four text properties and records each assignment as a two-string pair in an
 * ArrayList exposed through Properties. The list grows only through the setters, so the order and
 * number of pairs follow the order and number of assignments. Only ProfileName can be read back
 * directly.
 */
using System.Collections;

namespace CrossConvert
{
  public class Profile
  {
    string profileName;
    string category;
    string size;
    string country;

    /// <summary>
    /// Each assignment to a property appends a new pair rather than replacing the old one. Setting
    /// Size twice leaves two "size" entries.
    /// </summary>
    ArrayList propArray; // an array to store all 4 properties - name, category, size, country

    /// <summary>
    /// Each setter builds a fresh two-element array here, so pairs already in propArray are never
    /// changed by later assignments.
    /// </summary>
    string[] propStrings; // each property has 2 strings - "name" and data e.g. profileName and the data
    
    public Profile()
    {
      propArray = new ArrayList();
    }

    public string ProfileName
    {
      get
      {
        return profileName;
      }
      set
      {
        profileName = value;
        propStrings = new string[]{"profileName", profileName};
        propArray.Add(propStrings);
      }
    }

    public string Category
    {
      set
      {
        category = value;
        propStrings = new string[] {"category", category};
        propArray.Add(propStrings);
      }
    }

    public string Size
    {
      set
      {
        size = value;
        propStrings = new string[] {"size", size};
        propArray.Add(propStrings);
      }
     
    }

    public string Country
    {
      set
      {
        country = value;
        propStrings = new string[] {"country", country};
        propArray.Add(propStrings);
      }
    }

    /// <summary>
    /// Entries appear in assignment order. For example, setting Category, Country, ProfileName and
    /// Size in that order yields pairs keyed "category", "country", "profileName" and "size".
    /// </summary>
    public ArrayList Properties
    {
      get
      {
        return propArray;
      }
    }
  }
}
