/*
 * Wraps calls to DBMsSQL.mProcDT and turns their outcome into a result for the caller. Each method
 * builds a Common holding the qryType name, passes in the item and gets back a resultcode through
 * a ref parameter. A non-empty resultcode is mostly treated as an error and shown in an
 * XMessageBox. ExecuteQuerySelect returns either a list mapped from the DataTable or a SAVE flag.
 * ExecuteQueryUpdate returns 1 or 0.
 */
using LORDELIX.CommonComponent;
using LORDELIX.Controller;
using LORDELIX.Entities;
using System.Data;

namespace LORDELIX.LIB
{
    public static class XProc
    {
        /// <summary>
        /// Select Query
        /// </summary>
        public static object ExecuteQuerySelect<T>(eSP esp, T item, qryType qrytype = qryType.SELECT)
        {
            // Any exception, whether from the procedure call or from the list mapping, is
            // swallowed and the method returns null.
            try
            {
                int? arg = 0;
                string resultcode = string.Empty;

                Common common = new Common();
                common.qrytype = qrytype.ToString();

                DataTable dt = DBMsSQL.mProcDT(esp, item, common, ref resultcode, ref arg); ;

                // SELECT and every other type except SAVE map the DataTable to a list of T. SAVE
                // ignores the table and decides the result from resultcode alone.
                switch (qrytype)
                {
                    case qryType.SELECT:
                        return DBMsSQL.mDT2List<T>(dt);
                    case qryType.SAVE:
                        // Returns a boxed int: 0 after showing the resultcode as an error, or 1
                        // when resultcode is empty. Callers must unbox accordingly.
                        if (resultcode != "")
                        {
                            XMessageBox.Show(resultcode, "ERROR", XMessageBoxButton.OK, XMessageBoxImage.Error);
                            return 0;
                        }
                        else
                            return 1;

                    default:
                        return DBMsSQL.mDT2List<T>(dt);
                }

            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns 1 on success and 0 when the procedure reports an error or anything throws.
        /// </summary>
        public static int ExecuteQueryUpdate<T>(eSP esp, T item, qryType qrytype)
        {
            try
            {
                int? arg = 0;
                string resultcode = string.Empty;

                Common common = new Common();
                common.qrytype = qrytype.ToString();

                DataTable dt = DBMsSQL.mProcDT(esp, item, common, ref resultcode, ref arg); ;

                // resultcode starts as string.Empty, so an empty value after the call means the
                // procedure reported nothing.
                if (resultcode == "")
                    return 1;
                else
                {
                    // A code starting with "pw_no:" counts as success and carries a value; for
                    // "pw_no:W123" the text "W123" is written to the item's pw_no. The length
                    // check stops Substring from throwing on shorter codes. The cast assumes item
                    // is a PPC100, and any other T throws, which the catch below turns into 0.
                    if(resultcode.Length >= 6 && resultcode.Substring(0,6)== "pw_no:")
                    {
                        ((PPC100)(object)item).pw_no = resultcode.Substring(6, resultcode.Length - 6);
                        return 1;
                    }

                    // Any other non-empty code is shown to the user as an error, and the method
                    // returns 0.
                    XMessageBox.Show(resultcode, "알림", XMessageBoxButton.OK, XMessageBoxImage.Error);
                    return 0;
                }
            }
            catch
            {
                return 0;
            }
        }
    }
}
