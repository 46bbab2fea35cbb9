// 替身：E盾 控件 CLIENTCERTCONTROLLib.ClientControlClass（USB 钥匙的 COM 控件，此处不可得）。
// “插入”的 E盾 由设置给出：环境变量 EKEY_UKSN 为其序列号（未设则视为未插入），EKEY_PIN 为其口令，每次调用时读取。
using System;

namespace CLIENTCERTCONTROLLib
{
    public class ClientControlClass
    {
        private static string Uksn
        {
            get { return Environment.GetEnvironmentVariable("EKEY_UKSN"); }
        }

        public int ISUKConnect()
        {
            return string.IsNullOrEmpty(Uksn) ? 0 : 1;
        }

        public int init(string provider, string pin, string reserved)
        {
            if (ISUKConnect() != 1)
            {
                return -1;
            }
            string keyPin = Environment.GetEnvironmentVariable("EKEY_PIN") ?? "";
            return string.IsNullOrEmpty(pin) || pin == keyPin ? 0 : 1;
        }

        public string readUKSN()
        {
            return Uksn ?? "";
        }

        public string getExchangeCert()
        {
            return ISUKConnect() == 1 ? Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("CN=" + Uksn)) : "";
        }

        public void end()
        {
        }
    }
}
