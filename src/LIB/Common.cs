/*
 * Parameter object that XProc passes to DBMsSQL.mProcDT. XProc sets only qrytype, using the name
 * of the qryType enum value.
 */
using LORDELIX.CommonComponent;
using LORDELIX.Controller;
using LORDELIX.LIB;

namespace LORDELIX.LIB
{
    public class Common 
    {
        #region  Properties
        public string qrytype { get; set; }
        public string TotalQuery { get; set; }
        public string sVal { get; set; }
        #endregion
    }
}
