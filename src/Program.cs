/*
 * Main writes a LintPath file and a source\Sources.lnt file into the current directory, and does
 * this only when an IntegrityClient process is running. First, MKSAction.getLintPath finds the
 * local Lint sandbox folder. That folder is then searched recursively for lint-nt.exe. LintPath
 * gets either a LINT assignment to the executable's path or a warning echo line. Sources.lnt gets
 * the strings that SourceMakefile.GetCFiles returns for source\source_makefile. The process exits
 * with code 0 when the client was found and 1 when it was not.
 */
namespace SetLintPath
{
   using System;
   using System.IO;
   using System.Linq;
   using System.Reflection;

   ///<summary>This trivial class just writes the absolute path in the Lint sandbox for the lint file to use.
   /// </summary>
   internal class Program
   {
      // ************************************************************************
      //
      // Function: Main
      //
      /// <summary>
      /// Entry point into command prompt script.
      /// </summary>
      /// <param name="args">array of runtime arguments</param>
      // ************************************************************************
      private static void Main(string[] args)
      {
         // Only this exact file name is matched, in any subfolder of the sandbox.
         string strExecutable = "lint-nt.exe";
         string sLintString = null;
         string project_location = Directory.GetCurrentDirectory();


         // The date shown is the last write time of the running assembly's file.
         Console.WriteLine("LintPathBuilder Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString() + " (" + System.IO.File.GetLastWriteTime(Assembly.GetExecutingAssembly().Location).ToShortDateString() + ")" + Environment.NewLine);

         // See if the Integrity client is running
         bool MKSisRunning = false;
         var processlist = System.Diagnostics.Process.GetProcesses();
         foreach (System.Diagnostics.Process theprocess in processlist)
         {
            // Contains matches any process name that includes this text, not just an exact name.
            if (theprocess.ProcessName.Contains("IntegrityClient"))
            {
               MKSisRunning = true;
               break;
            }
         }

         if (MKSisRunning == true)
         {
            // Get the local Lint sandbox path when an MKS GUI session is active.
            MKSAction actioncommand = new MKSAction();
            string localsandbox = actioncommand.getLintPath();

            if (localsandbox == null)
            {
               // If no sandbox is found, LINT is still assigned, but to a warning echo, so a file
               // that reads LintPath still gets a LINT value.
               sLintString = "LINT = $(ECHO) WARNING! LINT NOT FOUND ON THIS COMPUTER - CAN NOT LINT ";
            }
            else
            {
                // Find the local installed Lint.exe and use it.
               string[] files = Directory.GetFiles(localsandbox, strExecutable, SearchOption.AllDirectories);
               if (files.Length == 0)
               {
                  sLintString = "LINT = $(ECHO) WARNING! LINT NOT FOUND ON THIS COMPUTER - CAN NOT LINT ";
               }
               else
               {
                  // When several copies exist, only the first path that Directory.GetFiles returns
                  // is used.
                  sLintString = "LINT = " + files[0];
                  Console.WriteLine("Updating LintPath");
               }
            }

            // Write out the LintPath File
            try
            {
               // The read-only flag is cleared so the delete and rewrite below can succeed. If
               // LintPath does not exist, GetAttributes throws, and the empty catch ignores that.
               if ((System.IO.File.GetAttributes("LintPath") & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
               {
                  System.IO.File.SetAttributes("LintPath",
                      System.IO.File.GetAttributes("LintPath") & ~System.IO.FileAttributes.ReadOnly);
               }

            }
            catch
            {
            }

            try
            {
               // Delete errors are ignored, because the StreamWriter below overwrites the file in
               // any case.
               File.Delete("LintPath");
            }
            catch (Exception)
            {

            }
            TextWriter tsw = new StreamWriter("LintPath");
            // WriteLine adds its own line ending after the "\n", so the file ends with an empty
            // line.
            tsw.WriteLine(sLintString + "\n");
            tsw.Close();
            Console.WriteLine(Directory.GetCurrentDirectory() + "x");
            SourceMakefile src_file = new SourceMakefile(new System.IO.FileInfo(Directory.GetCurrentDirectory() + "\\source\\source_makefile"));
             // Passing false for append makes each run replace Sources.lnt rather than add to it.
             using (StreamWriter stream = new StreamWriter("source\\Sources.lnt", false))
             {
                 foreach (var str in src_file.GetCFiles())
                 {
                     
                     
                     stream.WriteLine(str);
		 Console.WriteLine(System.IO.Path.GetDirectoryName(str));
                 }
            }
            Environment.Exit(0);
         }

         else
         {
            Console.WriteLine("MKS Gui wasn't detected. \r\nMKS must be running before useing this tool.\r\n Open MKs and them run this tool again.", "Error!!");
            Environment.Exit(1);
         }

         Directory.SetCurrentDirectory(project_location);

      } // end function: Main
   } // end class: Program
}
