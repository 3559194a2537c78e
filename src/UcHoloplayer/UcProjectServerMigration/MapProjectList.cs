/*
 * Plain JSON data holders: MapProjectList wraps COMEU com/eu string pairs, and ProjectList wraps
 * url strings.
 */
using System.Collections.Generic;

namespace UcHoloplayer.UcProjectServerMigration 
{
  public class COMEU
  {
    public string com;
    public string eu;
  }

  public class MapProjectList
  {
    public List<COMEU> projectsComEU;
  }

  public class ProjectList
  {
    public List<string> urls;
  }
  
}
