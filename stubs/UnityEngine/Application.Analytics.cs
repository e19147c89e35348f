// Stand-in for UnityEngine.Application.version: the version of the program that runs the game.
using System.Reflection;

namespace UnityEngine
{
    public static partial class Application
    {
        public static string version
        {
            get { return (Assembly.GetEntryAssembly() ?? typeof(Application).Assembly).GetName().Version.ToString(3); }
        }
    }
}
