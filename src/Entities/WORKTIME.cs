/*
 * Holds the work start and end DateTime values for one wo_no.
 */
using System;

namespace LORDELIX.Entities
{
    public class WORKTIME
    {
        public string wo_no { get; set; }
        public DateTime work_fr { get; set; }
        public DateTime work_to { get; set; }
    }
}
