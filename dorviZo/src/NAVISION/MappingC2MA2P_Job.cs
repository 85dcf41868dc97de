/*
 * getAllJob opens a NAVEntities context and returns every C2MA2P_Job row, unfiltered, as a list.
 */
using System.Collections.Generic;
using System.Linq;

namespace _dorviZo.NAVISION
{
    public static class MappingC2MA2P_Job
    {
        public static List<C2MA2P_Job> getAllJob()
        {
            NAVEntities db = new NAVEntities();
            return db.C2MA2P_Job.ToList();
        }
    }
}
