/*
 * Reads the chm path, topic id and optional window name from the command line, or uses a fixed
 * sample manual in test mode. It then makes the path absolute and raises an error if the file is
 * missing. It asks HTML Help to show the topic, and when the returned value is positive it polls
 * IsWindow on that value every 10 ms until the window is gone. That returned value becomes the
 * exit code.
 */
using System;
using System.Runtime.InteropServices;
using B3.ConsoleKit;
using B3.CoreKit;
using B3.HtmlHelpInteropKit;

namespace Console.HtmlHelpWrapper
{
    public class HtmlHelpWrapperConsoleApplication : ConsoleApplication
    {
        public HtmlHelpWrapperConsoleApplication()
        {
        }

        protected override int Run()
        {
            string windowType = GetStringArgument( "window", "" );
            string chm = GetStringArgument( "chm" , null );
            // The -1 default is cast to uint at the HtmlHelp call, so an omitted id reaches it as
            // uint.MaxValue.
            int helpTopicId = GetIntArgument( "id", -1 );

            if ( !GetBoolArgument( "test" ) )
            {
                CheckStringArgument( "chm" );
            }
            else
            {
                Verbose=true;
                chm = @"\B3\Source.Net\ConsoleUtilities\Console.HtmlHelpWrapper\TestFolder\Manual.chm";
                helpTopicId = 2;
            }

            chm = FileSystem.MakeAbsoluteLocalPath( chm );
            Url chmFile = new Url( chm );

            string filename = chmFile.ToFileSystemPath();

            if ( !FileSystem.DoesFileExist( chmFile ) )
            {
                RaiseException( "The chm {0} does not exist", filename );
            }

            // HTML Help reads a name after '>' as the window type to open the file in, for example
            // Manual.chm>main.
            if ( !string.IsNullOrEmpty( windowType ) )
            {
                //"C:\Program Files (x86)\B3.Net\Source\ConsoleUtilities\Console.HtmlHelpWrapper\TestFolder\Manual.chm>main"
                filename += ">" + windowType;
            }

            int windowHandle = HtmlHelpInterop.HtmlHelp_HelpContext( 0, filename, (uint)helpTopicId );
            if ( windowHandle > 0 )
            {
                // Keeps the process running until the help window closes.
                while ( Win32Wrapper.IsValidWindowHandle( windowHandle ) )
                {
                    System.Threading.Thread.Sleep( 10 );
                }
            }

            return windowHandle;
        }
    }
}
