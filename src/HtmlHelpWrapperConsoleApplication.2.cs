using System;
using B3.ConsoleKit;
using B3.CoreKit;
using B3.HtmlHelpInteropKit;
using System.Threading;

namespace Console.HtmlHelpWrapper
{
    public class HtmlHelpWrapperConsoleApplication : ConsoleApplication
    {   
        public HtmlHelpWrapperConsoleApplication()
            : base()
        {
        }
        
        protected override int Run()
        {
            string filePath = this.GetStringArgument("window", "");
            string chmPath  = this.GetStringArgument("chm", null); 
            int topicId     = this.GetIntArgument("id", -1);

            if (!this.GetBoolArgument("test", false))
            {
                this.CheckStringArgument("chm");
            }
            else
            {
                this.Verbose = true;
                chmPath = @"\B3\Source.Net\ConsoleUtilities\Console.HtmlHelpWrapper\TestFolder\Manual.chm";
                topicId = 2;
            }

            chmPath = B3.CoreKit.FileSystem.MakeAbsoluteLocalPath(chmPath);
            Url url = new Url(chmPath);
            string helpFilePath   = url.ToFileSystemPath();
            
            if (!this.FileSystem.DoesFileExist(url))
            {
                this.RaiseException("The chm {0} does not exist", helpFilePath);
            }

            if (!string.IsNullOrEmpty(filePath))
            {
                helpFilePath += ">" + filePath;
            }
            
            int returnValue = HtmlHelpInterop.HtmlHelp_HelpContext(0, helpFilePath, (uint)topicId);

            //Wait until the help window has been closed
            if (returnValue > 0)
            {
                while (Win32Wrapper.IsValidWindowHandle(returnValue))
                {
                    Thread.Sleep(10); 
                }
            }
            
            return returnValue;
        }
    }
}
