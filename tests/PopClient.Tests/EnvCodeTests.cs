/*
 * Checks EnvCode's settings as stored in Env.ini through Env. The constructor deletes the file,
 * and xUnit builds a new instance per test, so each test starts from the defaults.
 */
using System;
using System.IO;
using LORDELIX.LIB;
using Xunit;

namespace PopClient.Tests
{
    public class EnvCodeTests
    {
        private static readonly string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Env.ini");

        public EnvCodeTests()
        {
            File.Delete(path);
        }

        [Fact]
        public void LoginLinesAreReadByTheCurrentNumber()
        {
            // Both values are comma lists with a trailing comma, and num picks the entry. Here num
            // 1 gives the second entry of each list.
            EnvCode.wc_nm = "라인A,라인B,";
            EnvCode.plc_ip = "127.0.0.1,127.0.0.2,";
            EnvCode.num = 1;

            Assert.Equal("라인B", EnvCode.wc_nm);
            Assert.Equal("127.0.0.2", EnvCode.plc_ip);

            EnvCode.num = 0;
            Assert.Equal("라인A", EnvCode.wc_nm);
        }

        [Fact]
        public void MissingValuesFallBackToDefaults()
        {
            Assert.Equal("1433", EnvCode.pop_port);
            Assert.Equal("TMPOP_DH", EnvCode.pop_name);
            Assert.Equal("0", EnvCode.isAutoLogin);
            Assert.Equal("", EnvCode.id);
            Assert.Equal("", EnvCode.pop_pwd);

            // A number that does not parse falls back to 0.
            Env.Write("FACTORY", "number", "x");
            Assert.Equal(0, EnvCode.num);
        }

        [Fact]
        public void WriteReplacesTheValueAndKeepsTheOtherLines()
        {
            Env.Write("DATABASE", "IP", "127.0.0.1");
            Env.Write("USER", "ID", "kim");
            Env.Write("DATABASE", "PORT", "1433");
            Env.Write("DATABASE", "IP", "127.0.0.2");

            // IP is replaced in place. PORT goes just after the last line of [DATABASE], before
            // [USER], because that is where Find sets end.
            Assert.Equal(new[] { "[DATABASE]", "IP=127.0.0.2", "PORT=1433", "[USER]", "ID=kim" }, File.ReadAllLines(path));
            Assert.Equal("127.0.0.2", EnvCode.pop_ip);
        }
    }
}
