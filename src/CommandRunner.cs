namespace SetLintPath
{
   using System;
   using System.Diagnostics;
   using System.Threading;

   /// <summary>
   /// Handles Commands to the Desktop
   /// </summary>
   internal class CommandRunner
   {
      private static string exe_s;
      private static string arg_s;
      private static string str_out;
      private static string str_error;
      /// <summary>
      /// The target, the arguments and the captured output are static, so only one RunCommand call
      /// can be in progress at a time.
      /// </summary>
      private bool eventHandled = false;

      /// <summary>
      /// Run a command to the Windows Desktop OS.
      /// </summary>
      /// <param name="exe">Executable to run.</param>
      /// <param name="arg">Arguments to Executable.</param>
      /// <param name="tout">Timeout</param>
      /// <returns>MKS Action Result</returns>
      public Action_Result RunCommand(string exe, string arg, uint tout)
      {
         Action_Result local_ar = new Action_Result();
         arg_s = arg;
         exe_s = exe;
         ProjectData pj = ProjectData.Instance;
         string cmd_result = exe + " " + arg + " (" + tout + ")\r\n";
         string sterr = "";

         // In debug mode nothing runs and only the command echo comes back.
         if (pj.DebugMode != true)
         {
            Thread t = new Thread(RunCmd);
            t.Start();
            // tout counts 100 ms polls, not milliseconds, so 0 becomes 10000 polls, about 1000
            // seconds.
            if (tout == 0)
            {
               tout = 10000;
            }

            // The loop leaves early once the worker thread stops being Running.
            while ((t.ThreadState == System.Threading.ThreadState.Running) && (tout != 0))
            {
               tout--;
               Thread.Sleep(100);
            }

            if (t.ThreadState == System.Threading.ThreadState.Running)
            {
               // Thread.Abort stops only the reading thread, and the child process may keep
               // running.
               t.Abort();
               sterr = "TimeOut \r\n";
            }
            else
            {
               cmd_result += str_out;
               sterr += str_error;
            }
         }

         // The result starts with the command line, so callers search this text for markers like
         // "TimeOut" and for output lines.
         local_ar.cmd = cmd_result + sterr;
         return local_ar;
      }

      /// <summary>
      /// Truely Handle starting the process.
      /// </summary>
      private static void RunCmd()
      {
         str_out = "";
         str_error = "";
         Process p = new Process();
         p.StartInfo.CreateNoWindow = true;
         p.StartInfo.UseShellExecute = false;
         p.StartInfo.RedirectStandardOutput = true;
         p.StartInfo.RedirectStandardError = true;
         p.StartInfo.FileName = exe_s;
         p.StartInfo.Arguments = arg_s;
         try
         {
            p.Start();
         }
         catch (Exception e)
         {
            // A command that cannot start gives its error as the command's error output.
            str_error = e.Message;
            return;
         }
         // Stderr is read while stdout is read to its end, so neither pipe can fill and block the
         // child.
         var error = p.StandardError.ReadToEndAsync();
         str_out += p.StandardOutput.ReadToEnd();
         str_error = error.Result;
         p.WaitForExit();
      }
   }
}
