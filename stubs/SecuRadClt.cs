// Stands in for the RADIUS client library: hands the RADIUS work to radclient (freeradius-utils).
using System.Diagnostics;

namespace System.Net.SecuRadClt
{
    public class SecuRadClts_Client
    {
        public int UDPTimeout = 3;
        public string pChallenge = "";
        private string arguments, request;

        public SecuRadClts_Client(string host, string secret, string username, string otp, int port)
        {
            arguments = " " + host + ":" + port + " auth " + secret;
            request = "User-Name = \"" + username + "\", User-Password = \"" + otp + "\"\n";
        }

        public int Authenticate()
        {
            ProcessStartInfo info = new ProcessStartInfo("radclient", "-x -r 1 -t " + UDPTimeout + arguments);
            info.RedirectStandardInput = true;
            info.RedirectStandardOutput = true;
            Process radclient = Process.Start(info);
            radclient.StandardInput.Write(request);
            radclient.StandardInput.Close();
            string output = radclient.StandardOutput.ReadToEnd();
            if (output.Contains("Received Access-Accept"))
            {
                return 0;
            }
            if (output.Contains("Received Access-Challenge"))
            {
                pChallenge = output.Split("Reply-Message = \"")[1].Split('"')[0];
                return 100;
            }
            return output.Contains("Received Access-Reject") ? 1 : 2;
        }

        public static string Code2Message(int code)
        {
            return code == 1 ? "Rejected by the server" : "No answer from the server";
        }
    }
}
