/*
 * Defines two stop records. PPW100 carries an idx, ip, stop code and name, a stop_fr to stop_to
 * span, remarks and an ispop flag stored as text.
 */
using System;

namespace LORDELIX.Entities
{
    public class PPW100
    {
        public int idx { get; set; }
        public string wo_no { get; set; }
        public string ip { get; set; }
        public string stop_cd { get; set; }
        public string stop_nm { get; set; }
        public DateTime stop_fr { get; set; }
        public DateTime stop_to { get; set; }
        public string rmks { get; set; }
        public string ispop { get; set; }
    }

    /// <summary>
    /// Narrower form of PPW100 that adds pw_no and drops idx, ip, stop_nm and ispop.
    /// </summary>
    public class PPW100_PR
    {
        public string wo_no { get; set; }
        public string pw_no { get; set; }
        public string stop_cd { get; set; }
        public DateTime stop_fr { get; set; }
        public DateTime stop_to { get; set; }
        public string rmks { get; set; }
    }
}
