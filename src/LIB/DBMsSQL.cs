/*
 * Runs SQL Server stored procedures on one static connection string and maps results onto objects
 * by reflection. mProcDS builds parameters from up to two model objects through setProcParam,
 * fills a DataSet, and returns the @sVal and @TotalQuery outputs through ref arguments. mProcDT
 * keeps only the first table, and mDT2List copies rows into new T instances by matching column
 * names to property names. Failures are caught, recorded in _mSqlErrorMsg and returned as null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Linq;
using System.Net.Mail;

namespace LORDELIX.LIB
{
    public static class DBMsSQL
    {
        // Set from the settings (EnvCode) by setConnectString before the first query.
        public static string _mConString = "";
        /// <summary>
        /// Holds the last caught exception text; mProcDS and mDT2List reset it to empty when they
        /// start.
        /// </summary>
        public static string _mSqlErrorMsg;

        public static void setConnectString(string IP, string Port, string UserID, string Password, string Database)
        {
            string mConString = string.Format("Password={0}; Persist Security Info=True;User ID={1};Initial Catalog={2};Data Source={3},{4}", Password, UserID, Database, IP, Port);
            // The concatenation only tests for emptiness: if all parts are empty or null, the
            // previous string is kept. Otherwise Data Source is written as IP,Port.
            if (IP + Port + UserID + Password + Database != "")
            {
                _mConString = mConString;
            }
        }

        public static DataTable mProcDT(eSP procedure, object ModelField, object CommonField, ref string strError, ref int? TotalQuery)
        {
            var ds = mProcDS(procedure, ModelField, CommonField, ref strError, ref TotalQuery);

            if (ds == null)
                return null;
            if (ds.Tables.Count == 0)
                return null;
            else
                return ds.Tables[0];
        }

        public static DataSet mProcDS(eSP procedure, object ModelField, object CommonField, ref string strError, ref int? TotalQuery)
        {
            try
            {
                _mSqlErrorMsg = "";
                using SqlConnection connection = new SqlConnection();
                connection.ConnectionString = _mConString;
                connection.Open();

                using SqlDataAdapter SqlAdap = new SqlDataAdapter(procedure.ToString(), connection);
                SqlAdap.SelectCommand.CommandType = CommandType.StoredProcedure;

                foreach (var item in setProcParam(ModelField, CommonField))
                    SqlAdap.SelectCommand.Parameters.Add(item);

                DataSet ds = new DataSet();
                SqlAdap.Fill(ds);

                // Outputs can only be read after Fill. A DBNull @sVal becomes an empty string
                // through ToString, and a DBNull @TotalQuery becomes null.
                strError = SqlAdap.SelectCommand.Parameters["@sVal"].Value.ToString();
                var values = SqlAdap.SelectCommand.Parameters["@TotalQuery"].Value;
                TotalQuery = values == DBNull.Value ? null : Convert.ToInt32(values);

                connection.Close();
                return ds;
            }
            catch (Exception ex)
            {
                // On failure, TotalQuery keeps the value the caller passed, and the null return
                // makes mProcDT return null too.
                strError = "Exception :" + ex.Message;
                _mSqlErrorMsg = "Exception :" + ex.Message;
                return null;
            }
        }
        
        public static List<SqlParameter> setProcParam(object model1, object model2 = null)
        {
            List<SqlParameter> sqlParamsList = new List<SqlParameter>();

            if (model1 != null)
            {
                foreach (PropertyInfo item in model1.GetType().GetProperties())
                {
                    // Every public property is visited; null values are skipped, so no parameter
                    // is sent for them.
                    var value = item.GetValue(model1, null);
                    if (value != null)
                        sqlParamsList.Add(new SqlParameter("@" + item.Name, value));
                }
            }

            // Second-model properties follow the first; a name present in both yields two
            // parameters with that name.
            if (model2 != null)
            {
                foreach (PropertyInfo item in model2.GetType().GetProperties())
                {
                    var value = item.GetValue(model2, null);
                    if (value != null)
                        sqlParamsList.Add(new SqlParameter("@" + item.Name, value));
                }
            }

            // The two output parameters are appended last on every call, with @sVal as varchar of
            // length 200.
            SqlParameter isTotalQuery = new SqlParameter("@TotalQuery", SqlDbType.Int);
            isTotalQuery.Direction = ParameterDirection.Output;

            SqlParameter sVal = new SqlParameter("@sVal", SqlDbType.VarChar, 200);
            sVal.Direction = ParameterDirection.Output;
            sqlParamsList.Add(isTotalQuery);
            sqlParamsList.Add(sVal);

            return sqlParamsList;
        }

        static T GetNewObject<T>()
        {
            try
            {
                // T needs a public parameterless constructor; without one, Invoke on the null
                // result throws and default(T) is returned.
                return (T)typeof(T).GetConstructor(new Type[] { }).Invoke(new object[] { });
            }
            catch(Exception ex)
            {
                _mSqlErrorMsg = "Exception :" + ex.Message;
                return default(T);
            }
        }

        public static List<T> mDT2List<T>(DataTable dt)
        {
            try
            {
                _mSqlErrorMsg = "";
                List<T> list = new List<T>();

                foreach (DataRow row in dt.Rows)
                {
                    var obj = GetNewObject<T>();
                    foreach (PropertyInfo prop in obj.GetType().GetProperties())
                    {
                        string name = prop.Name;
                        if (row.Table.Columns.IndexOf(name) > -1 && row[name] != DBNull.Value)
                        {
                            Type convertTo;
                            // For a generic property type such as int?, the first type argument is
                            // the target, so a decimal cell 5 becomes int 5. DBNull cells and
                            // properties without a column keep their constructor value.
                            if (prop.PropertyType.GetGenericArguments().Count() > 0)
                                convertTo = prop.PropertyType.GetGenericArguments()[0];
                            else
                                convertTo = prop.PropertyType;

                            prop.SetValue(obj, Convert.ChangeType(row[name], convertTo), null);
                        }
                    }
                    list.Add(obj);
                }
                return list;
            }
            catch(Exception ex)
            {
                // Any failure, including a null table or a null object from GetNewObject, drops
                // the partial list and returns null.
                _mSqlErrorMsg = "Exception :" + ex.Message;
                return null;
            }
        }
    }
}
