/*
 * Holds one in-memory record: country, category, index and value ids, with a gender fixed at
 * construction.
 */
namespace CrossConvert.DataBase
{
	public class DBRecord
	{
        public int IDCountry;
        public enGender IDGender;
        public int IDCategory;
        public int IDIndex;
        public string IDValue;
    
		public DBRecord(enGender gender)
		{
            IDGender = gender;
		}
	}
}
