/*
 * Answers lookup queries over records in one of two ways. The in-memory methods scan the Records
 * list of DBRecord objects. The GetBIN methods read the whole file named at construction through
 * DBManager.FileManager on every call: they open the stream, loop while CanRead, and call CloseAll
 * before returning. Distinct-value queries keep first-seen order and test membership with a linear
 * FindMyObject scan, so their cost grows with the square of the matches. Result queries return
 * strResult pairs of a country or measure id and a value.
 */
namespace CrossConvert.DataBase
{
    using System;
    using System.Collections;

    /// <summary>
    /// Base class holding the in-memory record list; Count is the number of instances constructed
    /// and not yet finalized.
    /// </summary>
    public class DBArray
    {
        public static int Count=0;
        public ArrayList Records = new ArrayList();

        public DBArray()
        {
            // Interlocked is used because the matching decrement runs in the finalizer, on the
            // finalizer thread.
            System.Threading.Interlocked.Increment(ref Count);
        }

        ~DBArray()
        {
            System.Threading.Interlocked.Decrement(ref Count);
        }

	  		
    }


    public class DBOperations : DBArray 
    {
	    private string DBName;
	
        public DBOperations(string DBFileName)
        {
            DBName = DBFileName;
        }


        public ArrayList FindMyObject(int obj, ArrayList myList)
	    {
	    	ArrayList retList = new ArrayList();
	    	for (int i = 0; i < myList.Count; i++)
	    	{
	    		
	    	}
	    	return retList;
	    }

        /// <summary>
        /// Returns 1 when any element Equals myObject and -1 otherwise, not a position; callers
        /// only test for a negative result. Equals on boxed ints and on strings compares values, so
        /// 5 matches a separately boxed 5.
        /// </summary>
        public static int FindMyObject(ArrayList myList, object myObject)
        {
            for (int i=0; i<myList.Count; i++)
            {
                if(myList[i].Equals(myObject))
                {
                    return 1;
                }
            }
            return -1;
        }

        /// <summary>
        /// Pads val on the right with spaces to six characters: "38" gains four spaces, and a value
        /// of six or more characters comes back unchanged.
        /// </summary>
        public string FillValue(string val) 
        {
            string retVal = val;
            for(int i=val.Length; i<6; i++)
            {
                retVal+=" ";    
            }

            return retVal; 
        }

        /// <summary>
        /// Lists each distinct IDCategory in Records in first-seen order; for categories 3, 1, 3
        /// the result is 3, 1.
        /// </summary>
        public ArrayList GetCategories() 
        {
            ArrayList retList = new ArrayList();
            int tmpVal=0;
      
            for (int i=0; i<Records.Count; i++)
            {
               	tmpVal = ((DBRecord)Records[i]).IDCategory;
               	if (FindMyObject(retList, tmpVal) < 0)
               	{
               		retList.Add(tmpVal);	
               	}
            }

	          return retList;
        }

        /// <summary>
        /// Same as GetCategories but read from the file.
        /// </summary>
        public ArrayList GetBINCategories()
        {
            DBManager.FileManager f = new DBManager.FileManager(DBName);
            ArrayList retList = new ArrayList();
            f.OpenStreamForRead();
            int tmpVal = 0;
            
            // Each ReadRecord call takes the next record, so the loop passes over the file from
            // start to end.
            while (f.CanRead())
            {
                tmpVal = f.ReadRecord().categoryID;
               	if (FindMyObject(retList, tmpVal) < 0)
               	{
               		retList.Add(tmpVal);	
               	}
               	

            }
            f.CloseAll();
            return retList;
        }

        /// <summary>
        /// Distinct IDCountry values, in first-seen order, among the records of the given category.
        /// </summary>
        public ArrayList GetCountries(int category) 
        {
            ArrayList retList = new ArrayList();
            int tmpVal=0;
      
            for (int i=0; i<Records.Count; i++)
            {
            	if(category == ((DBRecord)Records[i]).IDCategory)
            	{
                	tmpVal = ((DBRecord)Records[i]).IDCountry;
               		if (FindMyObject(retList, tmpVal) < 0)
               		{
               			retList.Add(tmpVal);	
               		}
            	}
            }

	        return retList;
        }

        /// <summary>
        /// File counterpart of GetCountries: distinct measureID values for the category.
        /// </summary>
        public ArrayList GetBINMeasures(int category)
        {
            DBManager.FileManager f = new DBManager.FileManager(DBName);
            ArrayList retList = new ArrayList();
            f.OpenStreamForRead();
            int tmpVal = 0;
            while (f.CanRead())
            {
                DBManager.FileInfo tmpInfo = f.ReadRecord();
                if(category == tmpInfo.categoryID)
                {
                    tmpVal = tmpInfo.measureID;
                    if (FindMyObject(retList, tmpVal) < 0)
                    {
                        retList.Add(tmpVal);
                    }
                }
            }
            f.CloseAll();
            return retList;
        }

    	/// <summary>
    	/// Distinct IDValue strings for a category and country, skipping records whose value is
    	/// "_".
    	/// </summary>
    	public ArrayList GetValues(int category, int country) 
	    {
            ArrayList retList = new ArrayList();
            string tmpVal;
      
            for (int i=0; i<Records.Count; i++)
            {
            	if(category == ((DBRecord)Records[i]).IDCategory && 
                    country == ((DBRecord)Records[i]).IDCountry &&
                    ((DBRecord)Records[i]).IDValue!="_")
            	{
                	tmpVal = ((DBRecord)Records[i]).IDValue;

               		if (FindMyObject(retList, tmpVal) < 0)
               		{
               	    	retList.Add(tmpVal);	
               		}
            	}
            }

            return retList;
	    }

        /// <summary>
        /// Unlike GetValues, this returns whole FileInfo records with val padded, not strings; the
        /// country argument is matched against measureID.
        /// </summary>
        public ArrayList GetBINValues(int category, int country)
        {
            DBManager.FileManager f = new DBManager.FileManager(DBName);
            ArrayList retList = new ArrayList();
            ArrayList values = new ArrayList();
            f.OpenStreamForRead();
            while (f.CanRead())
            {
                DBManager.FileInfo tmpInfo = f.ReadRecord();
                if (category == tmpInfo.categoryID && country == tmpInfo.measureID && tmpInfo.val!="_")
                {
                    // Padding happens before the duplicate test, so duplicates are judged on the
                    // padded value; the first record with a value is kept.
                    tmpInfo.val = FillValue(tmpInfo.val);
                    if (FindMyObject(values, tmpInfo.val) < 0)
                    {
                        values.Add(tmpInfo.val);
                        retList.Add(tmpInfo);
                    }
                }
            }
            f.CloseAll();
            return retList;
        }


            
        /// <summary>
        /// Returns one strResult per record that matches both category and index, with no
        /// de-duplication and without skipping "_" values.
        /// </summary>
        public  ArrayList GetResult(int category, int index) 
	    {
            ArrayList retList = new ArrayList();
            string tmpVal;
            int tmpCategory, tmpIndex; 
            for (int i=0; i<Records.Count; i++)
            {
            	tmpCategory = ((DBRecord)Records[i]).IDCategory;
                tmpIndex = ((DBRecord)Records[i]).IDIndex;
            	if(category==tmpCategory && index == tmpIndex)
            	{
                	tmpVal = ((DBRecord)Records[i]).IDValue;
                    // The struct is filled field by field without a constructor, which C# allows
                    // only for a value type, so each Add stores a boxed copy.
                    strResult tmpRes;
                    tmpRes.country = ((DBRecord)Records[i]).IDCountry;
                    tmpRes.val = tmpVal;
               	    retList.Add(tmpRes);	
            	}
            }

            return retList;
        }

        /// <summary>
        /// File counterpart of GetResult; measureID is stored in the country field.
        /// </summary>
        public ArrayList GetBINResult(int category, int index)
        {
            DBManager.FileManager f = new DBManager.FileManager(DBName);
            ArrayList retList = new ArrayList();
            f.OpenStreamForRead();
            while (f.CanRead())
            {
                DBManager.FileInfo tmpInfo = f.ReadRecord();
                if (category == tmpInfo.categoryID && tmpInfo.indexID == index)
                {
                    strResult tmprec;
                    tmprec.country = tmpInfo.measureID;
                    tmprec.val = tmpInfo.val;
                    retList.Add(tmprec);
                }
            }
            f.CloseAll();
            return retList;

        }

        /// <summary>
        /// Reads the file once to answer three queries together. Element 0 gets category 15 records
        /// matching index1, element 1 gets category 16 matching index2, and element 2 gets category
        /// 17 matching index3. A record joins at most one list, since it has only one category.
        /// </summary>
        public ArrayList[] GetBINBraResult(int index1,int index2,int index3)
        {
            DBManager.FileManager f = new DBManager.FileManager(DBName);
            ArrayList retList1 = new ArrayList();
            ArrayList retList2 = new ArrayList();
            ArrayList retList3 = new ArrayList();
            ArrayList[] braList = new ArrayList[3];
            f.OpenStreamForRead();
            while (f.CanRead())
            {
                DBManager.FileInfo tmpInfo = f.ReadRecord();
                if (tmpInfo.categoryID == 15 && tmpInfo.indexID==index1)
                {
                    strResult tmprec;
                    tmprec.country = tmpInfo.measureID;
                    tmprec.val = tmpInfo.val;
                    retList1.Add(tmprec);
                }


                if (tmpInfo.categoryID == 16 && tmpInfo.indexID == index2)
                {
                    strResult tmprec;
                    tmprec.country = tmpInfo.measureID;
                    tmprec.val = tmpInfo.val;
                    retList2.Add(tmprec);
                }

                if (tmpInfo.categoryID == 17 && tmpInfo.indexID == index3)
                {
                    strResult tmprec;
                    tmprec.country = tmpInfo.measureID;
                    tmprec.val = tmpInfo.val;
                    retList3.Add(tmprec);
                }
               
            }
            f.CloseAll();
           
            braList[0]=retList1;
            braList[1]=retList2;
            braList[2]=retList3;
            return braList;
        }
    }
}
