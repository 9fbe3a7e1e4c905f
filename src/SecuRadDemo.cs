/*
 * Runs one authentication through SecuRadClts_Client using host, shared secret, username and OTP
 * from the arguments, with optional port and UDP timeout overrides. It prints success, a challenge
 * or a translated error, and exits with the client's result code.
 */
using System;
using System.Net.SecuRadClt;

namespace radclt_test
{
    public class SecuRadDemo
    {
        public static void usage()
        {
            Console.WriteLine("Usage:UniOTP_Clt_Test.exe AuthHost ShareSecret Username OTP[PIN] Port Maxwaittime");
        }
        public static int Main(string[] args)
        {

            // Fewer than four arguments prints usage and exits with 1.
            if (args.Length < 4)
            {
                usage();
                return 1;
            }
          
            int port = 1812;
            if (args.Length >= 5)
            {
                // Convert.ToUInt16 throws on non-numeric text or values outside 0–65535.
                port = Convert.ToUInt16(args[4]);
            }
            Console.WriteLine("start authentication test here!................");
            SecuRadClts_Client SecuRad = new SecuRadClts_Client(args[0], args[1], args[2], args[3], port);
            // The timeout is set only with exactly six arguments, so a seventh argument skips it.
            if (args.Length == 6)
            {
                SecuRad.UDPTimeout = Convert.ToInt32(args[5]);
            }
            int returncode = SecuRad.Authenticate();
            if (returncode == 0)
            {
                Console.WriteLine("Authentication succeed!!");
            }
            else if (100 == returncode)
            {
                // Result 100 prints pChallenge rather than an error message.
                Console.WriteLine(SecuRad.pChallenge);
            }
            else
            {
                Console.WriteLine(SecuRadClts_Client.Code2Message(returncode));
            }

            // Returns the result code.
            return returncode;
        } 
    }
}
