/*
 * ProjectData is one shared object that holds server login details, timeouts and a debug flag. Mks
 * and CommandRunner both read from it. The private constructor means Instance is the only way to
 * get the object. Instance creates it on first access. No code sets the fields, so they start as
 * null, false or zero. In particular, DebugMode stays false, so CommandRunner actually runs its
 * commands.
 */
namespace SetLintPath
{
   /// <summary>
   /// Holds General Project Information
   /// </summary>
   internal class ProjectData
   {
      public string ProjectName;
      public string SubProjectName;
      public string SubProjectPath;
      public string SandBoxPath;
      public string MksProjectPath;
      public string MksServer;
      public string MksPort;
      public string MksUser;
      public string MksPassword;
      public bool DebugMode;
      public uint TimeoutConnect;
      public uint TimeoutSandbox;
      public uint TimeoutCreate;
      public uint TimeoutResync;
      public uint TimeoutOther;
      public bool ActiveProject;
      public string Library_Location;

      private static ProjectData instance;
      private ProjectData()
      {

      }

      /// <summary>
      /// Initializes an instance of ProjectDAta class.     
      /// </summary>
      public static ProjectData Instance
      {
         get
         {
            if (instance == null)
            {
               instance = new ProjectData();
            }

            return instance;
         }
      }
   }
}
