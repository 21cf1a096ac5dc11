/*
 * Four classes bind DBOperations to separate database files named in Config. Each adds only a
 * constructor, so every behaviour comes from DBOperations.
 */
using CrossConvert.DataBase;

namespace CrossConvert.People
{
  public class DBMan:DBOperations
  {
    public DBMan():base(Config.manDBFile)
    { }


  }



  public class DBWoman:DBOperations
  {
    public DBWoman():base(Config.womanDBFile)
    { }
  }


  public class DBBoy:DBOperations
  {
    public DBBoy():base(Config.boyDBFile)
    { }

  }

  public class DBGirl:DBOperations
  {
    public DBGirl():base(Config.girlDBFile)
    { }
  }

}
