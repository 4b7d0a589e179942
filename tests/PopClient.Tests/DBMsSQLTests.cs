/*
 * Checks the static DBMsSQL helper. The tests cover how an entity and a Common become
 * stored-procedure parameters, how a DataTable becomes typed entities, when setConnectString keeps
 * its old value, and what a query gives when nothing listens on the server's port. The last test
 * overwrites the connection string that the third one leaves behind.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using LORDELIX.Entities;
using LORDELIX.LIB;
using Xunit;

// DBMsSQL and EnvCode hold static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PopClient.Tests
{
    public class DBMsSQLTests
    {
        [Fact]
        public void SetProcParamPassesSetPropertiesAndAddsOutputs()
        {
            WORKORDER order = new WORKORDER { wc_cd = "W01", fr_tm = new DateTime(2026, 12, 1, 8, 0, 0) };
            Common common = new Common { qrytype = "SELECT" };

            var param = DBMsSQL.setProcParam(order, common);

            // Only the two properties set on WORKORDER are expected, so unset ones are left out.
            // The Common's qrytype follows them, and the two output parameters come last.
            Assert.Equal(new[] { "@wc_cd", "@fr_tm", "@qrytype", "@TotalQuery", "@sVal" }, param.Select(p => p.ParameterName));
            Assert.Equal("W01", param[0].Value);
            Assert.Equal(new DateTime(2026, 12, 1, 8, 0, 0), param[1].Value);
            Assert.Equal("SELECT", param[2].Value);
            Assert.Equal(ParameterDirection.Output, param[3].Direction);
            Assert.Equal(ParameterDirection.Output, param[4].Direction);
        }

        [Fact]
        public void DataTableBecomesEntitiesOfEachPropertyType()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("no", typeof(string));
            dt.Columns.Add("order_cnt", typeof(int));
            dt.Columns.Add("fr_tm", typeof(DateTime));
            dt.Columns.Add("to_tm", typeof(DateTime));
            // Each column type differs from its WORKLIST property. The string "3" must become the
            // int 3, the int 100 must become the string "100", and DBNull must become null.
            dt.Rows.Add("3", 100, new DateTime(2026, 12, 1, 8, 0, 0), DBNull.Value);

            List<WORKLIST> list = DBMsSQL.mDT2List<WORKLIST>(dt);

            WORKLIST row = Assert.Single(list);
            Assert.Equal(3, row.no);
            Assert.Equal("100", row.order_cnt);
            Assert.Equal(new DateTime(2026, 12, 1, 8, 0, 0), row.fr_tm);
            Assert.Null(row.to_tm);
            // The table has no wo_no column, so that property keeps its default.
            Assert.Null(row.wo_no);
        }

        [Fact]
        public void ConnectStringKeepsItsValueOnlyWhenAllFiveAreEmpty()
        {
            DBMsSQL.setConnectString("127.0.0.1", "1433", "user", "secret", "POPDB");
            string set = DBMsSQL._mConString;

            // All five empty is the one case where the earlier string is kept.
            DBMsSQL.setConnectString("", "", "", "", "");

            Assert.Equal(set, DBMsSQL._mConString);
            Assert.Contains("Data Source=127.0.0.1,1433", set);
            Assert.Contains("User ID=user", set);
            Assert.Contains("Password=secret", set);
            Assert.Contains("Initial Catalog=POPDB", set);
        }

        [Fact]
        public void QueryWithoutServerGivesNullAndTheException()
        {
            // Binding to port 0 takes a free port. Stopping the listener at once leaves a port
            // where nothing accepts, so the connection fails.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            DBMsSQL.setConnectString("127.0.0.1", port.ToString(), "user", "secret", "POPDB");
            string error = "";
            int? total = 0;

            // The failure is expected to come back as a null result, with the exception text in
            // error rather than thrown.
            Assert.Null(DBMsSQL.mProcDS(eSP.SP_SCU100, new SCU100(), new Common(), ref error, ref total));
            Assert.StartsWith("Exception :", error);
            // The login turns this null into its network message.
            Assert.Null(XProc.ExecuteQuerySelect(eSP.SP_SCU100, new SCU100 { id = "kim", pwd = "pw" }));
        }
    }
}
