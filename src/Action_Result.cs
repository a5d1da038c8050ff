namespace SetLintPath
{
   /// <summary>
   /// Sets up Mks action Result class
   /// </summary>
   internal class Action_Result
   {
      /// <summary>
      /// Both fields start as "" so callers can Split or Contains on cmd without a null check.
      /// </summary>
      public string message;
      public string cmd;

      #region Class Constructor

      /// <summary>
      /// Initializes a new instance of the Action_Result class.
      /// </summary>
      public Action_Result()
      {
         message = "";
         cmd = "";
      }
      #endregion Class Constructor
   }
}
