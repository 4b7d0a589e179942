/*
 * Exposes stored settings as static properties, reading and writing each by section and key
 * through Env.Read and Env.Write. FACTORY values hold comma-separated lists, and num picks which
 * element the getters return. DATABASE values fall back to built-in defaults when the stored text
 * is empty. USER values keep the login ID, password and auto-login flag.
 */
using System;
using System.Windows;

namespace LORDELIX.LIB
{
    public static class EnvCode
    {
        public static string fac_cd
        {
            // Returns element num of the stored list: with "F1,F2," and num 1 it returns "F2". An
            // index past the end throws IndexOutOfRangeException, which is not caught here. The
            // setter stores the whole list text.
            get { return Env.Read("FACTORY", "fac_cd").Split(',')[num]; }
            set { Env.Write("FACTORY", "fac_cd", value.ToString()); }
        }

        public static string wc_cd
        {
            get { return Env.Read("FACTORY", "wc_cd").Split(',')[num]; }
            set { Env.Write("FACTORY", "wc_cd", value.ToString()); }
        }

        public static string wc_nm
        {
            get { return Env.Read("FACTORY", "wc_nm").Split(',')[num]; }
            set { Env.Write("FACTORY", "wc_nm", value.ToString()); }
        }

        public static string plc_ip
        {
            get { return Env.Read("FACTORY", "plc_ip").Split(',')[num]; }
            set { Env.Write("FACTORY", "plc_ip", value.ToString()); }
        }

        /// <summary>
        /// This is the shared index into every FACTORY list, so writing it changes what fac_cd,
        /// wc_cd, wc_nm and plc_ip return.
        /// </summary>
        public static int num
        {
            get {
                try
                {
                    // Text that cannot be parsed as an integer, such as an empty value, throws
                    // here and falls back to 0.
                    return Convert.ToInt32(Env.Read("FACTORY", "number"));
                }
                catch
                {
                    return 0;
                }
            }
            set { Env.Write("FACTORY", "number", value.ToString()); }
        }

        public static string pop_ip
        {
            get {
                string ip = Env.Read("DATABASE", "IP");
                // Each DATABASE getter returns its fallback only when the stored value is exactly
                // empty.
                if (ip == "")
                    return "192.168.100.11";
                return ip;
            }
            set { Env.Write("DATABASE", "IP", value.ToString()); }
        }

        public static string pop_port
        {
            get {
                string port = Env.Read("DATABASE", "PORT");
                if (port == "")
                    return "1433";
                return port;
            }
            set { Env.Write("DATABASE", "PORT", value.ToString()); }
        }

        public static string pop_id
        {
            get {
                string id = Env.Read("DATABASE", "ID");
                if (id == "")
                    return "dh";
                return id;
            }
            set { Env.Write("DATABASE", "ID", value.ToString()); }
        }

        public static string pop_pwd
        {
            get {
                string pwd = Env.Read("DATABASE", "PWD");
                if (pwd == "")
                    return "";
                return pwd;
            }
            set { Env.Write("DATABASE", "PWD", value.ToString()); }
        }

        public static string pop_name
        {
            get {
                string database = Env.Read("DATABASE", "Name");
                if (database == "")
                    return "TMPOP_DH";
                return database;
            }
            set { Env.Write("DATABASE", "Name", value.ToString()); }
        }

        public static string id
        {
            get {
                string data = Env.Read("USER", "ID");
                if (data == "")
                    return "";
                return data;
            }
            set { Env.Write("USER", "ID", value.ToString()); }
        }
        public static string pwd
        {
            get {
                string data = Env.Read("USER", "PWD");
                if (data == "")
                    return "";
                return data;
            }
            set { Env.Write("USER", "PWD", value.ToString()); }
        }
        public static string isAutoLogin
        {
            get
            {
                string data = Env.Read("USER", "isAuto");
                // An unset flag reads as "0"; the login window prefills the saved ID and password
                // only when the flag is "1".
                if (data == "")
                    return "0";
                return data;
            }
            set { Env.Write("USER", "isAuto", value.ToString()); }
        }
  
    }
}
