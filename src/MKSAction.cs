namespace SetLintPath
{
   using System;
   using System.Collections.Generic;
   using System.Linq;

   /// <summary>
   /// Encapsulates an MKS Action
   /// </summary>
   internal class MKSAction
   {
      public byte action;
      public string name;
      public string pj_origin;
      public string pj_destination;
      public string build = "";
      public Action_Result result = new Action_Result(); // might return something
      public string label_specific;
      public uint timeout;
      public bool ClassBType = false;
      private ProjectData pj;
      private CommandRunner command = new CommandRunner();

      public MKSAction()
      {
         // 0xFF and timeout 1 are plain defaults; getLintPath passes its own timeout of 0.
         action = 0xFF;
         name = "";
         pj_origin = "";
         pj_destination = "";
         result.message = "";
         result.cmd = "";
         label_specific = "";
         timeout = 1;
         pj = ProjectData.Instance;
      }

      /// <summary>
      /// Get the path to the local lint sandbox
      /// </summary>
      /// <returns>Local Lint sandbox</returns>
      public string getLintPath()
      {
         Action_Result actionresult;
         string strsandbox = "";
         string strproj = "";
         string strprojname = "";

         // Display sub project contents and extract sub project name
         string cmd_string = "sandboxes --displaySubs";

         // A timeout of 0 means the default wait in RunCommand.
         actionresult = this.command.RunCommand("si", cmd_string, 0);

         List<string> projectstrings = actionresult.cmd.Split('\n').ToList();
         Console.WriteLine("Searching all local sandboxes for Lint path");
         foreach (var item in projectstrings)
         {
            // The first matching line wins, and "_Lint.pj" is tested before "Lint_Core\project.pj"
            // on each line.
            if (item.Contains("_Lint.pj"))
            {
               strprojname = "_Lint.pj";
               strsandbox = item;
               break;
            }
            else if (item.Contains("Lint_Core\\project.pj"))
            {
               strprojname = "project.pj";
               strsandbox = item;
               break;
            }
         }

         // When nothing matched, strprojname stays empty and -1 marks not found, since IndexOf of
         // "" would give 0.
         Int32 index = strprojname.Length == 0 ? -1 : strsandbox.IndexOf(strprojname);
         String retval = null;

         if (index == -1)
         {
            Console.WriteLine("Could not find local Lint sandbox (_Lint.pj)");
            retval = null;
         }
         else
         {
            // The return value is the folder of the project file, through its trailing separator.
            // For "C:\sb\x_Lint.pj" it is "C:\sb\".
            retval = strsandbox.Remove(strsandbox.LastIndexOf('\\', index) + 1);
            // This trims only the text shown on the console, keeping everything through the file
            // name.
            strsandbox = strsandbox.Remove(index + strprojname.Length, strsandbox.Length - (index + strprojname.Length));
            Console.WriteLine("Found at " + strsandbox);
         }

         return retval;
      }
   }
}
