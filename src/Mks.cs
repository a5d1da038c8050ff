namespace SetLintPath
{
   using System;
   using System.Text.RegularExpressions;

   /// <summary>
   /// Mks Class Wrapper
   /// </summary>
   internal class Mks
   {
      private ProjectData pj;
      private CommandRunner Command;

      /// <summary>
      /// Create an Mks Object
      /// </summary>
      public Mks()
      {
         this.Command = new CommandRunner();
         this.pj = ProjectData.Instance;
      }

      /// <summary>
      /// Try to Connect to an Mks Server.
      /// </summary>
      /// <returns>Connect status, false for login failure.</returns>
      public bool Connect()
      {
         bool bRetval = false;
         String cmd_result = Command.RunCommand("si", "connect" + GetBasics(), 10000).cmd;
         // Only a timeout counts as failure; an error message from si still returns true.
         if (cmd_result.Contains("TimeOut") != true)
         {
            bRetval = true;
         }

         return bRetval;
      }

      /// <summary>
      /// Get the connection information from the server, login, password.
      /// </summary>
      /// <returns>Base arguments to connect to an Mks Server.</returns>
      private string GetBasics()
      {
         string sRetval = "";
         // Each value is quoted on its own, so spaces or quotes in server, user or password stay
         // one argument.
         sRetval = " --hostname=" + Quote(pj.MksServer) + " --port=" + Quote(pj.MksPort) + " --user=" + Quote(pj.MksUser)
                      + " --password=" + Quote(pj.MksPassword) + " ";
         return sRetval;
      }

      /// <summary>
      /// Quote a value so it is passed as a single command line argument.
      /// </summary>
      private static string Quote(string value)
      {
         // Backslashes before a quote are doubled and the quote is escaped, so a\"b becomes
         // "a\\\"b".
         string escaped = Regex.Replace(value ?? "", @"(\\*)""", "$1$1\\\"");
         // Trailing backslashes are doubled so they cannot escape the closing quote, so a\ becomes
         // "a\\".
         escaped = Regex.Replace(escaped, @"(\\+)$", "$1$1");
         return "\"" + escaped + "\"";
      }

   }
}
